/*
 * Spins around its local x axis at 220 degrees per second.
 */
using UnityEngine;

public class circularka1 : MonoBehaviour {


	void Update () {

        transform.Rotate(220 * Time.deltaTime, 0, 0);
	}
}
