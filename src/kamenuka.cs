using UnityEngine;

/// <summary>
/// Breaking stone, enabled by a head hit: like korobka but with no prize. Its pieces fall and the
/// stone is removed 2 seconds later.
/// </summary>
public class kamenuka : MonoBehaviour {

	void Start () {
		// Untagging keeps the head hit from breaking it again.
		tag = "Untagged";
		for (int i = 0; i < transform.childCount; i++) {
			Rigidbody kusok = transform.GetChild(i).GetComponent<Rigidbody>();
			if (kusok != null) {
				kusok.isKinematic = false;
				kusok.useGravity = true;
			}
		}
		Destroy(gameObject, 2f);
	}
}
