using UnityEngine;

/// <summary>
/// Outcome of a ball level: Proideno counts down the level's "fin" goals and at the last one shows
/// the win menu; YouFail shows the lose menu.
/// </summary>
public class bonusLVLosn : MonoBehaviour
{
    public Transform level;
    public GameObject menuViigrash;
    public GameObject menuProigrish;
    public GameObject menuInterfeisa;
    private int finali;

    void Start()
    {
        for (int i = 0; i < level.childCount; i++)
        {
            if (level.GetChild(i).name=="fin")
            {
                finali++;
            }
        }
    }
    public void Proideno()
    {
        finali--;
        if (finali==0)
        {
            menuViigrash.SetActive(true);
            menuInterfeisa.SetActive(false);
        }
    }
    public void YouFail()
    {
        menuProigrish.SetActive(true);
        menuInterfeisa.SetActive(false);
    }
}
