/*
 * Runs a boss that rises into place and attacks with two tentacle transforms. The tentacles track
 * the x position of the object found as "AngryBob(Clone)" and fire Animator "udar" triggers.
 * Update first lowers two wall transforms and aims golova, then picks the stage from stadiya: 0
 * rise, 1 right tentacle alone, 2 both alternating, 3 joint strike, 4 sink. Only MinusJizn moves
 * stadiya past 1, choosing the stage from the lives left. MinusJizn and the stage routines share
 * the ojidanie4sec countdown, so each stage starts after the delay MinusJizn sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss_Osminog : MonoBehaviour {

    /// <summary>
    /// Found once in Start by object name; if no such object exists then, reading .transform on the
    /// null result throws.
    /// </summary>
    private Transform bob;
    public Transform golova;
    /// <summary>
    /// Counts down every frame; MinusJizn only takes a life while this is negative and then sets it
    /// to 2, so hits less than 2 seconds apart count once.
    /// </summary>
    private float posleMinusjizni;

    /// <summary>
    /// Health bar shifted 44 units left per lost life.
    /// </summary>
    public RectTransform smalaJiznei;
    private Transform osminog;

    public Transform shupaltsePr;
    public Transform shupaltseLv;

    /// <summary>
    /// Thresholds in MinusJizn: below 7 gives stage 2, below 4 gives stage 3, below 1 gives stage
    /// 4.
    /// </summary>
    private int jizni = 9;

    private int stadiya;

    public Transform stenaLev;
    public Transform stenaPrav;
    /// <summary>
    /// The walls are lowered only during the first 2 seconds of Update.
    /// </summary>
    private float stenaVnizTime = 2f;

    private AudioSource aud;
    public AudioClip monster;

	void Start () {
        aud = GameObject.Find("Main Camera").transform.GetComponent<AudioSource>();
        aud.PlayOneShot(monster, 0.4f);


        bob = GameObject.Find("AngryBob(Clone)").transform;

        // osminog.parent is this object, so stage 4 moves this object and the death branch
        // destroys it.
        osminog = transform.GetChild(0);

        // Starts 15 units low so stage 0 can raise it back up.
        transform.localPosition -= new Vector3(0, 15f, 0);

        // Tentacles start 15 units low and rise in stage 1 or 2.
        shupaltsePr.localPosition -= new Vector3(0, 15f, 0);
        shupaltseLv.localPosition -= new Vector3(0, 15f, 0);
    }

    /// <summary>
    /// Shared countdown for the stage routines; a negative value means ready to track and strike.
    /// </summary>
    private float ojidanie4sec = -1;
    /// <summary>
    /// Delay between the lead tentacle's strike and the second strike in stage 2.
    /// </summary>
    private float ojidanie1sec = -1;

	void Update () {

        if (stenaVnizTime > 0)
        {
            // MoveTowards at 5 units per second, so a wall more than 10 units above -2.68 stops
            // short when the 2 seconds run out.
            stenaLev.position = Vector3.MoveTowards(stenaLev.position, new Vector3(stenaLev.position.x, -2.68f, stenaLev.position.z), 5 * Time.deltaTime);
            stenaPrav.position = Vector3.MoveTowards(stenaPrav.position, new Vector3(stenaPrav.position.x, -2.68f, stenaPrav.position.z), 5 * Time.deltaTime);
            stenaVnizTime -= Time.deltaTime;
        }

        // Aims 4.5 units below the target's position.
        golova.LookAt(bob.position - new Vector3(0, 4.5f, 0));

        posleMinusjizni -= Time.deltaTime;

        if (stadiya == 0)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(transform.localPosition.x, -1.13f, transform.localPosition.z), 9f * Time.deltaTime);
            // MoveTowards stops exactly on -1.13, so this test passes once the rise ends.
            if (transform.localPosition.y > -1.14f)
            {
                stadiya = 1;
                shupaltsePr.gameObject.SetActive(true);
            }
        }

        else if (stadiya == 1)
        {
            // The target -5.21 lies above the threshold -5.22, so the rise always crosses it and
            // control passes to the attack routine.
            if (shupaltsePr.localPosition.y < -5.22f)
            {
                shupaltsePr.localPosition = Vector3.MoveTowards(shupaltsePr.localPosition, new Vector3(shupaltsePr.localPosition.x, -5.21f, shupaltsePr.localPosition.z), 9f * Time.deltaTime);
            }
            else
            {
                UpravlenieShupaltsemPr();
            }
        }

        else if (stadiya == 2)
        {
            if (shupaltseLv.localPosition.y < -5.22f)
            {
                shupaltseLv.localPosition = Vector3.MoveTowards(shupaltseLv.localPosition, new Vector3(shupaltseLv.localPosition.x, -5.21f, shupaltseLv.localPosition.z), 9f * Time.deltaTime);
            }
            else
            {
                UpravlenieShupaltsami2();
            }
        }

        else if (stadiya == 3)
        {
            UpravlenieShupaltsami3();
        }

        else if (stadiya == 4)
        {
            // Sinks 5 units per second until the destroy set in MinusJizn fires after 7 seconds,
            // while the right wall rises to y 0.
            osminog.parent.Translate(0, -5f * Time.deltaTime, 0);
            stenaPrav.position = Vector3.MoveTowards(stenaPrav.position, new Vector3(stenaPrav.position.x, 0, stenaPrav.position.z), 5 * Time.deltaTime);
        }

	}

    /// <summary>
    /// While the timer is negative, the right tentacle slides toward the target's x at 2 units per
    /// second. Otherwise it only counts down. Once it is within 0.2 on x it strikes and waits 4 or
    /// 5 seconds, because integer Random.Range excludes the maximum.
    /// </summary>
    private void UpravlenieShupaltsemPr()
    {
        if (ojidanie4sec < 0)
        {
            shupaltsePr.position = Vector3.MoveTowards(shupaltsePr.position, new Vector3(bob.position.x, shupaltsePr.position.y, shupaltsePr.position.z), 2f * Time.deltaTime);
        }
        else
        {
            ojidanie4sec -= Time.deltaTime;
        }

        if (Vector3.Distance(new Vector3(shupaltsePr.position.x, 0, 0), new Vector3(bob.position.x, 0, 0)) < 0.2f && ojidanie4sec < 0)
        {
            ojidanie4sec = Random.Range(4, 6);
            shupaltsePr.GetComponent<Animator>().SetTrigger("udar");
        }
    }

    /// <summary>
    /// Tentacles move only while the timer is below 3; MinusJizn sets it to 6, which gives 3
    /// seconds of stillness on entering. Once the right tentacle minus 1 lines up with the target,
    /// the pair is within 2.2, and the timer is negative, both strike and the timer goes to 20.
    /// From 20 to 18 nothing moves. From 18 to 16 both slide to x 106 and 90. The first frame below
    /// 16 resets the timer to 6, which the integer Random.Range(6, 7) always returns.
    /// </summary>
    private void UpravlenieShupaltsami3()
    {
        if (ojidanie4sec < 3)
        {
            shupaltsePr.position = Vector3.MoveTowards(shupaltsePr.position, new Vector3(bob.position.x + 1f, shupaltsePr.position.y, shupaltsePr.position.z), 2f * Time.deltaTime);
            shupaltseLv.position = Vector3.MoveTowards(shupaltseLv.position, new Vector3(shupaltsePr.position.x - 2, shupaltseLv.position.y, shupaltseLv.position.z), 4f * Time.deltaTime);
        }
        ojidanie4sec -= Time.deltaTime;

        if (Vector3.Distance(new Vector3(shupaltsePr.position.x - 1f, 0, 0), new Vector3(bob.position.x, 0, 0)) < 0.2f)
        {
            if (Vector3.Distance(new Vector3(shupaltsePr.position.x, 0, 0), new Vector3(shupaltseLv.position.x, 0, 0)) < 2.2f && ojidanie4sec < 0)
            {
                ojidanie4sec = 20;
                shupaltsePr.GetComponent<Animator>().SetTrigger("udar");
                shupaltseLv.GetComponent<Animator>().SetTrigger("udar");
                shupaltsePr.GetComponent<Animator>().SetBool("ojidanie", true);
                shupaltseLv.GetComponent<Animator>().SetBool("ojidanie", true);
            }
        }

        // The window where both tentacles are pulled aside after a joint strike.
        if (ojidanie4sec > 16 && ojidanie4sec < 18)
        {
            shupaltsePr.position = Vector3.MoveTowards(shupaltsePr.position, new Vector3(106, shupaltsePr.position.y, shupaltsePr.position.z), 8f * Time.deltaTime);
            shupaltseLv.position = Vector3.MoveTowards(shupaltseLv.position, new Vector3(90, shupaltseLv.position.y, shupaltseLv.position.z), 8f * Time.deltaTime);
        }
        else if(ojidanie4sec < 16 && ojidanie4sec > 10)
        {
            ojidanie4sec = Random.Range(6, 7);
            shupaltsePr.GetComponent<Animator>().SetBool("ojidanie", false);
            shupaltseLv.GetComponent<Animator>().SetBool("ojidanie", false);
        }
    }

    /// <summary>
    /// prVedet picks the lead tentacle. The lead chases the target at 2 units per second and the
    /// other keeps 2.5 units to its side at 4 units per second. When the lead lines up, it strikes
    /// and the timer goes to 10. One second later, with the timer near 9 and still above 6, the
    /// other tentacle strikes, the timer becomes a random float from 4 to 5.7, and the roles swap.
    /// </summary>
    private void UpravlenieShupaltsami2()
    {
        if (prVedet)
        {
            if (ojidanie4sec < 0)
            {
                shupaltsePr.position = Vector3.MoveTowards(shupaltsePr.position, new Vector3(bob.position.x, shupaltsePr.position.y, shupaltsePr.position.z), 2f * Time.deltaTime);
                shupaltseLv.position = Vector3.MoveTowards(shupaltseLv.position, new Vector3(shupaltsePr.position.x - 2.5f, shupaltseLv.position.y, shupaltseLv.position.z), 4f * Time.deltaTime);
            }
            else
            {
                ojidanie4sec -= Time.deltaTime;
            }

            if (Vector3.Distance(new Vector3(shupaltsePr.position.x, 0, 0), new Vector3(bob.position.x, 0, 0)) < 0.2f && ojidanie4sec < 0)
            {
                // ojidanie1sec only counts down while ojidanie4sec is above 6, which is only true
                // within the 10-second span set here.
                ojidanie1sec = 1;
                ojidanie4sec = 10;
                shupaltsePr.GetComponent<Animator>().SetTrigger("udar");
            }

            if (ojidanie4sec > 6)
            {
                ojidanie1sec -= Time.deltaTime;
                if (ojidanie1sec < 0)
                {
                    ojidanie4sec = Random.Range(4f, 5.7f);
                    shupaltseLv.GetComponent<Animator>().SetTrigger("udar");
                    prVedet = false;
                }
            }
        }
        else
        {
            if (ojidanie4sec < 0)
            {
                shupaltsePr.position = Vector3.MoveTowards(shupaltsePr.position, new Vector3(shupaltseLv.position.x + 2.5f, shupaltsePr.position.y, shupaltsePr.position.z), 4f * Time.deltaTime);
                shupaltseLv.position = Vector3.MoveTowards(shupaltseLv.position, new Vector3(bob.position.x, shupaltseLv.position.y, shupaltseLv.position.z), 2f * Time.deltaTime);
            }
            else
            {
                ojidanie4sec -= Time.deltaTime;
            }

            if (Vector3.Distance(new Vector3(shupaltseLv.position.x, 0, 0), new Vector3(bob.position.x, 0, 0)) < 0.2f && ojidanie4sec < 0)
            {
                ojidanie1sec = 1;
                ojidanie4sec = 10;
                shupaltseLv.GetComponent<Animator>().SetTrigger("udar");
            }

            if (ojidanie4sec > 6)
            {
                ojidanie1sec -= Time.deltaTime;
                if (ojidanie1sec < 0)
                {
                    ojidanie4sec = Random.Range(4f, 5.7f);
                    shupaltsePr.GetComponent<Animator>().SetTrigger("udar");
                    prVedet = true;
                }
            }
        }
    }

    /// <summary>
    /// Lives are checked from lowest threshold up, so stage 3 takes priority over 2. Example: the
    /// third counted hit leaves 6 lives, which gives stage 2, bar at -132, and activates the left
    /// tentacle. The sixth leaves 3, which gives stage 3 with timer 6. The ninth leaves 0, which
    /// gives stage 4.
    /// </summary>
    public void MinusJizn()
    {
        if (posleMinusjizni < 0)
        {
            jizni--;
            posleMinusjizni = 2f;
            print(jizni);
            smalaJiznei.localPosition = new Vector3(-((9 - jizni) * 44), 0, 0);

            if (jizni < 1)
            {
                stadiya = 4;
                Destroy(osminog.parent.gameObject, 7f);
                osminog.GetComponent<Animator>().SetTrigger("padaet");
            }
            else if (jizni < 4)
            {
                if (stadiya != 3)
                {
                    stadiya = 3;
                    ojidanie4sec = 6f;
                }
            }
            else if (jizni < 7 && stadiya != 2)
            {
                stadiya = 2;
                ojidanie4sec = 1f;
                shupaltseLv.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// True while shupaltsePr leads in stage 2; it flips after each pair of strikes.
    /// </summary>
    private bool prVedet = true;

}
