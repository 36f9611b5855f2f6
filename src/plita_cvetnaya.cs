using UnityEngine;

/// <summary>
/// Coloured tiles, children tagged "red" and "blue". Once every tile of a colour has been rolled
/// over, all tiles of that colour are removed.
/// </summary>
public class plita_cvetnaya : MonoBehaviour
{
    public int red;
    public int blue;
    public Transform najato;

    public void DestroyColor(bool sinii)
    {
        string cvet = sinii ? "blue" : "red";
        int vsego = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).tag==cvet) vsego++;
        }
        if ((sinii ? blue : red) < vsego) return;
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).tag==cvet) Destroy(transform.GetChild(i).gameObject);
        }
    }
}
