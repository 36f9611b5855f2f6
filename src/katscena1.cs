/*
 * Plays a timed cutscene, then returns to scene 0. A 4 s title countdown fades the black panel and
 * texts in its last second and enables the animator. After a 2 s wait, the placing animation
 * starts once. The public Beret and Kladet calls reveal and then detach three items in turn. The
 * third Kladet sets vstal, which drives a second timeline of sounds, camera and animator changes,
 * and ends with the scene load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class katscena1 : MonoBehaviour {

	public Image blackfone;
	public Text textfone1;
	public Text textfone2;
	Animator mag_anim;
	public Transform bob;
	public Animator bobanim;
	public Transform cam;
	bool polojil;
	bool vstal;
	public GameObject effect1;
	public float speedSceni = 1f;
	public Transform gubka;
	public Transform dinamit;
	public Transform rogi;
	public Transform resunok;
	int nomer_veshi = 0;
	public ParticleSystem iskriEF;
	bool odinvzriv;

	/// <summary>
	/// Seconds left on the title; the fade runs while this value is between 0 and 1.
	/// </summary>
	float vTitrah = 4;
	float prozr = 1;
	float kladet = 2;

	/// <summary>
	/// Starts at -2, so the final timeline idles for 2 s after vstal before its first stage.
	/// </summary>
	float konechniOtchet = -2;

	AudioSource thisSound;
	public AudioClip magic;
	public AudioClip monster;
	public AudioClip hmm;
	bool hm1;
	bool hm2;

	void Start () {
		Time.timeScale = speedSceni;
		mag_anim = GetComponent<Animator>();
		thisSound = transform.GetComponent<AudioSource>();
	}
	
	void Update () {
		//Titr
		vTitrah -= Time.deltaTime;
		// Alpha drops by 1.1 per second, reaching 0 after about 0.91 s, which is before vTitrah
		// passes 0.
		if(vTitrah < 1 && vTitrah > 0){
			mag_anim.enabled = true;
			prozr -= Time.deltaTime * 1.1f;
			blackfone.color = new Vector4(0,0,0,prozr);
			textfone1.color = new Vector4(0,0,0,prozr);
			textfone2.color = new Vector4(0,0,0,prozr);
		}else if(vTitrah < 0 && kladet > 0){
			kladet -= Time.deltaTime;
		}else if(kladet < 0 && polojil == false){
			effect1.SetActive(true);
			mag_anim.SetBool("kladet", true);
			polojil = true;
			thisSound.pitch = 0.5f;
			thisSound.PlayOneShot(magic, 0.3f);
		}

		//Poyavlenie_precmetov
		if(gubka.parent == null)
			gubka.position = Vector3.MoveTowards(gubka.position, new Vector3(gubka.position.x, 0, gubka.position.z), 1 * Time.deltaTime);
		// Once Kladet clears an item's parent, that item slides toward y = 0 at 1 unit per second,
		// keeping its x and z.
		if(dinamit.parent == null)
			dinamit.position = Vector3.MoveTowards(dinamit.position, new Vector3(dinamit.position.x, 0, dinamit.position.z), 1 * Time.deltaTime);
		if(rogi.parent == null)
			rogi.position = Vector3.MoveTowards(rogi.position, new Vector3(rogi.position.x, 0, rogi.position.z), 1 * Time.deltaTime);

		if(vstal){
			konechniOtchet += Time.deltaTime;

			// Stages are tested from latest to earliest, so only one runs per frame. Counting from
			// -2, the rise runs during 0–2, the picture at 2, the camera animator at 3, the
			// "karta" trigger at 6, rotation from 7.5, and the load past 12.3.
			if(konechniOtchet > 12.3f){
				print("zagruzka");
				SceneManager.LoadScene(0);
				// Disabling the component stops Update, so LoadScene is not called again on the
				// frames before the load completes.
				this.enabled = false;
			}else if(konechniOtchet > 7.5f){
				bob.Rotate(0, -40 * Time.deltaTime, 0);
			}else if(konechniOtchet > 6f){
				if(!hm2){
					cam.GetComponent<Animator>().SetTrigger("karta");
					mag_anim.SetBool("pokaz2", true);
					thisSound.PlayOneShot(hmm, 0.3f);
					hm2 = true;
				}
			}else if(konechniOtchet > 3){
				cam.GetComponent<Animator>().enabled = true;
			}else if(konechniOtchet > 2){
				if(!hm1){
					resunok.gameObject.SetActive(true);
					mag_anim.SetBool("pokaz1", true);
					thisSound.PlayOneShot(hmm, 0.3f);
					hm1 = true;
				}
			}else if(konechniOtchet > 0){
				// The trigger and movement repeat every frame of this stage. The monster sound and
				// sparks are gated by odinvzriv so they play once.
				bobanim.SetTrigger("go");
				bob.position = Vector3.MoveTowards(bob.position, new Vector3(bob.position.x, 0.5f, bob.position.z), 0.5f * Time.deltaTime);
				bob.localScale = Vector3.MoveTowards(bob.localScale, new Vector3(1,1,1), 1 * Time.deltaTime);
				if(!odinvzriv){
					odinvzriv = true;
					thisSound.pitch = 1;
					thisSound.PlayOneShot(monster);
					iskriEF.Play();
				}
			}
		}

	}

	/// <summary>
	/// Skips the rest of the cutscene by loading scene 0 at once.
	/// </summary>
	public void Skipnut(){
		SceneManager.LoadScene(0);	
	}
	
	public void Beret(){
		// nomer_veshi advances only in Kladet, so each Beret call activates the item that the next
		// Kladet will detach.
		if(nomer_veshi == 0){
			gubka.gameObject.SetActive(true);
		}
		if(nomer_veshi == 1){
			dinamit.gameObject.SetActive(true);
		}
		if(nomer_veshi == 2){
			rogi.gameObject.SetActive(true);
		}
	}

	public void Kladet(){
		nomer_veshi++;
		if(nomer_veshi == 1){
			gubka.parent = null;
		}
		if(nomer_veshi == 2){
			dinamit.parent = null;
		}
		// After the third item, the placing animation stops and vstal starts the final countdown.
		if(nomer_veshi == 3){
			rogi.parent = null;	
			mag_anim.SetBool("kladet", false);
			vstal = true;
		}
	}
}
