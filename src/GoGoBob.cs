/*
 * Drives the player character of a side-scrolling level. Each frame, Update picks mouse and
 * keyboard control in the editor or touch control elsewhere. Both paths run the same ground check,
 * wall-blocked horizontal move, camera follow, turning and overhead block probe. Jumps and shots
 * come from those paths or from the on-screen A and B buttons that Start wires to Prigaet and
 * Stralyaet. OnTriggerEnter dispatches on the other collider's tag to collect pickups, stomp or
 * get hurt by enemies, ride platforms and fire checkpoints. MinusJizn owns the static life count,
 * the heart icons and the explosion, restart and lose outcomes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GoGoBob : MonoBehaviour
{
    Vector3 moveDirection = Vector3.right;

    /// <summary>
    /// Target yaw in degrees: 90 when facing right, 270 when facing left. The body's Y angle is
    /// lerped toward it every frame.
    /// </summary>
    float rotete = 90f;
    bool zemlya = true;

    /// <summary>
    /// Current X offset of the camera from the player. It eases toward +posCamToPers or
    /// -posCamToPers so the camera leads in the facing direction.
    /// </summary>
    float camPosX = 3f;
    /// <summary>
    /// Lead distance for the camera. Start lowers it from 3 to 1 when an object named koleso
    /// exists.
    /// </summary>
    float posCamToPers = 3f;

    Rigidbody controller;
    Transform iCamera;
    Animator animat;
    float floatbeg;

    /// <summary>
    /// First child of this transform, and the origin of every ground, wall and overhead ray below.
    /// </summary>
    Transform luch;

    /// <summary>
    /// Tilt about X in degrees while moving. It keeps its last value when input is near zero.
    /// </summary>
    float otklon;

    [Header("where spawn zvezda")]
    public Transform snarad_zvezda, zvezdaPos;

    private bool nachaloBega = false;
    private bool vPolete = false;
    /// <summary>
    /// Facing flag that chooses the shot's yaw.
    /// </summary>
    bool right = true;

    [Header("Maski")]
    public LayerMask maska, maska_vpered, maska_vpered_reverse, noBonus;

    AudioSource audioSo;

    public AudioClip jumpe, piupiu, monetkaPik, zvezdaPik, burgerPik, kamenHit, boxHit, naVragaHit, vzrivHit, vzrivRiverse, padenieZv, finishZvuk;

    Transform kit;
    public Transform vzriv;
    public Transform vzriv2;

    public ParticleSystem effectPrijka;

    GameObject menuViigral, menuProigral, menuInterfeis;

    GameObject jizn1, jizn2, jizn3;

    /// <summary>
    /// Life count, kept within 0..3 by the clamps and checks below. It is static, and Start does
    /// not reset it, so a new instance continues from the last value.
    /// </summary>
    public static int ostalosHP = 3;

    float axisHodbi;
    /// <summary>
    /// Touch direction pressed this frame: -1, 0 or 1. A value of 0 lets axisHodbi ease back to
    /// rest.
    /// </summary>
    int napravlenie;
    /// <summary>
    /// Number of jumps used since the last landing. A jump is allowed while this is below 2, so the
    /// player gets one extra jump in the air.
    /// </summary>
    int dvaprijka;

    /// <summary>
    /// Set when a hit ends in the explosion. Start's MinusJizn(0, false) reads it to play the
    /// reverse explosion, and a fall clears it.
    /// </summary>
    private static bool vzorvalsaLi = false;

    public static int coins;
    Text coins1, coins2, finCoin1, finCoin2;

    void Start()
    {
        if(GameObject.Find("koleso") != null) {
            posCamToPers = 1f;
        }

        // PlayerPrefs.GetInt returns 0 when the key is absent. The loaded total is shown in both
        // Text children of coins.
        GoGoBob.coins = PlayerPrefs.GetInt("coins");
            
        coins1 = GameObject.Find("coins").transform.GetChild(0).GetComponent<Text>();

        coins2 = GameObject.Find("coins").transform.GetChild(1).GetComponent<Text>();

        coins1.text = coins.ToString();

        coins2.text = coins.ToString();

        finCoin1 = GameObject.Find("Vig1").transform.GetComponent<Text>();

        finCoin2 = GameObject.Find("Vig2").transform.GetComponent<Text>();

        // BE must be found before SmenaCvetaZvezdi runs, because that method writes BE.color.
        BE = GameObject.Find("B").transform.GetComponent<Image>();
        //цвет звезд
        SmenaCvetaZvezdi();

        jizn1 = GameObject.Find("Jizni").transform.GetChild(0).gameObject;
        jizn2 = GameObject.Find("Jizni").transform.GetChild(1).gameObject;
        jizn3 = GameObject.Find("Jizni").transform.GetChild(2).gameObject;

        //menu finish
        menuViigral = GameObject.Find("viigrash");
        menuProigral = GameObject.Find("proigrish");
        menuInterfeis = GameObject.Find("interface");

        // The menus are looked up while they are still active, because GameObject.Find does not
        // return inactive objects. Hiding them first would leave these references null.
        menuViigral.SetActive(false);
        menuProigral.SetActive(false);


        // An added PointerDown entry makes the A button call Prigaet and the B button call
        // Stralyaet. Touch jumps and shots therefore happen outside Update.
        EventTrigger trigger = GameObject.Find("A").transform.GetComponent<EventTrigger>();//прыжок
        EventTrigger.Entry pointerDown = new EventTrigger.Entry();
        pointerDown.eventID = EventTriggerType.PointerDown;
        pointerDown.callback.AddListener((BaseEventData arg0) => {
            Prigaet();
        });
        trigger.triggers.Add(pointerDown);

        EventTrigger trigger2 = GameObject.Find("B").transform.GetComponent<EventTrigger>();//выстрел
        EventTrigger.Entry pointerDown2 = new EventTrigger.Entry();
        pointerDown2.eventID = EventTriggerType.PointerDown;
        pointerDown2.callback.AddListener((BaseEventData arg0) => {
            Stralyaet();
        });
        trigger2.triggers.Add(pointerDown2);

        luch = transform.GetChild(0);

        controller = GetComponent<Rigidbody>();

		iCamera = GameObject.Find ("Main Camera").transform;

		audioSo = iCamera.GetComponent<AudioSource> ();

        animat = GetComponent<Animator>();

        // A zero change takes MinusJizn's default branch. If the previous life ended in an
        // explosion and 1 or 2 lives remain, it replays the reverse explosion. It then syncs the
        // hearts to the static count.
        MinusJizn(0, false);        
    }

    void Update()
    {
        // Application.isEditor selects mouse and keyboard in the editor and touch in a build.
        if(Application.isEditor) {
            Upravlenie_PC();
        } else {
            Upravlenie_Android();
        }

        // Falling below y = -9 costs a life without the explosion. The flag is cleared after the
        // call so the next Start skips the reverse explosion.
        if(transform.position.y < -9f) {
            MinusJizn(-1, false);
            audioSo.PlayOneShot(padenieZv);
            vzorvalsaLi = false;

            // Random.Range with integer bounds excludes the upper bound, so Reclama runs with a
            // 1-in-2 chance.
            if(Random.Range(0, 2) == 1) {
                Reclama();
            }
        }

    }
    
    void Upravlenie_PC() {
        RaycastHit hit;

        // Ground test: a 0.6-unit downward ray against noBonus. On the mouse path a hit resets the
        // jump count immediately.
        if (Physics.Raycast(luch.position, -Vector3.up, out hit, 0.6f, noBonus))
		{
            animat.SetBool("zemlya", true);
            vPolete = false;
            dvaprijka = 0;
        } else {
            animat.SetBool("zemlya", false);
            vPolete = true;
        }

		// The empty branches block the step when a maska_vpered_reverse collider lies within 0.6
		// units in the input direction. Otherwise the body moves 4 units per second at full axis;
		// for example, axis 1 over a 0.02 s frame moves it 0.08.
		if (Physics.Raycast (luch.position, Vector3.right, out hit, 0.6f, maska_vpered_reverse) && Input.GetAxis ("Horizontal") > 0) {
		} else if (Physics.Raycast (luch.position, -Vector3.right, out hit, 0.6f, maska_vpered_reverse) && Input.GetAxis ("Horizontal") < 0) {
		} else {
            controller.position = new Vector3 (controller.position.x + Input.GetAxis ("Horizontal") * Time.deltaTime * 4, controller.position.y, controller.position.z);
            
		}

        if(Input.GetMouseButtonDown(0)) {
            if(dvaprijka < 2) {//скачъе јеще разок

                // Falling speed is cancelled completely, while rising speed is halved and
                // horizontal speed zeroed. Then the fixed 9.5 impulse is applied. For example,
                // rising at 4 becomes 2 before the impulse, and falling at any speed becomes 0.
                if(controller.velocity.y < 0)
                    controller.velocity = new Vector3(0f, 0f, 0f);
                else
                    controller.velocity = new Vector3(0f, controller.velocity.y / 2, 0f);
                

                animat.SetTrigger("vzmah");
                effectPrijka.Play();
                audioSo.PlayOneShot(jumpe);
                controller.AddForce(Vector3.up * 9.5f, ForceMode.Impulse);

                dvaprijka++;
            }
        }

        // A right click fires without spending stars, unlike Stralyaet.
        if(Input.GetMouseButtonDown(1))
        {
            animat.SetTrigger("piu");
            if (right) {
                // Yaw 0 or 180 points the shot the way the player faces. The copy is removed after
                // 2 seconds.
                Transform zvezda = Instantiate (snarad_zvezda, zvezdaPos.position, Quaternion.Euler (0, 0, 5));
                Destroy(zvezda.gameObject, 2f);
            } else {
                Transform zvezda = Instantiate (snarad_zvezda, zvezdaPos.position, Quaternion.Euler (0, 180f, 5));
                Destroy(zvezda.gameObject, 2f);
            }
            audioSo.PlayOneShot(piupiu);
        }

        // Only the camera's X follows the player, offset by the eased lead; its Y and Z stay as
        // they are.
        iCamera.position = new Vector3(transform.position.x + camPosX, iCamera.position.y, iCamera.position.z);

        Povorot();

        Razbivaet();
    }

    void Upravlenie_Android() {

        // Touch 1 is checked before touch 0, so when both are on arrow buttons, touch 0 decides
        // the direction; a touch that hits any other collider within 3 units resets napravlenie, and
        // so does a second touch that hits none.
        if (Input.touchCount > 0) {
            if(Input.touchCount > 1) {
                Ray myRay = Camera.main.ScreenPointToRay(Input.GetTouch(1).position);
                RaycastHit hit;
                if(Physics.Raycast(myRay, out hit, 3f)) {
                    if(hit.collider.name == ">" || hit.collider.name == "<") {
                        if(hit.collider.name == ">") najatoPravo();
                        else najatoLevo();
                    }
                    else napravlenie = 0;
                }
                else napravlenie = 0;
            } else {
                napravlenie = 0;
            }
            
            Ray myRay2 = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hit2;
            if(Physics.Raycast(myRay2, out hit2, 3f)) {
                if(hit2.collider.name == ">" || hit2.collider.name == "<") {
                    if(hit2.collider.name == ">") najatoPravo();
                    else najatoLevo();
                }
                else napravlenie = 0;
            }
        } else {
            napravlenie = 0;
        }

        if(napravlenie == 0) {
            // With no arrow held, axisHodbi eases to 0 at 5 units per second. For example, from 1
            // it reaches 0 after 0.2 s.
            axisHodbi = Mathf.MoveTowards(axisHodbi, 0, 5f * Time.deltaTime);
        }

        

        RaycastHit hit3;

        if (Physics.Raycast(luch.position, -Vector3.up, out hit3, 0.6f, noBonus))
		{
            animat.SetBool("zemlya", true);
            vPolete = false;
            // On touch, the count resets only once vPrijke has dropped below zero, which is at
            // least 0.1 s after a first jump. Because of this, the ground ray still hitting right
            // after take-off does not give the jump back.
            if(vPrijke < 0) dvaprijka = 0;
        } else {
            animat.SetBool("zemlya", false);
            vPolete = true;
        }

        vPrijke -= Time.deltaTime;

        // This is the same wall block as the mouse path, driven by the eased axisHodbi instead of
        // the raw axis.
        if (Physics.Raycast (luch.position, Vector3.right, out hit3, 0.6f, maska_vpered_reverse) && axisHodbi > 0) {
		} else if (Physics.Raycast (luch.position, -Vector3.right, out hit3, 0.6f, maska_vpered_reverse) && axisHodbi < 0) {
		} else {
			
            controller.position = new Vector3 (controller.position.x + axisHodbi * Time.deltaTime * 4, controller.position.y, controller.position.z);
		}

        iCamera.position = new Vector3(transform.position.x + camPosX, iCamera.position.y, iCamera.position.z);

        PovorotAndro();

        Razbivaet();
    }

    /// <summary>
    /// Steps axisHodbi toward +1 at 5 units per second. When both touches hit &gt; in one frame, it
    /// is called twice and steps twice.
    /// </summary>
    void najatoPravo() {
        napravlenie = 1;
        axisHodbi = Mathf.MoveTowards(axisHodbi, napravlenie, 5f * Time.deltaTime);
    }

    void najatoLevo() {
        napravlenie = -1;
        axisHodbi = Mathf.MoveTowards(axisHodbi, napravlenie, 5f * Time.deltaTime);
    }

    /// <summary>
    /// Seconds left during which a touch landing cannot reset dvaprijka. The first jump sets it to
    /// 0.1, and Upravlenie_Android counts it down every frame.
    /// </summary>
    float vPrijke = 0.1f;
    /// <summary>
    /// Touch jump, called by the A button, with the same velocity handling as the mouse jump. The
    /// count is raised before the velocity change.
    /// </summary>
    public void Prigaet()
    {
        if(dvaprijka < 2) {//скачъе јеще разок

            if(dvaprijka == 0) vPrijke = 0.1f;

            dvaprijka++;

            //если мы падаем то сначало остановиться а потом уже скакать
            if(controller.velocity.y < 0)
                controller.velocity = new Vector3(0f, 0f, 0f);
            else
                controller.velocity = new Vector3(0f, controller.velocity.y / 2, 0f);

            animat.SetTrigger("vzmah");
            audioSo.PlayOneShot(jumpe);
            controller.AddForce(Vector3.up * 9.5f, ForceMode.Impulse);

            effectPrijka.Play();
        }
    }
    
    /// <summary>
    /// Each shot from B spends one star, and the button color is refreshed after the spend. With no
    /// stars left, nothing happens.
    /// </summary>
    public void Stralyaet()//для кнопки
    {
        if(zvezdochki > 0) {
            zvezdochki = Mathf.Clamp(zvezdochki - 1, 0, 3);
            SmenaCvetaZvezdi();

            animat.SetTrigger("piu");
            if (right) {
                Transform zvezda = Instantiate (snarad_zvezda, zvezdaPos.position, Quaternion.Euler (0, 0, 5));
                Destroy(zvezda.gameObject, 2f);
            } else {
                Transform zvezda = Instantiate (snarad_zvezda, zvezdaPos.position, Quaternion.Euler (0, 180f, 5));
                Destroy(zvezda.gameObject, 2f);
            }
            audioSo.PlayOneShot(piupiu);
        }
    }

    /// <summary>
    /// Same turning logic as Povorot, but driven by the eased touch value axisHodbi.
    /// </summary>
    void PovorotAndro() {
        if (axisHodbi > 0.1f) {
            rotete = 90f;
            camPosX = Mathf.Lerp (camPosX, posCamToPers, 1f * Time.deltaTime);
            // Both branches give a negative tilt of 10 degrees per unit of input. For example, 0.5
            // or -0.5 both give -5.
            otklon = -(axisHodbi) * 10f;
            right = true;
        }
        else if (axisHodbi < -0.1f)
        {
            rotete = 270f;
            camPosX = Mathf.Lerp (camPosX, -posCamToPers, 1f * Time.deltaTime);
            otklon = (axisHodbi) * 10f;
            right = false;
        }

        // beg receives the absolute axis value, so the run animation's speed ignores direction.
        floatbeg = axisHodbi;
        if (floatbeg < 0) floatbeg *= -1;
        animat.SetFloat("beg", floatbeg);

        transform.eulerAngles = new Vector3 (otklon, Mathf.Lerp (transform.eulerAngles.y, rotete, 5 * Time.deltaTime), 0);
    }

    /// <summary>
    /// Uses the raw Horizontal axis. Below 0.1 in magnitude, facing, camera lead and tilt keep
    /// their last values.
    /// </summary>
    void Povorot()
    {
        if (Input.GetAxis ("Horizontal") > 0.1f) {
            rotete = 90f;
            camPosX = Mathf.Lerp (camPosX, posCamToPers, 1f * Time.deltaTime);
            otklon = -(Input.GetAxis("Horizontal")) * 10f;
            right = true;
        }
        else if (Input.GetAxis ("Horizontal") < -0.1f)
        {
            rotete = 270f;
            camPosX = Mathf.Lerp (camPosX, -posCamToPers, 1f * Time.deltaTime);
            otklon = (Input.GetAxis("Horizontal")) * 10f;
            right = false;
        }

        floatbeg = Input.GetAxis ("Horizontal");
        if (floatbeg < 0) floatbeg *= -1;
        animat.SetFloat ("beg", floatbeg);
        
        transform.eulerAngles = new Vector3 (otklon, Mathf.Lerp (transform.eulerAngles.y, rotete, 5 * Time.deltaTime), 0);
    }
    
    /// <summary>
    /// Star count, static and clamped to 0..3 by pickups and shots.
    /// </summary>
    public static int zvezdochki = 0;
    Image BE;
    /// <summary>
    /// Sets the B button's alpha from the star count, higher for more stars. Any value outside 0..3
    /// leaves the color as it was.
    /// </summary>
    void SmenaCvetaZvezdi() {
        if(zvezdochki == 0) {
            BE.color = new Color(0.9254f, 0.9254f, 0.9254f, 0.2274f);
        } else if(zvezdochki == 1) {
            BE.color = new Color(0.9254f, 0.9254f, 0.9254f, 0.6274f);
        } else if(zvezdochki == 2) {
            BE.color = new Color(0.9254f, 0.9254f, 0.9254f, 0.7274f);
        } else if(zvezdochki == 3) {
            BE.color = new Color(0.9254f, 0.9254f, 0.9254f, 0.8274f);
        }
    }

    /// <summary>
    /// Runs only while airborne. A 1.2-unit upward ray with no layer mask looks for a kamen or
    /// korobka block overhead. A hit enables that block's script, stops vertical and Z speed while
    /// keeping X, and checks for an enemy above the block.
    /// </summary>
    void Razbivaet() {
        //камень
        RaycastHit hit;
        if(vPolete) {
            if (Physics.Raycast(luch.position, Vector3.up, out hit, 1.2f))
            {
                if(hit.transform.tag == "kamen") {
                    hit.transform.GetComponent<kamenuka>().enabled = true;
                    controller.velocity = new Vector3(controller.velocity.x, 0, 0);
                    SmertRibiNaKamne();
                    audioSo.PlayOneShot(kamenHit);
                }
                else if(hit.transform.tag == "korobka") {
                    hit.transform.GetComponent<korobka>().enabled = true;
                    controller.velocity = new Vector3(controller.velocity.x, 0, 0);
                    SmertRibiNaKamne();
                    audioSo.PlayOneShot(boxHit);
                }
            }
        }
    }

    /// <summary>
    /// A longer 2.5-unit ray on maska reaches past the block to an enemy standing on it. An
    /// ul_shipi enemy gets Smert, loses a grandchild object, tumbles and is removed after 3
    /// seconds. A riba tag makes it tumble and get Smert.
    /// </summary>
    void SmertRibiNaKamne() {
        RaycastHit hit;
        if (Physics.Raycast(luch.position, Vector3.up, out hit, 2.5f, maska)) {
            print(hit.transform.name);

            if (hit.collider.tag == "ul_shipi")
            {
                hit.transform.GetComponent<ulitka>().Smert();
                Destroy(hit.transform.GetChild(0).GetChild(2).gameObject);
                hit.transform.GetComponent<Rigidbody>().AddTorque(60, 0, 0, ForceMode.Impulse);
                Destroy(hit.transform.gameObject, 3f);
            }

            if (hit.collider.tag == "riba_konec" ||
                hit.collider.tag == "riba_zubi")
                {
                    hit.transform.GetComponent<Rigidbody>().AddTorque(30, 0, 0, ForceMode.Impulse);
                    hit.transform.GetComponent<riba1>().Smert();
            }

        }
    }


    /// <summary>
    /// Dispatches on the other collider's tag, and only the first matching tag acts. Stomp branches
    /// bounce the player with the same 9.5 impulse a jump uses.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (other.tag == "coin")
        {
            Destroy(other.gameObject);
            audioSo.PlayOneShot(monetkaPik);
            coins++;

            coins1.text = coins.ToString();
            coins2.text = coins.ToString();
        }
        else if (other.tag == "zvezda") {
            zvezdochki = Mathf.Clamp(zvezdochki + 1, 0, 3);
            SmenaCvetaZvezdi();
            Destroy(other.gameObject);
            audioSo.PlayOneShot(zvezdaPik);
        }
        else if (other.tag == "burger") {
            // Adding one to a count of 1..3 gives 2 or 3, which are the only cases redrawn here.
            ostalosHP = Mathf.Clamp(ostalosHP + 1, 0, 3);
            if (ostalosHP == 2) {
                jizn1.SetActive(true);
                jizn2.SetActive(true);
                jizn3.SetActive(false);
            } else if (ostalosHP > 2) {
                jizn1.SetActive(true);
                jizn2.SetActive(true);
                jizn3.SetActive(true);
            }
            Destroy(other.gameObject);
            audioSo.PlayOneShot(burgerPik);
        }
        else if (other.tag == "ul_pancer")
        {
            // Retagging the shell means the next touch on it takes the ul_vdome branch and removes
            // it.
            other.transform.tag = "ul_vdome";
            other.transform.parent.parent.GetComponent<ulitka>().Smert();
            controller.AddForce(Vector3.up * 9.5f, ForceMode.Impulse);
            audioSo.PlayOneShot(naVragaHit);
        }
        else if (other.tag == "ul_shipi")
        {
            MinusJizn(-1, true);
        }
        else if (other.tag == "ul_vdome")
        {
            // After untagging, any later trigger check in this frame sees the object as Untagged.
            // Destroy is deferred to the end of the frame, so the parent lookups that follow still
            // work.
            other.transform.tag = "Untagged";
            Destroy(other.transform.gameObject);
            other.transform.parent.parent.GetComponent<Rigidbody>().AddTorque(60, 0, 0, ForceMode.Impulse);
            Destroy(other.transform.parent.parent.gameObject, 2f);
            audioSo.PlayOneShot(naVragaHit);
        }
        else if (other.tag == "riba_konec")
        {
            other.transform.parent.parent.GetComponent<Rigidbody>().AddTorque(30, 0, 0, ForceMode.Impulse);
            other.transform.parent.parent.GetComponent<riba1>().Smert();
            controller.AddForce(Vector3.up * 9.5f, ForceMode.Impulse);
            audioSo.PlayOneShot(naVragaHit);
        }
        else if (other.tag == "riba_zubi") {
            MinusJizn(-1, true);
        }
        else if (other.tag == "checkpoint") {
            // Each checkpoint collider is disabled after it fires, so it acts only once.
            if (other.name == "finish")
            {
                finCoin1.text = GoGoBob.coins.ToString();
                finCoin2.text = GoGoBob.coins.ToString();
                menuViigral.SetActive(true);
                menuInterfeis.SetActive(false);
                audioSo.PlayOneShot(finishZvuk);
                other.transform.GetComponent<BoxCollider>().enabled = false;
            }
            else if (other.name == "vkl_obj")
            {
                other.transform.GetChild(0).gameObject.SetActive(true);
                other.transform.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                // Any other checkpoint must be named with an integer, because int.Parse throws on
                // anything else. The parsed number is passed to save_optimisations on the
                // checkpoint's parent.
                other.transform.parent.GetComponent<save_optimisations>().Optimisacia(int.Parse(other.name));
                other.transform.GetComponent<BoxCollider>().enabled = false;
            }
        }
        else if (other.tag == "medusa_shipi") {
            MinusJizn(-1, true);
        }
        else if (other.tag == "medusa") {
            // The medusa component and body sit four parents above this collider. Turning off
            // kinematic mode and turning on gravity lets the body fall.
            other.transform.parent.parent.parent.parent.GetComponent<medusa>().Smert();
            controller.AddForce(Vector3.up * 9.5f, ForceMode.Impulse);
            audioSo.PlayOneShot(naVragaHit);
            other.transform.parent.parent.parent.parent.GetComponent<Rigidbody>().isKinematic = false;
            other.transform.parent.parent.parent.parent.GetComponent<Rigidbody>().useGravity = true;
        }
        else if (other.tag == "plastina_parent")
        {
            // Parenting to the platform makes the player move with it. OnTriggerExit undoes this
            // for every platform except collkit, which holds until a stopkit trigger clears it.
            if (other.name == "stopkit")
            {
                transform.parent = null;
            }
            else if (other.name == "collkit")
            {
                kit = other.transform;
                transform.parent = kit;
            }
            else
            {
                transform.parent = other.transform;
                // Except under koleso, a plastina_pravo_levo1 on the platform's parent is flagged
                // with mojno once the player lands.
                if(other.name != "koleso")
                if(other.transform.parent.GetComponent<plastina_pravo_levo1>() != null)
                other.transform.parent.GetComponent<plastina_pravo_levo1>().mojno = true;
            }
        }
        else if (other.tag == "start_pili") {
            // The trigger's name is handed to circularka3 as nomspawna before the component is
            // enabled.
            GameObject.Find("cirkularkaFull").GetComponent<circularka3>().nomspawna = other.name;
            GameObject.Find("cirkularkaFull").GetComponent<circularka3>().enabled = true;            
        }
        //дополнительные уровни
        else if (other.tag == "osminog")
        {
            // The boss component sits eight parents above the hit collider, so this lookup depends
            // on that exact hierarchy.
            other.transform.parent.parent.parent.parent.parent.parent.parent.parent.GetComponent<Boss_Osminog>().MinusJizn();
            controller.AddForce(Vector3.up * 9.5f, ForceMode.Impulse);
            audioSo.PlayOneShot(naVragaHit);
        }
        else if (other.tag == "ribaSTrubi")
        {
            MinusJizn(-1, true);
        }
        else if (other.tag == "gusenica")
        {
            // The collider is disabled first so the stomp cannot repeat. Then animation and script
            // stop, physics makes the body fall, and it is removed after 4 seconds.
            other.GetComponent<BoxCollider>().enabled = false;
            other.transform.parent.parent.parent.GetComponent<Animator>().enabled = false;
            other.transform.parent.parent.parent.GetComponent<gusenica_scr>().enabled = false;
            other.transform.parent.parent.parent.GetComponent<Rigidbody>().isKinematic = false;
            other.transform.parent.parent.parent.GetComponent<Rigidbody>().useGravity = true;
            Destroy(other.transform.parent.parent.parent.gameObject, 4f);
            controller.AddForce(Vector3.up * 9.5f, ForceMode.Impulse);
            audioSo.PlayOneShot(naVragaHit);
        }
        else if (other.tag == "kamen_razlom")
        {
            audioSo.PlayOneShot(kamenHit);
            // Unlike the overhead probe, this block reacts to any touch and gives no bounce.
            other.transform.parent.GetComponent<kamenuka_razlom>().enabled = true;
        }
        else if (other.tag == "boss_zvezda")
        {
            other.transform.parent.parent.parent.GetComponent<boss_zvezda>().MinusJizn();
            controller.AddForce(Vector3.up * 9.5f, ForceMode.Impulse);
            audioSo.PlayOneShot(naVragaHit);
        }
    }

    /// <summary>
    /// Leaving a platform unparents the player, except from collkit.
    /// </summary>
    void OnTriggerExit(Collider other) {
        if (other.tag == "plastina_parent" && other.name != "collkit")
        {
            transform.parent = null;
        }
    }

    /// <summary>
    /// plusHP selects the path: -1 costs a life, while 0 only replays the reverse explosion when
    /// vzorvalsaLi is set and 1 or 2 lives remain. The hearts are redrawn afterwards in every case.
    /// </summary>
    void MinusJizn(int plusHP, bool vzvriv) {


        switch (plusHP)
        {
            case 1:
                ostalosHP = Mathf.Clamp(ostalosHP++, 0, 3);
                break;
            case -1:
                // A loss that leaves 0 or less ends the game with the lose menu, and one that
                // leaves 1 or 2 enables perezapuskUrovna on the camera. For example, at 3 a spike
                // hit leaves 2, shows the explosion, enables the restart and destroys this object.
                ostalosHP--;
                if (ostalosHP < 1) {
                    if(vzvriv) {
                        // Detaching vzriv keeps the explosion from being destroyed along with this
                        // object.
                        vzriv.parent = null;
                        vzriv.gameObject.SetActive(true);
                        audioSo.PlayOneShot(vzrivHit);

                        vzorvalsaLi = true;

                        if(Random.Range(0, 2) == 1) {
                            Reclama();                        
                        }
                    }

                    // Destroy takes effect at the end of the frame, so the menu switch and the
                    // heart update below still run.
                    Destroy(gameObject);
                    enabled = false;
                    menuProigral.SetActive(true);
                    menuInterfeis.SetActive(false);
                }
                else if (ostalosHP == 1) {
                    if(vzvriv) {
                        vzriv.parent = null;
                        vzriv.gameObject.SetActive(true);
                        audioSo.PlayOneShot(vzrivHit);

                        vzorvalsaLi = true;

                        if(Random.Range(0, 2) == 1) {
                            Reclama();
                        }
                    }

                    GameObject.Find("Main Camera").transform.GetComponent<perezapuskUrovna>().enabled = true;
                    GameObject.Find("interface").transform.GetChild(4).gameObject.SetActive(false);
                    Destroy(this.gameObject);
                    enabled = false;
                }
                else if (ostalosHP == 2)
                {
                    if(vzvriv) {
                        vzriv.parent = null;
                        vzriv.gameObject.SetActive(true);
                        audioSo.PlayOneShot(vzrivHit);

                        vzorvalsaLi = true;

                        if(Random.Range(0, 2) == 1) {
                            Reclama();
                        }
                    }

                    GameObject.Find("Main Camera").transform.GetComponent<perezapuskUrovna>().enabled = true;
                    GameObject.Find("interface").transform.GetChild(4).gameObject.SetActive(false);
                    Destroy(this.gameObject);
                    enabled = false;
                }
                break;
            default :
                if(ostalosHP == 1 && vzorvalsaLi) {
                    vzriv2.gameObject.SetActive(true);
                    audioSo.PlayOneShot(vzrivRiverse);
                } else if(ostalosHP == 2 && vzorvalsaLi) {
                    vzriv2.gameObject.SetActive(true);
                    audioSo.PlayOneShot(vzrivRiverse);
                }
                    
                break;
        }

        //обновление сердечек
        if (ostalosHP < 1) {
            // One heart icon is shown per remaining life, and all are hidden at zero.
            jizn1.SetActive(false);
            jizn2.SetActive(false);
            jizn3.SetActive(false);
        } else if (ostalosHP == 1) {
            jizn1.SetActive(true);
            jizn2.SetActive(false);
            jizn3.SetActive(false);
        } else if (ostalosHP == 2) {
            jizn1.SetActive(true);
            jizn2.SetActive(true);
            jizn3.SetActive(false);
        } else if (ostalosHP > 2) {
            jizn1.SetActive(true);
            jizn2.SetActive(true);
            jizn3.SetActive(true);
        }
    }

    /// <summary>
    /// Calls Reklamiruiu on the Menuha component of the interface object's parent.
    /// </summary>
    void Reclama() {
        menuInterfeis.transform.parent.GetComponent<Menuha>().Reklamiruiu();
    }
}
