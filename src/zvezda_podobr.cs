/*
 * Rocks the object back and forth about its y axis at 60 degrees per second, reversing once the
 * rotation's y component passes plus or minus 0.1.
 */
using UnityEngine;

public class zvezda_podobr : MonoBehaviour {

    private bool pravo;

	void Update () {

        if (pravo)
        {
            transform.Rotate(0, -60 * Time.deltaTime, 0);
        }
        else
        {
            transform.Rotate(0, 60 * Time.deltaTime, 0);
        }

        // rotation.y is a quaternion component, sin(angle/2) for a pure y rotation, so 0.1 is
        // about 11.5 degrees.
        if (transform.rotation.y > 0.1f)
        {
            pravo = true;
        }
        else if (transform.rotation.y < -0.1f)
        {
            pravo = false;
        }

	}
}
