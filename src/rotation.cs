/*
 * Tilts its own transform from keyboard axes or the accelerometer, but only while iRotate is set.
 * Tilting turns on by itself about two seconds after updates begin, and Razreshenie can switch it,
 * which the red spawner does with true. spawnObj is set active on every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class rotation : MonoBehaviour
{
    private float accelx;
    private float accely;
    private Transform panel;
    private int rotscale=20;

    float ojidanie2sec=2f;
    bool iRotate;

    public bool PC_Control;
    public GameObject spawnObj;

    void Start()
    {
    }

    void Update()
    {
        // After about two seconds ojidanie2sec goes negative and tilting switches on by itself,
        // in that frame only, so a later Razreshenie(false) holds.
        ojidanie2sec -= Time.deltaTime;


        spawnObj.SetActive(true);

        // The second condition holds only in the frame where the countdown crosses zero; e.g. 0.01
        // left minus a 0.02 frame gives -0.01, and -0.01 + 0.02 is at least 0.
        if (ojidanie2sec<0 && ojidanie2sec+Time.deltaTime>=0) iRotate=true;


        if (iRotate)
        {
            panel = transform;

            if (PC_Control)
            {
                PcControl();
            }
            else { MobileControl(); }
        }
    }

    void MobileControl()
    {

        accelx = Mathf.Clamp(Mathf.Lerp(accelx, Input.acceleration.x, 10f * Time.deltaTime), -0.3f, 0.3f);
        accely = Mathf.Clamp(Mathf.Lerp(accely, Input.acceleration.y, 10f * Time.deltaTime), -0.3f, 0.3f);

        // Clamped to ±0.3 and multiplied by rotscale 20, the x and z angles stay within ±6
        // degrees, while y is kept as it is.
        panel.eulerAngles = new Vector3(accelx * rotscale, panel.eulerAngles.y, accely * rotscale);

    }
    void PcControl()
    {

        accelx = Mathf.Lerp(accelx, Input.GetAxis("Vertical") * 0.3f, 3f * Time.deltaTime);
        accely = Mathf.Lerp(accely, Input.GetAxis("Horizontal") * 0.3f, 3f * Time.deltaTime);

        // Mathf.Lerp clamps its factor, so each value stays between its old value and the ±0.3
        // target, which also caps the angles at ±6 degrees.
        panel.eulerAngles = new Vector3(accely * rotscale, panel.eulerAngles.y, accelx * rotscale);
    }


    public void Razreshenie(bool razresayu)
    {
        iRotate=razresayu;
    }
}
