/*
 * After doNachala seconds, moves its first child back and forth along local z at speed. The
 * direction reverses once the child passes razbros or -razbros, and ojidanie keeps 0.5 seconds
 * between reversals so one overshoot is not counted twice.
 */
using UnityEngine;

public class circularka2 : MonoBehaviour {

    public float doNachala;
	public float speed = 1f;
    public float razbros = 2f;
    private bool verh = true;
	private float ojidanie = 0.5f;
    private Transform plastina;

	void Start () 
	{
		plastina = transform.GetChild (0);
	}
	

	void Update () 
	{
        if (doNachala < 0)
        {
            ojidanie -= Time.deltaTime;
            if (plastina.localPosition.z > razbros && ojidanie < 0)
            {
                ojidanie = 0.5f;
                verh = false;
            }
            else if (plastina.localPosition.z < -razbros && ojidanie < 0)
            {
                ojidanie = 0.5f;
                verh = true;
            }

            if (verh)
            {
                plastina.Translate(0, 0, speed * Time.deltaTime);
            }
            else
            {
                plastina.Translate(0, 0, -speed * Time.deltaTime);

            }
        }
        else
        {
            doNachala -= Time.deltaTime;
        }
	}

}
