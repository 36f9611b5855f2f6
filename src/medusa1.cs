using UnityEngine;

public class medusa1 : MonoBehaviour {

	Animator medAnim;
	public int destr; //Авто-уничтожение объекта, 0 - отключено(время в секундах - после, которого будет уничтожен объект)
	public float iSpeed = 2; //Скорость медузы

	void Start () {
		medAnim = transform.GetChild(0).GetComponent<Animator>();
		if(destr != 0){
			Destroy(gameObject, destr);
		}
	}
	
	void Update () {
		// Forward speed follows the animator's speed parameter, so the movement keeps time with
		// the animation.
		transform.Translate(0, 0, -medAnim.GetFloat("speed") * iSpeed * Time.deltaTime);
	}
}
