/*
 * Swings child 0 between local z angles of 90-gradus and 90+gradus once doNachala seconds pass. It
 * reverses within 10 degrees of an end, but only if at least 1 s has passed since the last
 * reversal.
 */
using UnityEngine;

public class mayatnik1 : MonoBehaviour {

	Transform mayat;
	public float gradus = 60;
	bool vpravo = true;
	float ojid = 1;
	float speed = 20;
	public float speedrot = 25;

	public float doNachala;

	void Start () {
		mayat = transform.GetChild(0);
	}
	
	void Update () {
		doNachala -= Time.deltaTime;
		ojid -= Time.deltaTime;
		if(doNachala < 0){
			// This reduces to (1 - d/gradus)·speedrot, where d is the distance from (0,0,90). With
			// gradus 60 and speedrot 25, speed is 25 at the centre, 12.5 at d = 30 and about 4.2
			// at d = 50.
			speed = (gradus - Vector3.Distance(mayat.localEulerAngles, new Vector3(0,0,90)) / gradus - (gradus-1)) * speedrot;
			if(vpravo){
				mayat.localEulerAngles = Vector3.MoveTowards(mayat.localEulerAngles, new Vector3(0,0,90+gradus), speed * Time.deltaTime);
				if(mayat.localEulerAngles.z > 90+gradus-10 && ojid < 0){
					vpravo = false;
					ojid = 1;
				}
			}else{
				mayat.localEulerAngles = Vector3.MoveTowards(mayat.localEulerAngles, new Vector3(0,0,90-gradus), speed * Time.deltaTime);
				if(mayat.localEulerAngles.z < 90-gradus+10 && ojid < 0){
					vpravo = true;
					ojid = 1;
				}
			}
		}
	}
}
