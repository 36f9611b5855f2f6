/*
 * Runs the level-finish screen: the button panel is hidden in Awake, shown again by a coroutine
 * one second after Start, and while the text object is active its color ping-pongs across the
 * gradient each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class Menu_Gamefinish : MonoBehaviour {

    public Text scoreText;
    public Text timerText;
    public Text text;
    public Gradient ColorTransition;
    public float speed = 3.5f;
    public GameObject Buttons;
    public GameObject Next;
    [Range(0f, 1f)]
    public float soundCoutingVolume = 0.5f;

    public AudioClip soundCouting;
    public float countingSpeed = 0.5f;
    private int score;
    private int timer;

    void Awake() {

        Buttons.SetActive(false);
    }

    // Use this for initialization
    void Start() {
        // Writes 1 under "Level" plus the loaded build index minus one; at build index 3 the key
        // is Level2.
        int currentLevelNumber = Application.loadedLevel - 1;
        PlayerPrefs.SetInt("Level" + currentLevelNumber, 1);
        StartCoroutine(Counting(1f));
    }

    // Update is called once per frame
    void Update() {

        if (this.text != null && this.text.gameObject.activeSelf) {

            float time = Mathf.PingPong(Time.time * speed, 1);
            this.text.color = ColorTransition.Evaluate(time);
        }

    }

   


    IEnumerator Counting(float time) {

        yield return new WaitForSeconds(time);
        Buttons.SetActive(true);
    }
}
