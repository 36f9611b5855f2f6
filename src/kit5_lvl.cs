/*
 * Moves this object along its local x once the zapusk object becomes active, easing speed toward
 * 3. On the first Update, a stored checkpoint places it 8 units left of that checkpoint's x.
 */
using UnityEngine;

public class kit5_lvl : MonoBehaviour {

	public float speed;
	public GameObject zapusk;
	bool zapuscheno;
	bool posSpawn;

	void Start () {
		
	}
	
	void Update () {
		if(!posSpawn){
			posSpawn = true;
			if(save_optimisations.nomerPoint != 0){
				float x = GameObject.Find("Struktura").transform.GetComponent<save_optimisations>().checkpointi[save_optimisations.nomerPoint].position.x - 8;
		        transform.position = new Vector3(x, transform.position.y, transform.position.z);
			}
		}

		if(!zapuscheno){
			if(zapusk.activeSelf){
				zapuscheno = true;
			}
		}else{
			speed = Mathf.Lerp(speed, 3, 0.3f * Time.deltaTime);
			transform.Translate(speed * Time.deltaTime, 0, 0);
		}
	}
}
