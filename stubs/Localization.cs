// Stand-in for the I2 Localization plug-in: the game's language source, loaded from the resource I2Languages
// (one language a line), and the current language, kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace I2.Loc
{
    public class LanguageSourceData
    {
        public List<string> languages = new List<string>();
    }

    public static class LocalizationManager
    {
        public static List<LanguageSourceData> Sources = new List<LanguageSourceData>();

        public static void UpdateSources()
        {
            Sources.Clear();
            var asset = Resources.Load<TextAsset>("I2Languages");
            if (asset != null)
                Sources.Add(new LanguageSourceData { languages = asset.text.Split('\n').Select(l => l.Trim()).Where(l => l != "").ToList() });
        }

        public static List<string> GetAllLanguages()
        {
            if (Sources.Count == 0) UpdateSources();
            return Sources.SelectMany(s => s.languages).Distinct().ToList();
        }

        public static bool HasLanguage(string name) => GetAllLanguages().Contains(name);

        // The first language until one is chosen.
        public static string CurrentLanguage
        {
            get { var all = GetAllLanguages(); return all.Count == 0 ? "" : all[Math.Clamp(PlayerPrefs.GetInt("I2 Language"), 0, all.Count - 1)]; }
            set { int i = GetAllLanguages().IndexOf(value); if (i >= 0) PlayerPrefs.SetInt("I2 Language", i); }
        }
    }
}
