/*
 * The same sound toggle on the zvukOn key, but it enables or disables the AudioSource on seven
 * assigned transforms instead of a camera. Start applies a saved off state (-1) from PlayerPrefs,
 * and OnOffZvuk flips boolZvuka, writes -1 or 1 back and sets both icons and all seven sources.
 * Zvuk_On_Off reads and writes the same key, so a choice made through either one is what the other
 * restores in its Start.
 */
using UnityEngine;

public class Zvuk_On_Off2 : MonoBehaviour {

    private GameObject imgOn;
    private GameObject imgOff;
    /// <summary>
    /// All seven must be assigned in the Inspector and each must carry an AudioSource; an
    /// unassigned one throws midway, leaving the sources after it unchanged.
    /// </summary>
    public Transform shar1, shar2, shar3, shar4, shar11, shar22, shar33;
    
    private bool boolZvuka = true;

	void Start () {

        imgOn = transform.GetChild(0).GetChild(0).gameObject;
        imgOff = transform.GetChild(0).GetChild(1).gameObject;

        // Sources are touched only when -1 is stored; otherwise they keep the enabled state they
        // have in the scene.
        if (PlayerPrefs.HasKey("zvukOn") && PlayerPrefs.GetInt("zvukOn") == -1)
        {
            imgOn.SetActive(false);
            imgOff.SetActive(true);
            shar1.GetComponent<AudioSource>().enabled = false;
            shar2.GetComponent<AudioSource>().enabled = false;
            shar3.GetComponent<AudioSource>().enabled = false;
            shar4.GetComponent<AudioSource>().enabled = false;
            shar11.GetComponent<AudioSource>().enabled = false;
            shar22.GetComponent<AudioSource>().enabled = false;
            shar33.GetComponent<AudioSource>().enabled = false;
            boolZvuka = false;
        }
	}

    /// <summary>
    /// Each branch updates the icons, the flag, PlayerPrefs and all seven sources together, so the
    /// next call flips from a consistent state.
    /// </summary>
    public void OnOffZvuk()
    {
        if (boolZvuka)
        {
            imgOn.SetActive(false);
            imgOff.SetActive(true);
            boolZvuka = false;
            PlayerPrefs.SetInt("zvukOn", -1);
            shar1.GetComponent<AudioSource>().enabled = false;
            shar2.GetComponent<AudioSource>().enabled = false;
            shar3.GetComponent<AudioSource>().enabled = false;
            shar4.GetComponent<AudioSource>().enabled = false;
            shar11.GetComponent<AudioSource>().enabled = false;
            shar22.GetComponent<AudioSource>().enabled = false;
            shar33.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            imgOn.SetActive(true);
            imgOff.SetActive(false);
            boolZvuka = true;
            PlayerPrefs.SetInt("zvukOn", 1);
            shar1.GetComponent<AudioSource>().enabled = true;
            shar2.GetComponent<AudioSource>().enabled = true;
            shar3.GetComponent<AudioSource>().enabled = true;
            shar4.GetComponent<AudioSource>().enabled = true;
            shar11.GetComponent<AudioSource>().enabled = true;
            shar22.GetComponent<AudioSource>().enabled = true;
            shar33.GetComponent<AudioSource>().enabled = true;
        }
    }
}
