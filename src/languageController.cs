using UnityEngine;
using UnityEngine.UI;

public class languageController : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
