/*
 * Moves an object along world x at a fixed speed, turns it around when a raycast ahead hits the
 * masked layers, and destroys it once it falls below y = -9. The turn is smoothed by lerping the y
 * angle toward 0 or 180, and the ojidanie countdown must be negative before another turn is
 * allowed, so one wall contact flips direction only once. Smert removes a child, triggers an
 * animation, frees the Rigidbody constraints and disables this script, which stops the movement.
 */
using UnityEngine;

public class ulitka : MonoBehaviour {

    Rigidbody rigid;
    private float speed = 1.0f;
    public bool right = true;
    private float ojidanie = 0.5f;
    private RaycastHit hit;
    public float Razmer_lucha = 1.8f;
    private float ulRot;
    public LayerMask maskaa;
    private float nauAngle;

    void Start () {

        // Overrides the field initializer, so the first turn can happen only after 1.34 seconds.
        ojidanie = 1.34f;
        rigid = transform.GetComponent<Rigidbody>();

        if (!right)
        {
            ulRot = 180;
            nauAngle = ulRot;
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, ulRot, transform.eulerAngles.z);
        }
	}
	
	// Update is called once per frame
	void Update () {

        if (transform.position.y <-9)
        {
            // Destroy is deferred to the end of the frame, so the rest of this Update still runs
            // once.
            Destroy(this.gameObject);
        }

        if (right)
        {
            rigid.position = new Vector3(rigid.position.x + speed * Time.deltaTime, rigid.position.y, rigid.position.z);
        }
        else
        {
            rigid.position = new Vector3(rigid.position.x - speed * Time.deltaTime, rigid.position.y, rigid.position.z);
        }

        ojidanie -= Time.deltaTime;
        // Moves a fraction 3 * deltaTime of the remaining gap each frame: at 60 fps that is 0.05,
        // so a turn from 0 toward 180 first reaches 9, then about 17.6.
        nauAngle = Mathf.Lerp(nauAngle, ulRot, 3 * Time.deltaTime);
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, nauAngle, transform.eulerAngles.z);

        // transform.right turns with the body, so after the turn the ray points the new way;
        // resetting ojidanie to 1 stops a ray that still touches the wall from flipping it back
        // for a second.
        if (Physics.Raycast(transform.position,transform.right,out hit,Razmer_lucha, maskaa)&&ojidanie<0)
        {
            right = !right;

            ojidanie = 1;

            if (right)
            {            
                ulRot = 0;
            }
            else
            {
                ulRot = 180;
            }
        }
        
    }

    public void Smert()
    {
        Destroy(transform.GetChild(0).GetChild(3).gameObject);
        transform.GetChild(0).GetComponent<Animator>().SetTrigger("enter");
        rigid.constraints = RigidbodyConstraints.None;

        this.enabled = false;
    }
}
