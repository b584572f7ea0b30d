using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class buildHealthPoint : MonoBehaviour
{
    public List<RectTransform> UIItems;
    public List<Transform> TargetItems;

    public Camera m_Camera;

    // Start is called before the first frame update
    void Start()
    {
        // Places each bar once over its building's CenterCube, so TargetItems must match UIItems
        // by index.
        for(int i = 0; i < UIItems.Count; i++)
        {
            var buildCenter = TargetItems[i].Find("CenterCube").GetComponent<Renderer>().bounds.center;
            UIItems[i].position = m_Camera.WorldToScreenPoint(buildCenter);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
