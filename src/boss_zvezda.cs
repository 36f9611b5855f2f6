/*
 * Runs a boss that patrols along x, turns toward the target after a delay, and scrolls a
 * material's texture. A trigger contact with "riba_zubi" starts a 3-second fall that pauses
 * chasing and retags collBosstrig as "boss_zvezda"; the first chasing frame after the fall
 * restores "riba_zubi". MinusJizn, with a 1.5-second cooldown, and MinusJiznZv, without one,
 * remove lives and move the bar. Below 3 lives each turn gives one second of doubled speed. At
 * zero lives the boss sinks with stolb_otkr and is destroyed after 5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class boss_zvezda : MonoBehaviour {

    private Animator anima;
    private Material mat;
    private float matpos;
    private float speed = 3;
    public bool right = true;
    private Rigidbody rigid;
    private RaycastHit hit;
    private float ulRot;
    private float nauAngle;
    public LayerMask maskaa;
    private float ojidanie = 0.5f;
    private Transform bob;
    private bool nashel;

    /// <summary>
    /// Negative means chasing. A positive value counts down, and above 10, set only by death, the
    /// boss and stolb_otkr sink each frame.
    /// </summary>
    private float padenie = -1f;

    public RectTransform smalaJiznei;
    public BoxCollider collBosstrig;
    /// <summary>
    /// Set when a fall starts so the tag is restored once when padenie drops below 0.
    /// </summary>
    private bool raz;

    private int stadiya;
    public Transform stolb_otkr;
    private int jizni = 5;
    

    private float posleMinusjizni;

    void Start () {
        anima = transform.GetChild(0).GetComponent<Animator>();
        mat = transform.GetChild(0).GetChild(0).GetComponent<Renderer>().materials[1];
        rigid = transform.GetComponent<Rigidbody>();

        // Delays the first possible turn by 1.34 seconds.
        ojidanie = 1.34f;

        if (!right)
        {
            ulRot = 180;
            nauAngle = ulRot;
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, ulRot, transform.eulerAngles.z);
        }
    }

    /// <summary>
    /// Countdown of the stage-2 boost; while positive, movement and animation run at double speed.
    /// </summary>
    private float ojidanie1sec = -1;
    private float uskorenie = 1f;

	void Update () {

        if (ojidanie1sec > 0)
        {
            uskorenie = 2f;
            ojidanie1sec -= Time.deltaTime;
            anima.speed = 2f;
        }
        else
        {
            uskorenie = 1f;
            anima.speed = 1f;
        }

        posleMinusjizni -= Time.deltaTime;

        matpos += 0.3f * Time.deltaTime;
        mat.SetTextureOffset("_MainTex", new Vector2(matpos, 0));

        // The target lookup is deferred to the first Update and done once.
        if (!nashel)
        {
            bob = GameObject.Find("AngryBob(Clone)").transform;
            nashel = true;
        }

        if (padenie < 0)
        {
            Pogonya();
            if (raz)
            {
                collBosstrig.transform.tag = "riba_zubi";
                raz = false;
            }
        }
        else
        {
            if (padenie > 10)
            {
                transform.Translate(0,-1f*Time.deltaTime,0);
                stolb_otkr.Translate(0, -2f * Time.deltaTime, 0);
            }

            padenie -= Time.deltaTime;
        }

    }

    private void Pogonya()
    {
        // While the target is behind, ojidanie counts down and the boss flips once it goes
        // negative, then waits 2 seconds for the next turn. The countdown is not reset when the
        // target returns in front, so partial waiting carries over.
        if (bob.position.x > transform.position.x && !right)
        {
            ojidanie -= Time.deltaTime;
            if (ojidanie < 0f)
            {
                ojidanie = 2f;
                right = true;
                ulRot = 0;

                if(stadiya == 2)
                {
                    ojidanie1sec = 1f;
                }
            }
        }
        else if (bob.position.x < transform.position.x && right)
        {
            ojidanie -= Time.deltaTime;
            if (ojidanie < 0)
            {
                ojidanie = 2f;
                right = false;
                ulRot = 180f;
                
                if (stadiya == 2)
                {
                    ojidanie1sec = 1f;
                }
            }
        }

        if (right)
        {
            // Moves the Rigidbody position directly at 3 units per second, or 6 during a boost.
            rigid.position = new Vector3(rigid.position.x + speed * uskorenie * Time.deltaTime, rigid.position.y, rigid.position.z);
        }
        else
        {
            rigid.position = new Vector3(rigid.position.x - speed * uskorenie * Time.deltaTime, rigid.position.y, rigid.position.z);
        }

        // Eases the yaw toward 0 or 180, closing a 3*deltaTime fraction of the gap each frame.
        nauAngle = Mathf.Lerp(nauAngle, ulRot, 3f * Time.deltaTime);
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, nauAngle, transform.eulerAngles.z);
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "riba_zubi")
        {
            // A contact during a fall or after death is ignored.
            if(padenie < 0)
            {
                anima.SetTrigger("padenie");
                padenie = 3f;

                raz = true;
                collBosstrig.transform.tag = "boss_zvezda";
            }
        }
    }

    public void MinusJizn()
    {
        if (posleMinusjizni < 0)
        {
            jizni--;
            posleMinusjizni = 1.5f;
            // Example: 3 lives left puts the bar at -160.
            smalaJiznei.localPosition = new Vector3(-((5 - jizni) * 80), 0, 0);

            if(jizni < 1)
            {
                padenie = 20f;
                collBosstrig.transform.tag = "Untagged";
                Destroy(gameObject, 5f);
                anima.SetBool("block", true);
                rigid.isKinematic = true;
            }
            else if(jizni < 3 && stadiya != 2)
            {
                stadiya = 2;
                
            }
        }
    }

    /// <summary>
    /// Same as MinusJizn without the cooldown, and the death branch also fires the "padenie"
    /// animation.
    /// </summary>
    public void MinusJiznZv()
    {
        jizni--;
        smalaJiznei.localPosition = new Vector3(-((5 - jizni) * 80), 0, 0);

        if (jizni < 1)
        {
            padenie = 20f;
            collBosstrig.transform.tag = "Untagged";

            Destroy(gameObject, 5f);
            anima.SetTrigger("padenie");
            anima.SetBool("block", true);
            rigid.isKinematic = true;
        }
        else if (jizni < 3 && stadiya != 2)
        {
            stadiya = 2;
        }
    }
}
