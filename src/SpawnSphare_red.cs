/*
 * Animates a spawn by moving child 1 toward child 0 at 6 units per second and showing child 0 once
 * they are within 0.5. After arrival it grows child 2 to scale 0.68 and, three seconds later, lets
 * child 2's Rigidbody fall under physics. On release it resets ControlStates.timeLevel once. Two
 * seconds after that it hides child 0, allows tilting through rotation.Razreshenie(true) and
 * disables itself.
 */
using UnityEngine;

public class SpawnSphare_red : MonoBehaviour
{
    Transform boom;
    Transform polet;
    Transform sphera;
float scalee;
bool zapusk;

[Space(10)]
float timer1=0.7f;
float timer2=1f;
float timer3=3f;
float timer4=2f;

    // Start is called before the first frame update
    void Start()
    {
        zapusk=true;
        // The child order must be boom, polet, sphera. A prefab with fewer than three children
        // throws here.
        boom = transform.GetChild(0);
        polet = transform.GetChild(1);
        sphera = transform.GetChild(2);
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(boom.position, polet.position)>0.1f)
        {
        polet.position = Vector3.MoveTowards(polet.position, boom.position, 6*Time.deltaTime);
        }else
        {
            timer1-=Time.deltaTime;
            // scalee starts at 0, so at 2 units per second the sphere reaches 0.68 in about 0.34
            // seconds.
            scalee = Mathf.MoveTowards(scalee, 0.68f, 2*Time.deltaTime);
            sphera.localScale = new Vector3(scalee, scalee,scalee);

            // Counts down only on frames after arrival, so the release comes three seconds after
            // child 1 reaches child 0.
            timer3-=Time.deltaTime;

            if (timer1<0)
            {
                polet.gameObject.SetActive(false);
            }
        }
        if (Vector3.Distance(boom.position, polet.position)<0.5f)
        {
            boom.gameObject.SetActive(true);
        }
        if (timer3<0)
        {
            sphera.GetComponent<Rigidbody>().isKinematic=false;



            // zapusk limits the timer reset and the log to the first released frame.
            if (zapusk)
            {         
                GameObject.Find("iScripts").transform.GetComponent<ControlStates>().timeLevel=0;
                print("gogogo");
                zapusk=false;
            }

            timer4-=Time.deltaTime;

            if (timer4<0)
            {
                boom.gameObject.SetActive(false);
                GameObject.Find("iScripts").transform.GetComponent<rotation>().Razreshenie(true);
                this.enabled=false;
            }
        }
    }
}
