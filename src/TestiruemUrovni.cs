/*
 * Loads levels for trying them out. Golvl replaces the current level with lvls[nom-1] at a fixed
 * position. While a level exists, each left click that raycasts within 20 units onto something not
 * tagged "knopki" drops a copy of sphare half a unit above the hit point, parented to the level.
 * The level is tilted every frame from keyboard axes or the accelerometer, and Drags copies
 * numbers typed into two Text fields onto the most recently spawned ball.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestiruemUrovni : MonoBehaviour
{
    public Transform[] lvls;
    Transform lvl;

    Vector3 poslvl = new Vector3(0f, 4.39f, 0);
    public Transform sphare;

    private float accelx;
    private float accely;
    private int rotscale=20;

    public bool PC_Control;
    public Text dr;
    public Text Angdr;

    Transform shar;
    private int finali;


    // Update is called once per frame
    void Update()
    {
        if (lvl!=null)
        {
            SpawnSphare();
            if (PC_Control)
            {
                PcControl();
            }else{MobileControl();}
        }
    }

    public void Drags()
    {
        // Needs a ball spawned first and numeric text in both fields; otherwise float.Parse
        // throws.
        shar.GetComponent<Rigidbody>().drag=float.Parse(dr.text);
        shar.GetComponent<Rigidbody>().angularDrag=float.Parse(Angdr.text);
    }
    void SpawnSphare()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 20) && hit.collider.tag!="knopki")
            {
                shar = Instantiate(sphare, new Vector3(hit.point.x, hit.point.y+0.5f, hit.point.z), Quaternion.identity);
                // Parenting to lvl makes the ball tilt with the level and be destroyed with it on
                // the next Golvl.
                shar.parent=lvl;
            }
        }
    }

    public void Golvl(int nom)
    {
        if (lvl!=null)
        {
        Destroy(lvl.gameObject);
        }
        // nom is one-based: Golvl(1) loads lvls[0].
        lvl= Instantiate(lvls[nom-1], poslvl, Quaternion.Euler(0f,90f,0f));
        KolvoFinalov();
    }

    void KolvoFinalov()
    {
        finali=0;
        // Unlike SmenaUrovna, this counts fins among the level's direct children.
        for (int i = 0; i < lvl.childCount; i++)
        {
            if (lvl.GetChild(i).name=="fin")
            {
                finali++;
            }
        }
    }
    
    public void Proideno()
    {
        finali--;
        if (finali==0)
        {
            print("konec");
        }
    }
    
    void MobileControl()
    {

        // Lerp smooths the reading and the clamp keeps it within ±0.3, so with rotscale 20 the
        // tilt stays within ±6 degrees.
        accelx = Mathf.Clamp(Mathf.Lerp(accelx, Input.acceleration.x, 10f * Time.deltaTime), -0.3f, 0.3f);
        accely = Mathf.Clamp(Mathf.Lerp(accely, Input.acceleration.y, 10f * Time.deltaTime), -0.3f, 0.3f);

        lvl.eulerAngles = new Vector3(accelx * rotscale, lvl.eulerAngles.y, accely * rotscale);

    }
    void PcControl()
    {

        accelx = Mathf.Lerp(accelx, Input.GetAxis("Vertical") * 0.3f, 3f * Time.deltaTime);
        accely = Mathf.Lerp(accely, Input.GetAxis("Horizontal") * 0.3f, 3f * Time.deltaTime);

        // Horizontal drives the x angle and Vertical drives the z angle, the reverse of
        // MobileControl's pairing.
        lvl.eulerAngles = new Vector3(accely * rotscale, lvl.eulerAngles.y, accelx * rotscale);
    }
}
