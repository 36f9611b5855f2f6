using UnityEngine;

/// <summary>
/// Finishes the game: shows the game finish menu (the object that carries Menu_Gamefinish).
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance { get; private set; }
    public GameObject menuGameFinish;

    void Awake()
    {
        Instance = this;
    }

    public void GameFinish()
    {
        menuGameFinish.SetActive(true);
    }
}
