/*
 * Switches between quality level 0 and the level found on first launch. "QualityLev" stores that
 * first level, and "CurrentQua" stores 1 for low or 2 for normal. Three pairs of text objects show
 * which option is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class lowQuality : MonoBehaviour {

	[Space(10)]
	[Space(10)]
	[Space(10)]
	public GameObject textLow;
	public GameObject textNorm;
	public GameObject textLow1;
	public GameObject textNorm1;
	public GameObject textLow2;
	public GameObject textNorm2;
	

	int nawQuality;
	bool isMinQua;

	void Start () {
		// Recorded once, so later runs restore the device's original level even after quality has
		// been lowered.
		if(!PlayerPrefs.HasKey("QualityLev")){
			nawQuality = QualitySettings.GetQualityLevel();
			PlayerPrefs.SetInt("QualityLev", nawQuality);
			PlayerPrefs.Save();
		}else{
			nawQuality = PlayerPrefs.GetInt("QualityLev");
		}

		// On first run, only "CurrentQua" = 2 is stored and the texts keep their scene state.
		// Start never calls SetQualityLevel; it only syncs the labels and isMinQua.
		if(!PlayerPrefs.HasKey("CurrentQua")){
			PlayerPrefs.SetInt("CurrentQua", 2);
		}else if(PlayerPrefs.GetInt("CurrentQua") == 1){
			textLow.SetActive(false);
			textLow1.SetActive(false);
			textLow2.SetActive(false);
			textNorm.SetActive(true);
			textNorm1.SetActive(true);
			textNorm2.SetActive(true);
			isMinQua = true;
		}else if(PlayerPrefs.GetInt("CurrentQua") == 2){
			textLow.SetActive(true);
			textLow1.SetActive(true);
			textLow2.SetActive(true);
			textNorm.SetActive(false);
			textNorm1.SetActive(false);
			textNorm2.SetActive(false);
		}
	}

	public void SmenaQuatinyMin(){
		// isMinQua comes from the stored state, so if Start loaded "CurrentQua" 1, the first
		// toggle switches back to nawQuality.
		isMinQua = !isMinQua;
		if(isMinQua){
			PlayerPrefs.SetInt("CurrentQua", 1);
			QualitySettings.SetQualityLevel(0);
			textLow.SetActive(false);
			textLow1.SetActive(false);
			textLow2.SetActive(false);
			textNorm.SetActive(true);
			textNorm1.SetActive(true);
			textNorm2.SetActive(true);
		}else{
			PlayerPrefs.SetInt("CurrentQua", 2);
			QualitySettings.SetQualityLevel(nawQuality);
			textLow.SetActive(true);
			textLow1.SetActive(true);
			textLow2.SetActive(true);
			textNorm.SetActive(false);
			textNorm1.SetActive(false);
			textNorm2.SetActive(false);
		}
		// Writes PlayerPrefs to disk at once rather than waiting for the application to quit.
		PlayerPrefs.Save();
	}


}
