using UnityEngine;

/// <summary>
/// Pressure plate: while pressed, the gate it holds is hidden.
/// </summary>
public class plita_scr : MonoBehaviour
{
    public GameObject vorota;

    public void Najatie(bool najata)
    {
        vorota.SetActive(!najata);
    }
}
