/*
 * Reacts to trigger contact with objects tagged "plita": entering plays the stonedown clip once at
 * pitch 0.9, every physics step of overlap calls Najatie(true) on their plita_scr, and leaving
 * calls Najatie(false).
 */
using UnityEngine;

public class SharDlyaPlit : MonoBehaviour
{
    public AudioClip stonedown;
    public AudioSource AudioSo;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag=="plita")
        {
            AudioSo.pitch=0.9f;
            AudioSo.PlayOneShot(stonedown, 0.8f);
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.tag=="plita")
        {
            other.GetComponent<plita_scr>().Najatie(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag=="plita")
        {
            other.GetComponent<plita_scr>().Najatie(false);
        }
    }
}
