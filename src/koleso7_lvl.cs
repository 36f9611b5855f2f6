/*
 * Drives a rolling object along its local x while turning child 0 from its world x. Speed eases
 * toward maxSpeed at 0.5 per second, or jumps there when srazu3 is set. While inside a
 * "kamen_razlom" trigger, speed falls toward 0 at 10 per second. Named triggers shed a fragment or
 * rename this object.
 */
using UnityEngine;

public class koleso7_lvl : MonoBehaviour {

	Transform koleso;
	public float maxSpeed = 3;
	float speed;
	bool stope;
	public bool srazu3;
	bool posSpawn;

	void Start () {
		koleso = transform.GetChild(0);
		// Rotation is -18 degrees per unit of world x; at x = 10 the z angle is -180, so the turn
		// tracks the distance travelled.
		koleso.localEulerAngles = new Vector3(0, 0, -koleso.position.x * 18);
	}
	
	void Update () {
		if(!posSpawn){
			posSpawn = true;
			if(save_optimisations.nomerPoint != 0){
				float x = GameObject.Find("Struktura").transform.GetComponent<save_optimisations>().checkpointi[save_optimisations.nomerPoint].position.x;
				transform.position = new Vector3(x, transform.position.y, transform.position.z);
				// When resuming from a checkpoint, the object jumps to that checkpoint's x and its
				// first grandchild is removed.
				Destroy(transform.GetChild(0).GetChild(0).gameObject);
			}
		}

		if(stope == false){
			if(srazu3 == false){
				speed = Mathf.MoveTowards(speed, maxSpeed, 0.5f * Time.deltaTime);
			}else{
				speed = maxSpeed;
			}
		}else{
			speed = Mathf.MoveTowards(speed, 0, 10 * Time.deltaTime);
		}

		transform.Translate(speed * Time.deltaTime, 0, 0);
		koleso.localEulerAngles = new Vector3(0, 0, -koleso.position.x * 18);
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "kamen_razlom"){
			stope = true;
		}
		if(other.name == "minusKusok"){
			// The "oskolok" fragment is handed to physics, detached and destroyed after 5 s.
			// Destroy is deferred, so GetChild(0).GetChild(0) on the next line still finds the
			// same fragment.
			if(transform.GetChild(0).GetChild(0).name == "oskolok"){
				transform.GetChild(0).GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
				transform.GetChild(0).GetChild(0).GetComponent<Rigidbody>().useGravity = true;
				Destroy(transform.GetChild(0).GetChild(0).gameObject, 5);
				transform.GetChild(0).GetChild(0).parent = null;
			}
		}else if(other.name == "koleso_trig_off"){
			// Renames this object and destroys the trigger, so each of these triggers acts once.
			transform.name = "stopkit";
			Destroy(other.gameObject);
		}else if(other.name == "koleso_trig_on"){
			transform.name = "koleso";
			Destroy(other.gameObject);
		}
	}
	void OnTriggerExit(Collider other){
		if(other.tag == "kamen_razlom"){
			stope = false;
		}
	}
	
}
