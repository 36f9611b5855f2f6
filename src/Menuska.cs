using UnityEngine;

/// <summary>
/// Finish menu of the level carriage (beside SmenaUrovna on the same object).
/// </summary>
public class Menuska : MonoBehaviour
{
    public GameObject finishMenu;

    public void OpenFinishMenu(bool otkrit)
    {
        finishMenu.SetActive(otkrit);
    }

    /// <summary>
    /// Unlocks the next level: "LastOpend" is one above the level index, as SmenaUrovna reads it,
    /// and never goes past the number of levels.
    /// </summary>
    public void SaveFinish()
    {
        SmenaUrovna smena = GetComponent<SmenaUrovna>();
        int sleduyuschiy = Mathf.Clamp(smena.nomLevela + 2, 1, smena.prefabiUrovney.Length);
        if (PlayerPrefs.GetInt("LastOpend") < sleduyuschiy)
        {
            PlayerPrefs.SetInt("LastOpend", sleduyuschiy);
            PlayerPrefs.Save();
        }
    }
}
