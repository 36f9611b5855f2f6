using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves the object along its local y axis at a constant speed.
/// </summary>
public class plastina_verh_vniz : MonoBehaviour {
	
	/// <summary>
	/// Negative values move the object down.
	/// </summary>
	public float speed = 1;

	void Update() {
		// deltaTime makes speed units per second, not per frame.
		transform.Translate (0, speed * Time.deltaTime, 0);
	}
}
