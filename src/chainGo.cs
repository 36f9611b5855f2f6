/*
 * After timeTospawn runs out, and then every 5 seconds, spawns a plastina 7.5 units above the
 * spawner when vniz is set or below it otherwise. Each spawned plastina gets plastina_verh_vniz
 * speed -2 or 2 and is destroyed after 10 seconds. The chain texture scrolls at 1 or -1 per second
 * to match.
 */
using UnityEngine;

public class chainGo : MonoBehaviour {

    public Transform chain;
    private float chain_go;
    private float chainSpeed = 1f;
    public bool vniz = true;

    public float timeTospawn = 1f;
    public Transform plastina;

	void Start () {
        if (vniz)
        {
            chainSpeed = 1f;
        }
        else
        {
            chainSpeed = -1;
        }
	}
	
	void Update () {

        timeTospawn -= Time.deltaTime;
        if (timeTospawn < 0)
        {
            timeTospawn = 5f;
            if (vniz)
            {
                Transform t = Instantiate(plastina, new Vector3(transform.position.x, transform.position.y + 7.5f, transform.position.z), Quaternion.identity);
                Destroy(t.gameObject, 10f);
                t.GetComponent<plastina_verh_vniz>().speed = -2f;
            }
            else
            {
                Transform t = Instantiate(plastina, new Vector3(transform.position.x, transform.position.y - 7.5f, transform.position.z), Quaternion.identity);
                Destroy(t.gameObject, 10f);
                t.GetComponent<plastina_verh_vniz>().speed = 2f;
            }
        }

        chain_go += chainSpeed * Time.deltaTime;
        // Reading .material gives this renderer its own material instance, so other objects using
        // the same material do not scroll.
        chain.GetComponent<MeshRenderer>().material.SetTextureOffset ("_MainTex", new Vector2(chain_go, 0));
	}
}
