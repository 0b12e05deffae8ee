/*
 * Shows and hides the options panel this script is attached to, and keeps any toggle named
 * analyticsToggle in step with the analyticsOn player preference, stored as 1 or 0.
 */
using UnityEngine;

public class uiHandler : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
    }

    // Update is called once per frame
    void Update ()
    {
    }

    public void closeOptions()
    {
        gameObject.SetActive(false);
    }

    public void toggleAnalytics()
    {
        Debug.LogWarning("Toggle analytics");
        var toggles = FindObjectsOfType(typeof(UnityEngine.UI.Toggle)) as UnityEngine.UI.Toggle[];
        foreach (var o in toggles)
        {
            if (o.name == "analyticsToggle")
            {
                var analyticsOn = 0;
                if (o.isOn) analyticsOn = 1;
                PlayerPrefs.SetInt("analyticsOn", analyticsOn);
                // Writes the preference to disk now rather than waiting for the app to quit.
                PlayerPrefs.Save();
                Debug.LogWarning("Setting analytics to " + analyticsOn);
            }
        }
    }

    public void showOptions()
    {
        Debug.LogWarning("Showing options UI");
        // Activated before searching, because FindObjectsOfType skips inactive objects and a
        // toggle inside the hidden panel would not be found.
        gameObject.SetActive(true);
        var toggles = FindObjectsOfType(typeof(UnityEngine.UI.Toggle)) as UnityEngine.UI.Toggle[];
        foreach (var o in toggles)
        {
            if (o.name == "analyticsToggle")
            {
                // Defaults to 1, so analytics counts as on when no preference has been saved yet.
                var analyticsOn = PlayerPrefs.GetInt("analyticsOn", 1);
                o.isOn = analyticsOn != 0;
                Debug.LogWarning("Analytics is " + o.isOn);
            }
        }
    }
}
