/*
 * Each frame, checks whether triggerSqueed carries a squeed component reporting isCured, and if so
 * removes this tutorial object.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorialController : MonoBehaviour {
    public Text tutorialText;
    public GameObject triggerSqueed;

    // Use this for initialization
    void Start () {
        updateText();
    }

    public void updateText() {
        
    }

    // Update is called once per frame
    void Update () {
        updateText();
        if( triggerSqueed!=null && triggerSqueed.GetComponent<squeed>().isCured) {
            OkayActivated();
        }
    }

    public void OkayActivated() {
        // Destroys the whole game object, not just this component.
        Destroy(this.gameObject);
    }
}
