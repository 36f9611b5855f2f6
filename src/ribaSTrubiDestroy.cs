using UnityEngine;

/// <summary>
/// Pipe fish death, enabled by a star hit: it stops hurting, falls and is removed 2 seconds later.
/// </summary>
public class ribaSTrubiDestroy : MonoBehaviour {

	void Start () {
		tag = "Untagged";
		Rigidbody rigid = GetComponent<Rigidbody>();
		rigid.isKinematic = false;
		rigid.useGravity = true;
		Destroy(gameObject, 2f);
	}
}
