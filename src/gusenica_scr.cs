using UnityEngine;

/// <summary>
/// Caterpillar: crawls along its local x while enabled.
/// </summary>
public class gusenica_scr : MonoBehaviour {

	public float speed = 1f;

	void Update () {
		transform.Translate(speed * Time.deltaTime, 0, 0);
	}
}
