/*
 * Finishes the game when a Player-tagged collider enters this trigger, through
 * GameManager.Instance.
 */
using UnityEngine;

public class GameFinishFlag : MonoBehaviour
{
    private void OnTriggerEnter(Collider other){

        if(other.CompareTag("Player")){
            Debug.Log("Level Complet");
            GameManager.Instance.GameFinish();
        }
    }
}
