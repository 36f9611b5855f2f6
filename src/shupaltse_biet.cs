/*
 * Udar plays a hit sound on the Main Camera's AudioSource, plays the pil particles, and drops one
 * of the first four kamni at a random spot with a random spin.
 */
using UnityEngine;

public class shupaltse_biet : MonoBehaviour
{
    public ParticleSystem pil;
    public Transform[] kamni;
    AudioSource aud;
    public AudioClip udarr;
    void Start()
    {
        aud=GameObject.Find("Main Camera").transform.GetComponent<AudioSource>();
    }
    public void Udar()
    {
        aud.PlayOneShot(udarr, 0.6f);
        pil.Play();
        // FloorToInt of a value in 0..3.99 gives 0 to 3, so kamni needs at least four entries.
        Transform kamen = Instantiate(kamni[Mathf.FloorToInt(Random.Range(0f,3.99f))],
            new Vector3(Random.Range(89.7f,98.5f), Random.Range(6,15), 1.2f), Quaternion.identity);
        kamen.GetComponent<Rigidbody>().AddTorque(new Vector3(Random.Range(-60,60),Random.Range(-60,60),Random.Range(-60,60)));
    }
}
