using UnityEngine;

/// <summary>
/// Outcome of a ball level, on "iScripts" beside the script that holds the level: Proideno hands a
/// finished ball on to that script's own count (SmenaUrovna on the level carriage, TestiruemUrovni
/// in the test scene); YouFail shows the lose menu.
/// </summary>
public class bonusLVLosn : MonoBehaviour
{
    public GameObject menuProigrish;
    public GameObject menuInterfeisa;

    public void Proideno()
    {
        SmenaUrovna smena = GetComponent<SmenaUrovna>();
        if (smena != null)
        {
            smena.Proideno();
        }else
        {
            GetComponent<TestiruemUrovni>().Proideno();
        }
    }
    public void YouFail()
    {
        menuProigrish.SetActive(true);
        menuInterfeisa.SetActive(false);
    }
}
