/*
 * On contact with an object tagged "riba_zubi", pushes its Rigidbody up and toward negative z.
 */
using UnityEngine;

public class bossKamni_vbok : MonoBehaviour {

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "riba_zubi")
        {
            collision.transform.GetComponent<Rigidbody>().AddForce(new Vector3(0,600f,-600f));
        }
    }
}
