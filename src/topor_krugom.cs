/*
 * Spins its object about local z at speerdot degrees per second, 90 by default.
 */
using UnityEngine;

public class topor_krugom : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(0, 0, speerdot*Time.deltaTime);
    }
    public float speerdot=90f;
}
