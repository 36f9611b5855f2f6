using UnityEngine;

/// <summary>
/// Cracked stone, enabled when touched: its pieces fall and the stone, with its kamen_razlom
/// trigger, is removed 1 second later, so a wheel braking in that trigger rolls on.
/// </summary>
public class kamenuka_razlom : MonoBehaviour {

	void Start () {
		for (int i = 0; i < transform.childCount; i++) {
			Rigidbody kusok = transform.GetChild(i).GetComponent<Rigidbody>();
			if (kusok != null) {
				kusok.isKinematic = false;
				kusok.useGravity = true;
			}
		}
		Destroy(gameObject, 1f);
	}
}
