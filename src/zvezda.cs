/*
 * A thrown star: Start launches it with an impulse along its right axis and a spin, and after
 * about 0.03 seconds Update enables its BoxCollider and stops running. On collision it picks a
 * branch by the other object's tag, calls that enemy's own death or damage method or disables its
 * parts directly, and plays a hit sound through the Main Camera's AudioSource. Most branches then
 * disable the star's collider and zero its velocity so it strikes only once.
 */
using UnityEngine;

public class zvezda : MonoBehaviour {

    private BoxCollider coll;
    private AudioSource audioSo;
    public AudioClip naVragaHit;

    /// <summary>
    /// Countdown in seconds before the collider is enabled: at 60 fps it goes 0.03, 0.0133,
    /// -0.0033, so the collider turns on in the third Update.
    /// </summary>
    private float doNachala = 0.03f;

	void Start () {
        audioSo = GameObject.Find("Main Camera").transform.GetComponent<AudioSource>();
        coll = transform.GetComponent<BoxCollider>();

        // ForceMode.Impulse applies both at once, so the body's mass sets the launch speed and
        // spin.
        transform.GetComponent<Rigidbody>().AddForce(transform.right*20,ForceMode.Impulse);
        transform.GetComponent<Rigidbody>().AddTorque(Vector3.forward*100, ForceMode.Impulse);
    }
	
	// Update is called once per frame
	void Update () {
        
        if (doNachala<0)
        {
            coll.enabled = true;
            // Disabling stops Update, but Unity still sends OnCollisionEnter to disabled scripts,
            // so hits keep being handled.
            this.enabled = false;
        }
        else
        {
            doNachala -= Time.deltaTime;
        }

	}

    /// <summary>
    /// Tags are tested in order with else-if, so only the first match runs; any other tag leaves
    /// the star and the other object untouched.
    /// </summary>
    private void OnCollisionEnter(Collision other)
    {
        // Smert frees the snail's Rigidbody constraints before the torque, so the torque can
        // tumble it; the whole object goes after 2 seconds, the child at 0/2 at once.
        if (other.transform.tag == "ulitka")
        {
            other.transform.GetComponent<ulitka>().Smert();
            audioSo.PlayOneShot(naVragaHit);
            other.transform.GetComponent<Rigidbody>().AddTorque(60, 0, 0, ForceMode.Impulse);
            Destroy(other.transform.gameObject, 2f);
            Destroy(other.transform.GetChild(0).GetChild(2).gameObject);
            // Disabling the collider and zeroing velocity stop the star after a hit so it cannot
            // strike again.
            coll.enabled = false;
            transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
        else if (other.transform.tag == "riba")
        {
            other.transform.GetComponent<Rigidbody>().AddTorque(30, 0, 0, ForceMode.Impulse);
            other.transform.GetComponent<riba1>().Smert();
            audioSo.PlayOneShot(naVragaHit);
            coll.enabled = false;
            transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
        else if (other.transform.tag == "medusa")
        {
            other.transform.GetComponent<medusa>().Smert();
            audioSo.PlayOneShot(naVragaHit);
            // Making the body non-kinematic with gravity lets it fall; the star's velocity is left
            // as it is here.
            other.transform.GetComponent<Rigidbody>().isKinematic = false;
            other.transform.GetComponent<Rigidbody>().useGravity = true;
            coll.enabled = false;
        }
        else if (other.transform.tag == "osminog")
        {
            // The component with MinusJizn sits eight parents above the hit part, so changing the
            // depth of the boss hierarchy breaks this lookup.
            other.transform.parent.parent.parent.parent.parent.parent.parent.parent.GetComponent<Boss_Osminog>().MinusJizn();
            audioSo.PlayOneShot(naVragaHit);
            coll.enabled = false;
            transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
        else if (other.transform.tag == "ribaSTrubi")
        {
            // Only a script on the fish is enabled; the star keeps its collider and velocity and
            // can hit again.
            other.transform.GetComponent<ribaSTrubiDestroy>().enabled = true;
            audioSo.PlayOneShot(naVragaHit);
        }
        else if (other.transform.tag == "gusenica")
        {
            // The caterpillar is handled inline: its inner collider, Animator and script are
            // switched off and its body is handed to physics with gravity, then removed after 4
            // seconds.
            other.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled = false;
            other.transform.GetComponent<Animator>().enabled = false;
            other.transform.GetComponent<gusenica_scr>().enabled = false;
            other.transform.GetComponent<Rigidbody>().isKinematic = false;
            other.transform.GetComponent<Rigidbody>().useGravity = true;
            Destroy(other.transform.gameObject,4f);
            audioSo.PlayOneShot(naVragaHit);
        }
        else if (other.transform.tag == "cherepaha")
        {
            other.transform.GetComponent<cherepaha>().Smert();
            audioSo.PlayOneShot(naVragaHit);
            coll.enabled = false;
            transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
        else if (other.transform.tag == "boss_zvezda")
        {
            audioSo.PlayOneShot(naVragaHit);
            // The tag covers two script types: boss_zvezda is used when present, boss_zvezda_decor
            // otherwise.
            if (null == other.transform.GetComponent<boss_zvezda>())
            {
                other.transform.GetComponent<boss_zvezda_decor>().MinusJiznZv();
            }
            else
            {
                other.transform.GetComponent<boss_zvezda>().MinusJiznZv();
            }
            coll.enabled = false;
            transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
    }

}
