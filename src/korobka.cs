/*
 * Breaks open a box once enabled. Start reveals child 2 or child 3, depending on isBurger. It
 * makes the four pieces of child 1 physical, launches them with impulses and spin, destroys them
 * after 2 s and the fifth piece at once, and clears the tag. For one second, Update lifts the
 * revealed child toward local y 0.3 or 1.3, and then Konec disables the component.
 */
using UnityEngine;

public class korobka : MonoBehaviour {

	Transform itsChild;
	Transform burger;
	public bool isBurger = true;

	void Start () {
		itsChild = transform.GetChild(1);
		if(isBurger){
			burger = transform.GetChild(2);
		}else{
			burger = transform.GetChild(3);
		}
		burger.gameObject.SetActive(true);

		itsChild.GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
		itsChild.GetChild(1).GetComponent<Rigidbody>().isKinematic = false;
		itsChild.GetChild(2).GetComponent<Rigidbody>().isKinematic = false;
		itsChild.GetChild(3).GetComponent<Rigidbody>().isKinematic = false;

		// Each piece is pushed toward a different x/z corner: (-2,-3), (2,-3), (2,3) and (-2,3).
		itsChild.GetChild(0).GetComponent<Rigidbody>().AddForce(new Vector3(-2, 0, -3), ForceMode.Impulse);
		itsChild.GetChild(1).GetComponent<Rigidbody>().AddForce(new Vector3(2f, 0, -3), ForceMode.Impulse);
		itsChild.GetChild(2).GetComponent<Rigidbody>().AddForce(new Vector3(2, 0, 3), ForceMode.Impulse);
		itsChild.GetChild(3).GetComponent<Rigidbody>().AddForce(new Vector3(-2, 0, 3), ForceMode.Impulse);

		itsChild.GetChild(0).GetComponent<Rigidbody>().AddTorque(new Vector3(3, 0, -3), ForceMode.Impulse);
		itsChild.GetChild(1).GetComponent<Rigidbody>().AddTorque(new Vector3(0, 3, 3), ForceMode.Impulse);
		itsChild.GetChild(2).GetComponent<Rigidbody>().AddTorque(new Vector3(3, 0, 3), ForceMode.Impulse);
		itsChild.GetChild(3).GetComponent<Rigidbody>().AddTorque(new Vector3(0, 3, -3), ForceMode.Impulse);

		Destroy(itsChild.GetChild(0).gameObject, 2);
		Destroy(itsChild.GetChild(1).gameObject, 2);
		Destroy(itsChild.GetChild(2).gameObject, 2);
		Destroy(itsChild.GetChild(3).gameObject, 2);
		// Destroy takes effect at the end of the frame, so indices 0–4 still point to the same
		// pieces throughout Start.
		Destroy(itsChild.GetChild(4).gameObject);

		Invoke("Konec", 1);

		tag = "Untagged";
	}
	
	void Update () {
		if(isBurger){
			// Each frame moves a fraction 8·deltaTime of the remaining distance, about 13% at 60
			// fps, so the lift slows as it nears the target.
			burger.localPosition = Vector3.Lerp(burger.localPosition, new Vector3(burger.localPosition.x, 0.3f, burger.localPosition.z), 8 * Time.deltaTime);
		}else{
			burger.localPosition = Vector3.Lerp(burger.localPosition, new Vector3(burger.localPosition.x, 1.3f, burger.localPosition.z), 8 * Time.deltaTime);
		}
	}

	void Konec(){
		enabled = false;
	}
}
