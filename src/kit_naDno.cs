/*
 * Sinks the assigned kit transform along its local y at 3 units per second, every frame.
 */
using UnityEngine;

public class kit_naDno : MonoBehaviour {

	public Transform kit;

	void Update () {
		kit.Translate(0,-3 * Time.deltaTime,0);
	}

}
