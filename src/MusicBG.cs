using UnityEngine;
using UnityEngine.UI;

public class MusicBG : MonoBehaviour {

	public static MusicBG Instance { get; private set; }
	public string NameMusicWord = "Word1";
	// Use this for initialization
	void Start () {
        Instance = this;
		// Play music
		if (EasyAudioUtility.instance != null)
		{
            // Stop the general background track first so it never overlaps the level's track.
            EasyAudioUtility.instance.Stop("BG");
			EasyAudioUtility.instance.Play (NameMusicWord);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
