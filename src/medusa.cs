/*
 * Moves an object along napravl, forward or backward depending on right, and turns it to face that
 * way: yaw 0 or 180 when horizontal, roll 90 or -90 when vertical. A 1.1-unit raycast along
 * transform.right against maskaa flips the direction, with a 1 s cooldown. Falling below y -8
 * destroys the object. Smert hides two nested children, stops the child Animation and zeroes
 * napravl.
 */
using UnityEngine;

public class medusa : MonoBehaviour {

	RaycastHit hit;
	float ojidanie;

	float ulRot;
	float nauAngle;

	public LayerMask maskaa;
	bool vertical;

	public bool right = true;
	public Vector3 napravl = new Vector3(0,1,0);

	void Start () {
		// Any y component makes the path vertical, which switches the facing turn from yaw to
		// roll.
		if(napravl.y != 0){
			vertical = true;
		}else{
			vertical = false;
		}

		if(vertical == false){
			if(right){
				ulRot = 0;
			}else{
				ulRot = 180;
			}
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, ulRot, transform.eulerAngles.z);
		}else{
			if(right){
				ulRot = 90;
			}else{
				ulRot = -90;
			}
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, ulRot);
		}

	}
	
	void Update () {
		// Если упал то уничтожаем
		if(transform.position.y < -8){
			Destroy(gameObject);
		}
		//MOVE
		if(right){
			transform.position = transform.position + napravl * Time.deltaTime;
		}else{
			transform.position = transform.position - napravl * Time.deltaTime;
		}
		//Поворот в зависимости от направления движения
		if(vertical == false){
			ojidanie -= Time.deltaTime;
			// nauAngle starts at 0 and eases by a fraction 3·deltaTime per frame. Update
			// overwrites the angle that Start set, so a left-facing horizontal object visibly
			// turns from 0 toward 180.
			nauAngle = Mathf.Lerp(nauAngle, ulRot, 3 * Time.deltaTime);
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, nauAngle, transform.eulerAngles.z);
		}else{
			ojidanie -= Time.deltaTime;
			nauAngle = Mathf.Lerp(nauAngle, ulRot, 3 * Time.deltaTime);
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, nauAngle);
		}
		//Проверка поворота
		if(Physics.Raycast(transform.position, transform.right, out hit, 1.1f, maskaa) && ojidanie < 0){
			right = !right;
			ojidanie = 1;
			if(vertical == false){
				if(right){
					ulRot = 0;
				}else{
					ulRot = 180;
				}
			}else{
				if(right){
					ulRot = 90;
				}else{
					ulRot = -90;
				}
			}
		}
	}

	public void Smert(){
		transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
		transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
		transform.GetChild(0).GetComponent<Animation>().enabled = false;
		// Movement stops, but the turning and raycast checks in Update keep running.
		napravl = Vector3.zero;
	}

}
