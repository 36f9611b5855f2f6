/*
 * Swaps levels by instantiating a level prefab and a povozka copy under levelParent, then sliding
 * levelParent 40 units further along negative x for each new level while a chain texture scrolls.
 * Start picks the level from the saved LastOpend value, and SmenaNomera keeps the previous level
 * as oldlvl until levelParent stops moving. Nachinaem, Zakanchivaem and Zakancivaem2 drive the
 * Animator bool "vnizu" on richag and move the level between richagKonec and levelParent.
 * KolvoFinalov counts children named "fin", and Proideno opens the finish menu once each of them
 * has been reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmenaUrovna : MonoBehaviour
{
    [Header("Рычаг")]
    [Space(10)]
    public Transform richag;
    public Transform richagKonec;
    private float richagSpeed;
    private float richagOld;
    public Transform kolesoPr;
    public Transform kolesoLv;

    [Header("Перевозка")]
    [Space(10)]
    public Transform levelParent;
    private float parentposx;
    public Transform[] prefabiUrovney;
    public Transform povozka;
    public Transform chain;
    private float chainGo;
    public int nomLevela;
    Transform lvl;
    Transform perevozka;

    Transform oldlvl;
    Transform oldperevozka;

    private bool edit;
    private bool nachinaemBool;
    private int finali;
    // Start is called before the first frame update
    void Start()
    {
        // Seeded with the starting angle so the first PovorotShesterney call sees a zero delta
        // instead of the whole current angle.
        richagOld=richag.localEulerAngles.x;
        
        if (PlayerPrefs.HasKey("LastOpend"))
        {
            // The saved value is treated as one-based: a saved 3 opens prefabiUrovney[2].
            SmenaNomera(PlayerPrefs.GetInt("LastOpend")-1);
        }else
        {
            SmenaNomera(0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        PovorotShesterney();
        ParentChangePos(); 
    }
    public void VklSpawn(bool vkl)
    {
        // Only direct children of the level's first child are searched, so spawn-tagged objects
        // nested deeper are not toggled.
        for (int s = 0; s < lvl.GetChild(0).childCount; s++)
        {
            if (lvl.GetChild(0).GetChild(s).tag=="spawn")
            {
                lvl.GetChild(0).GetChild(s).gameObject.SetActive(vkl);
            }
        }
    }
        
    public void Zakanchivaem()
    {
        richag.GetComponent<Animator>().SetBool("vnizu", true);
    }

    public void Zakancivaem2()
    {
        // Clearing the parent and then setting it to levelParent keeps the level's world position,
        // so it rides along with the next slide instead of staying under richagKonec.
        lvl.parent = null;
        lvl.parent = levelParent;
        // The spawned level is whichever index the public nomLevela holds at this moment.
        SmenaNomera(nomLevela);
    }
    public void Nachinaem()
    {
        nachinaemBool = true;
    }

    private void PovorotShesterney()
    {
        // Frame-to-frame change of richag's local x angle; e.g. 30 then 25 gives 5, which turns
        // both wheels 5 degrees about y.
        richagSpeed = richagOld - richag.localEulerAngles.x;
        richagOld=richag.localEulerAngles.x;
        kolesoPr.Rotate(0, richagSpeed, 0);
        kolesoLv.Rotate(0, richagSpeed, 0);
    }
    public void SmenaNomera(int nom)
    {
        nomLevela=nom;
        
        // On the first call there is no previous level. On later calls the level kept from the
        // call before is removed after two seconds, and then the current level becomes the old
        // one.
        if (oldlvl!=null)
        {
            Destroy(oldlvl.gameObject, 2f);
            Destroy(oldperevozka.gameObject, 2f);
        }
        oldlvl=lvl;
        oldperevozka=perevozka;

        // Spawned at a fixed world position and then parented, which keeps that world position
        // wherever levelParent currently is.
        lvl = Instantiate(prefabiUrovney[nomLevela], new Vector3(40f,-9.84f,14.25f),Quaternion.Euler(0,90,0));
        lvl.parent=levelParent;

        perevozka = Instantiate(povozka, new Vector3(49.8f,-7.5f,22.6f),Quaternion.Euler(0,180,90));
        perevozka.parent=levelParent;

        // Moves the slide target 40 units further along negative x; e.g. the first call sets it to
        // -1, so the target x is -40. ParentChangePos does the moving.
        parentposx--;
        KolvoFinalov();
    }
    public void RestartUrovna()
    {
        // The fresh copy takes the removed copy's world position and is attached to richagKonec,
        // so it appears where the old level was. The ControlStates timer is then reset and the
        // fins are counted again.
        Vector3 poslvl = lvl.position;
        Destroy(lvl.gameObject);
        lvl = Instantiate(prefabiUrovney[nomLevela], poslvl, Quaternion.Euler(0,90,0));
        lvl.parent = richagKonec;
        VklSpawn(true);
        GetComponent<ControlStates>().timeLevel=0;
        KolvoFinalov();
    }
    public void Zatemnenie()
    {
        for (int i = 0; i < lvl.GetChild(0).childCount; i++)
        {
            lvl.GetChild(0).GetChild(i).gameObject.layer=5;
        }
    }
    void ParentChangePos()
    {
        // Vector3 != compares approximately, and MoveTowards lands exactly on the target, so the
        // else branch runs once the slide ends. At 60 units per second, a 40-unit step takes about
        // two thirds of a second.
        if (levelParent.position!=new Vector3((parentposx * 40),0,0))
        {
            levelParent.position = Vector3.MoveTowards(levelParent.position, new Vector3((parentposx * 40),0,0), 60*Time.deltaTime);
            edit=true;
            ChainPull();
        }else
        {
            if (oldlvl!=null)
            {
                // Runs on every idle frame. After the first Destroy, Unity makes the reference
                // compare equal to null, so later frames skip this.
                Destroy(oldlvl.gameObject);
                Destroy(oldperevozka.gameObject);
            }
            // Set by Nachinaem. The level is handed to richagKonec only after the slide has
            // stopped, and only once per call.
            if (nachinaemBool)
            {
                richag.GetComponent<Animator>().SetBool("vnizu", false);
                lvl.parent = richagKonec;
                nachinaemBool = false;
            }
            edit=false;
        }
    }
    public bool isChangePos()
    {
        // True while levelParent is still moving toward its target.
        return edit;
    }

    void ChainPull()
    {
            // chainGo keeps growing and scrolls the chain texture at 7 units per second, but only
            // on frames when the slide is running.
            chainGo += 7*Time.deltaTime;
            chain.GetComponent<MeshRenderer>().material.SetTextureOffset("_MainTex", new Vector2(chainGo, 0));
    }

    void KolvoFinalov()
    {
        finali=0;
        // Counts only direct children of the level's first child whose name is exactly "fin".
        for (int i = 0; i < lvl.GetChild(0).childCount; i++)
        {
            if (lvl.GetChild(0).GetChild(i).name=="fin")
            {
                finali++;
            }
        }
    }
    public void Proideno()
    {
        finali--;
        // Fires only when the count reaches exactly zero; e.g. with 2 fins, the second call opens
        // the finish menu and saves.
        if (finali==0)
        {
            print("konec");
            GetComponent<Menuska>().OpenFinishMenu(true);
                GetComponent<Menuska>().SaveFinish();
        }
    }
}
