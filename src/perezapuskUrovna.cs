using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Enabled on the camera after a lost life that is not the last: reloads the level 2 seconds
/// later. The hearts, stars and checkpoint are static, so they carry over.
/// </summary>
public class perezapuskUrovna : MonoBehaviour {

	void Start () {
		Invoke("Perezapusk", 2f);
	}

	void Perezapusk () {
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
}
