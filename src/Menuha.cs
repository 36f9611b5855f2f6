/*
 * Runs the level's menus and per-run state. Start sets a stronger downward gravity and a 1.25 time
 * scale, mutes the main camera's AudioSource when the stored "zvukOn" flag is -1, and starts
 * loading an interstitial ad. The pause methods swap the pause and interface panels while freezing
 * or restoring time. Before any scene load, coins are written to PlayerPrefs when nonzero, and
 * GoGoBob.zvezdochki, GoGoBob.ostalosHP and save_optimisations.nomerPoint are reset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class Menuha : MonoBehaviour {

	public GameObject menuPausi;
	public GameObject menuInterfeisa;
	public GameObject menuProigrish;
	public GameObject menuViigrash;

	InterstitialAd interstitial;


	void Start () {
		Physics.gravity = new Vector3(0, -19.81f, 0);
		Time.timeScale = 1.25f;	
		if(PlayerPrefs.HasKey("zvukOn")){
			if(PlayerPrefs.GetInt("zvukOn") == -1){
				GameObject.Find("Main Camera").transform.GetComponent<AudioSource>().enabled = false;
			}
		}

		// Номер рекламного блока
		string adUnitId = "YOUR_AD_UNIT_ID";

        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);
		// Создаем запрос рекламы
		AdRequest request = new AdRequest.Builder().Build();
        // Тут осуществляется загрузка рекламы в первый раз
		interstitial.LoadAd(request);
	}

	// Повторное проигрывание рекламы
	public void Reklamiruiu(){
		// Invoke runs on scaled time, so at timeScale 1.25 the 0.65 s delay passes in about 0.52 s
		// of real time, and it never fires while paused at timeScale 0.
		Invoke("ZapuskReclami", 0.65f);
	}
	void ZapuskReclami(){
		// If the ad has not finished loading, nothing is shown, and this method makes no retry.
		if(interstitial.IsLoaded()){
			interstitial.Show();
		}
	}

	public void LoadSceneNomer(int nom){
		// Вначале что то меняем
		if(GoGoBob.coins != 0){
			// A zero coin count is not written, so the value already stored in PlayerPrefs stays.
			PlayerPrefs.SetInt("coins", GoGoBob.coins);
		}
		GoGoBob.zvezdochki = 0;
		Time.timeScale = 1.25f;
		save_optimisations.nomerPoint = 0;
		GoGoBob.ostalosHP = 3;
		//А потом перезагружаем сцену
		SceneManager.LoadScene(nom);
	}

	public void ZapisProidennogoUrovna(){
		// Progress stores the active build index plus one, and only upward. Finishing build index
		// 4 sets "proideno" to 5 only if it was below 5, so replaying an earlier level never
		// lowers it. A missing key reads as 0.
		if(PlayerPrefs.GetInt("proideno") < SceneManager.GetActiveScene().buildIndex + 1){
			PlayerPrefs.SetInt("proideno", SceneManager.GetActiveScene().buildIndex + 1);
		}
	}

	public void PauseOn(){
		// Timescale 0 halts physics and all scaled-time updates. PauseOff restores the same 1.25
		// that Start uses.
		Time.timeScale = 0;
		menuPausi.SetActive(true);
		menuInterfeisa.SetActive(false);
	}
	public void PauseOff(){
		Time.timeScale = 1.25f;
		menuPausi.SetActive(false);
		menuInterfeisa.SetActive(true);
	}



	public void RestartLvl(){
		if(GoGoBob.coins != 0){
			PlayerPrefs.SetInt("coins", GoGoBob.coins);
		}
		GoGoBob.ostalosHP = 3;
		GoGoBob.zvezdochki = 0;
		save_optimisations.nomerPoint = 0;
		Time.timeScale = 1.25f;
		// Reloads the current scene by name; LoadSceneNomer instead takes a build index.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
}
