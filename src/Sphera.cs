/*
 * Drives one ball in the bonus level: it plays impact sounds, presses tagged plates on trigger
 * contact, and reports to bonusLVLosn on the "iScripts" object. Hitting a "konec" collider or
 * falling below y -10 calls YouFail. Entering the finish trigger whose colour matches the flag set
 * among gr_shar, re_shar and bl_shar calls Proideno and destroys the ball after 0.3 seconds.
 * Setting enabled to false acts as a latch: trigger-enter and konec handling check it, and Update
 * stops, so a ball that has failed or finished reacts no further there.
 */
using UnityEngine;

public class Sphera : MonoBehaviour
{
    public bool gr_shar;
    public bool re_shar;
    public bool bl_shar;

    public AudioClip hit;
    public AudioClip hit2;
    public AudioClip stonedown;
    AudioSource AudioSo;

    float speedSphere;
    Vector3 lastpos;

    public Material osnMaterial;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an AudioSource on the same object, because every sound here goes through it.
        AudioSo=GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        Padenie();
    }

    void itsSpeed()
    {
        speedSphere = Mathf.Clamp(Vector3.Distance(lastpos, transform.position)*40f,0,5);
        print(speedSphere);
        lastpos=transform.position;
        speedSphere*=-30f;
    }
    void OnCollisionEnter(Collision collision)
    {
            // The wall sound plays even after the ball is disabled, because the enabled check
            // comes after it.
            if (collision.collider.name=="steni")
            {
                AudioSo.pitch=Random.Range(0.8f,1f);
                AudioSo.PlayOneShot(hit, 0.25f);
            }

            if (this.enabled)
            {
                if (collision.collider.tag=="konec")
            {
                GetComponent<MeshRenderer>().material=osnMaterial;
                // The spark effect is chosen by the object's exact name and cloned from a scene
                // object found by name. A name outside these three spawns no effect.
                if (transform.name=="Sphere_re")
                {
                    Instantiate(GameObject.Find("iskri_red").transform, transform.position, Quaternion.identity);                    
                }else if (transform.name=="Sphere_gr")
                {
                    Instantiate(GameObject.Find("iskri_green").transform, transform.position, Quaternion.identity);
                }else if (transform.name=="Sphere_bl")
                {
                    Instantiate(GameObject.Find("iskri_blue").transform, transform.position, Quaternion.identity);
                }

                GameObject.Find("iScripts").GetComponent<bonusLVLosn>().YouFail();
                // Disabling stops Update, so Padenie cannot report a second failure for the same
                // ball.
                this.enabled=false;
                AudioSo.PlayOneShot(hit2,0.8f);
                
            }
            }
    }

    void OnTriggerEnter(Collider other)
    {
        if (this.enabled)
        {
            if (other.tag=="plita")
            {
            other.GetComponent<plita_scr>().Najatie(true);
            AudioSo.pitch=1f;
            AudioSo.PlayOneShot(stonedown, 0.8f);
            }

            if (other.tag=="red")
            {
                // Renaming the touched child to "est" makes each coloured tile count only once
                // toward plita_cvetnaya's red or blue total, while najato and DestroyColor still
                // run on every entry.
                if (other.name!="est")
                {
                    other.transform.parent.GetComponent<plita_cvetnaya>().red++;
                    other.name="est";
                    AudioSo.pitch=0.8f;
                    AudioSo.PlayOneShot(stonedown,0.8f);
                }
                other.transform.parent.GetComponent<plita_cvetnaya>().najato=other.transform;
                other.transform.parent.GetComponent<plita_cvetnaya>().DestroyColor(false);
            }
            if (other.tag=="blue")
            {
                if (other.name!="est")
                {
                    other.transform.parent.GetComponent<plita_cvetnaya>().blue++;
                    other.name="est";
                    AudioSo.pitch=1.2f;
                    AudioSo.PlayOneShot(stonedown, 0.8f);
                }
                other.transform.parent.GetComponent<plita_cvetnaya>().najato=other.transform;
                other.transform.parent.GetComponent<plita_cvetnaya>().DestroyColor(true);
            }
            if (other.tag=="padaet")
            {
                other.GetComponent<Padauschiy_kub>().Upast();
            }

            // A finish of the wrong colour is ignored, and the ball keeps rolling.
            if (other.tag=="finish_blue")
            {
                if (bl_shar)
                {
                    GameObject.Find("iScripts").GetComponent<bonusLVLosn>().Proideno();
                    Destroy(this.gameObject, 0.3f);
                    // Disabled at once, so that triggers during the 0.3-second delay before
                    // destruction are ignored.
                    this.enabled=false;
                }
            }else if (other.tag=="finish_red")
            {
                if (re_shar)
                {
                    GameObject.Find("iScripts").GetComponent<bonusLVLosn>().Proideno();
                    Destroy(this.gameObject, 0.3f);
                    this.enabled=false;
                } 
            }else if (other.tag=="finish_green")
            {
                if (gr_shar)
                {
                    GameObject.Find("iScripts").GetComponent<bonusLVLosn>().Proideno();
                    Destroy(this.gameObject, 0.3f);
                    this.enabled=false;
                } 
            }    
        }
    }
    void OnTriggerExit(Collider other)
    {
        // Runs even when disabled, so a plate pressed before the ball finished is still released.
        if (other.tag=="plita")
        {
            other.GetComponent<plita_scr>().Najatie(false);
        }
    }
    void Padenie()
    {
        // Falling below -10 counts as a failure, and the object is destroyed at once.
        if (transform.position.y<-10)
        {
            GameObject.Find("iScripts").GetComponent<bonusLVLosn>().YouFail();
            Destroy(this.gameObject);
        }
    }
}
