using UnityEngine;

/// <summary>
/// Platform that starts once mojno is set (the player lands on it), then moves back and forth
/// along x within razbros of where it started.
/// </summary>
public class plastina_pravo_levo1 : MonoBehaviour {

	public bool mojno;
	public float speed = 1f;
	public float razbros = 2f;
	bool vpravo = true;
	float nachalo;

	void Start () {
		nachalo = transform.localPosition.x;
	}

	void Update () {
		if (mojno) {
			if (transform.localPosition.x > nachalo + razbros) {
				vpravo = false;
			} else if (transform.localPosition.x < nachalo - razbros) {
				vpravo = true;
			}
			float shag = vpravo ? speed * Time.deltaTime : -speed * Time.deltaTime;
			transform.localPosition += new Vector3(shag, 0, 0);
		}
	}
}
