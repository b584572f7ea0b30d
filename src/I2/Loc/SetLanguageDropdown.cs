/*
 * Fills a UI dropdown with all available languages whenever it is enabled and selects the current
 * one. It applies a new language when the user changes the choice.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace I2.Loc
{
	[AddComponentMenu("I2/Localization/SetLanguage Dropdown")]
    public class SetLanguageDropdown : MonoBehaviour
	{
		#region Unity

		void OnEnable ()
	    {
            var dropDown = GetComponent<Dropdown>();
            if (dropDown == null)
                return;

		    var prevLanguage = LocalizationManager.CurrentLanguage;
		    // Sources are loaded first when none exist, so the language list can be filled.
		    if (LocalizationManager.Sources.Count==0)
                LocalizationManager.UpdateSources();

		    var listLanguages = LocalizationManager.GetAllLanguages();
			dropDown.ClearOptions();
			dropDown.AddOptions(listLanguages);

		    dropDown.value = listLanguages.IndexOf(prevLanguage);

		    // Removing before adding keeps repeated enables from registering the handler twice.
		    dropDown.onValueChanged.RemoveListener(OnValueChanged);
            dropDown.onValueChanged.AddListener(OnValueChanged);
	    }

		private void OnValueChanged(int index)
		{
			var dropDown = GetComponent<Dropdown>();
            // A negative index falls back to the first language, and the dropdown is updated to
            // match.
            if (index < 0)
		    {
		        index = 0;
                dropDown.value = index;
            }
			LocalizationManager.CurrentLanguage = dropDown.options [ index ].text;
		}

        #endregion
    }
}
