/*
 * Sets integer parameter "pos" on the Animator of cam, through GoPos.
 */
using UnityEngine;

public class CamposScript : MonoBehaviour {

    public Transform cam;
    private Animator anima;
    
	void Start () {
        anima = cam.GetComponent<Animator>();
    }
	
	void Update () {

    }

    public void GoPos(int pos)
    {
        anima.SetInteger("pos",pos);
    }
}
