/*
 * Follows the red spawner's sequence, but child 1 moves at 10 units per second. Child 0 shows once
 * child 1 is within 0.5, child 2 grows to 0.68 after arrival, and its Rigidbody is released three
 * seconds later. After two more seconds child 0 is hidden and the component disables itself,
 * without touching ControlStates or rotation.
 */
using UnityEngine;

public class SpawnSphera_green : MonoBehaviour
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
        boom = transform.GetChild(0);
        polet = transform.GetChild(1);
        sphera = transform.GetChild(2);
    }

    // Update is called once per frame
    void Update()
    {
        // Arrival is judged at a gap of 0.1, and every later timer counts only on frames after
        // that.
        if (Vector3.Distance(boom.position, polet.position)>0.1f)
        {
        polet.position = Vector3.MoveTowards(polet.position, boom.position, 10*Time.deltaTime);
        }else
        {
            timer1-=Time.deltaTime;
            scalee = Mathf.MoveTowards(scalee, 0.68f, 2*Time.deltaTime);
            sphera.localScale = new Vector3(scalee, scalee,scalee);

            timer3-=Time.deltaTime;

            if (timer1<0)
            {
                polet.gameObject.SetActive(false);
            }
        }
        // Checked on every frame, so child 0 appears slightly before arrival, once the gap drops
        // under 0.5.
        if (Vector3.Distance(boom.position, polet.position)<0.5f)
        {
            boom.gameObject.SetActive(true);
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
