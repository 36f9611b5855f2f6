/*
 * Walks along x at speed and turns when a ray along its facing hits maskaa within 1.5 units. The
 * turn is smoothed by lerping the yaw, and a 1-second cooldown blocks the next turn. The walker is
 * destroyed below y -9. Smert switches it to a dying tumble.
 */
using UnityEngine;

public class cherepaha : MonoBehaviour 
{

    public float speed = 1.5f;
    public bool right = true;
    private Rigidbody rigid;
    private RaycastHit hit;
    private float ulRot;
    private float nauAngle;
    public LayerMask maskaa;

    private float ojidanie = 0.5f;

	void Start () 
	{
        // The first turn cannot happen before 1.34 seconds.
        ojidanie = 1.34f;
        rigid = transform.GetComponent<Rigidbody>();

        if (!right)
        {
			ulRot = 180;
			nauAngle = ulRot;
            transform.eulerAngles = new Vector3 (transform.eulerAngles.x,ulRot,transform.eulerAngles.z);
        }
    }

	void Update () 
	{
        if (transform.position.y < -9)
        {
            Destroy(gameObject);
        }


        if (right)
		{
			rigid.position = new Vector3 (rigid.position.x+speed*Time.deltaTime, rigid.position.y, rigid.position.z);
        }
        else
		{
			rigid.position = new Vector3 (rigid.position.x-speed*Time.deltaTime, rigid.position.y, rigid.position.z);
		}

        ojidanie -= Time.deltaTime;

		nauAngle = Mathf.Lerp (nauAngle, ulRot, 3 * Time.deltaTime);
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, nauAngle,transform.eulerAngles.z);

        // transform.right follows the lerped yaw, so just after a flip the ray still points at the
        // wall; the cooldown keeps that from flipping the walker back.
        if(Physics.Raycast(transform.position,transform.right,out hit, 1.5f, maskaa) && ojidanie < 0)
        {
            right = !right;
            ojidanie = 1f;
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

    /// <summary>
    /// Removes two grandchildren, fires "enter", frees the constraints and spins the body.
    /// Disabling the component stops Update, so the walking ends, and the object is destroyed after
    /// 2 seconds.
    /// </summary>
    public void Smert() 
	{
        Destroy(gameObject,2f);
        Destroy(transform.GetChild(0).GetChild(0).gameObject);
        Destroy(transform.GetChild(0).GetChild(1).gameObject);
        transform.GetChild(0).GetComponent<Animator>().SetTrigger("enter");
        rigid.constraints = RigidbodyConstraints.None;
        rigid.velocity = Vector3.zero;
        rigid.AddTorque(50, 0, 0, ForceMode.Impulse);
        enabled = false;
	}

}
