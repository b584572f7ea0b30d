/*
 * Resumes game time and hides this button when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickHereBtn : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void ClickHere()
    {
        Time.timeScale = 1;
        this.gameObject.SetActive(false);
    }
}
