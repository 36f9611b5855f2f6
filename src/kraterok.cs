/*
 * After beforeStart seconds, spawns a copy of pula at this position every chastota seconds, with
 * the first after 3 s. When vverh is set, the copy is pushed along transform.up with forceShot and
 * destroyed after 2.5 s; otherwise it is destroyed after 1.5 s.
 */
using UnityEngine;

public class kraterok : MonoBehaviour {

	public float beforeStart;
	float timeToPiu = 3;
	public float chastota = 3;
	public Transform pula;
	public bool vverh = true;
	public float forceShot = 880;

	void Start () {
		
	}
	
	void Update () {
		if(beforeStart < 0){
			timeToPiu -= Time.deltaTime;
			if(timeToPiu < 0){
				timeToPiu = chastota;
				Transform puli = Instantiate(pula, transform.position, Quaternion.identity);
				if(vverh){
					puli.GetComponent<Rigidbody>().AddForce(transform.up * forceShot);
					Destroy(puli.gameObject, 2.5f);
				}else{
					Destroy(puli.gameObject, 1.5f);
				}
			}
		}else{
			beforeStart -= Time.deltaTime;
		}
	}
}
