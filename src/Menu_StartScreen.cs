/*
 * Shows the active scene's name in the level name text when the screen starts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu_StartScreen : MonoBehaviour {

    public Text levelName;
    public Text lives;



    // Use this for initialization
    void Start () {
        this.levelName.text = SceneManager.GetActiveScene().name;

    }
	
	
}
