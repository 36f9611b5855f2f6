/*
 * Switches the Main Camera's AudioSource on or off and swaps two child icons to match. Start
 * restores the saved choice from the PlayerPrefs key zvukOn, where -1 means off and 1 means on;
 * OnOffZvuk flips the state, saves it and updates both icons and the source.
 */
using UnityEngine;

public class Zvuk_On_Off : MonoBehaviour {

    private GameObject imgOn;
    private GameObject imgOff;
    private Transform cam;
    
    /// <summary>
    /// Current state; OnOffZvuk keeps it in step with the icons, the AudioSource and the stored
    /// key.
    /// </summary>
    private bool boolZvuka = true;

	void Start () {

        cam = GameObject.Find("Main Camera").transform;
        // Both icons are the first two children of the first child, so this hierarchy must stay as
        // it is or GetChild fails.
        imgOn = transform.GetChild(0).GetChild(0).gameObject;
        imgOff = transform.GetChild(0).GetChild(1).gameObject;

        // A missing key leaves sound on, matching the initial true; only a stored -1 turns it off.
        if (PlayerPrefs.HasKey("zvukOn") && PlayerPrefs.GetInt("zvukOn") == -1)
        {
            imgOn.SetActive(false);
            imgOff.SetActive(true);
            cam.GetComponent<AudioSource>().enabled = false;
            boolZvuka = false;
        }
	}

    public void OnOffZvuk()
    {
        if (boolZvuka)
        {
            imgOn.SetActive(false);
            imgOff.SetActive(true);
            boolZvuka = false;
            PlayerPrefs.SetInt("zvukOn", -1);
            cam.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            imgOn.SetActive(true);
            imgOff.SetActive(false);
            boolZvuka = true;
            PlayerPrefs.SetInt("zvukOn", 1);
            cam.GetComponent<AudioSource>().enabled = true;
        }
    }
}
