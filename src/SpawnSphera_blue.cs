/*
 * Plays a timed spawn without movement. After a 0.2-second delay it shows child 0 and grows child
 * 2 toward scale 0.68, and one second later it hides child 1. Once three seconds have passed,
 * child 2's Rigidbody is released. Two seconds after release it hides child 0 and disables itself,
 * leaving ControlStates and rotation untouched.
 */
using UnityEngine;

public class SpawnSphera_blue : MonoBehaviour
{
    Transform boom;
    Transform polet;
    Transform sphera;
float scalee;
bool zapusk;

[Space(10)]
float timer0=0.2f;
float timer1=1f;
float timer2=1f;
float timer3=3f;
float timer4=2f;

    // Start is called before the first frame update
    void Start()
    {
        zapusk=true;
        boom = transform.GetChild(0);
        polet = transform.GetChild(1);
        sphera = transform.GetChild(2);
    }

    // Update is called once per frame
    void Update()
    {
        if (timer0>0)
        {
            timer0-=Time.deltaTime;
        }else
        {
            timer1-=Time.deltaTime;
            // At 8 units per second from 0, the scale reaches 0.68 in about 0.085 seconds.
            scalee = Mathf.MoveTowards(scalee, 0.68f, 8*Time.deltaTime);
            sphera.localScale = new Vector3(scalee, scalee,scalee);

            timer3-=Time.deltaTime;
            // Set active on every frame after the delay, so child 0 stays shown until the final
            // step hides it.
            boom.gameObject.SetActive(true);

            if (timer1<0)
            {
                polet.gameObject.SetActive(false);
            }
        }
        if (timer3<0)
        {
            sphera.GetComponent<Rigidbody>().isKinematic=false;
            if (zapusk)
            {
                print("gogogo");
                zapusk=false;
            }

            timer4-=Time.deltaTime;

            if (timer4<0)
            {
                boom.gameObject.SetActive(false);
                this.enabled=false;
            }
        }
    }
}
