using UnityEngine;

/// <summary>
/// Saw run, enabled from a "start_pili" trigger: the saw (child 0) is placed at the other child
/// named nomspawna and rolls along +x, spinning about z.
/// </summary>
public class circularka3 : MonoBehaviour {

	public string nomspawna;
	public float speed = 4f;
	Transform pila;
	string mesto;

	void Start () {
		pila = transform.GetChild(0);
	}

	void Update () {
		// A new start trigger moves the saw to its own spawn point.
		if (mesto != nomspawna) {
			mesto = nomspawna;
			for (int i = 1; i < transform.childCount; i++) {
				if (transform.GetChild(i).name == nomspawna) {
					pila.position = transform.GetChild(i).position;
				}
			}
		}
		pila.position += new Vector3(speed * Time.deltaTime, 0, 0);
		pila.Rotate(0, 0, -90 * speed * Time.deltaTime);
	}
}
