/*
 * Asks every object entering this trigger, whatever its tag, to run Die.
 */
using UnityEngine;

namespace Platformer
{
    public class DeathTrigger : MonoBehaviour
    {


        private void OnTriggerEnter(Collider other){
            Debug.Log("Kena");
            // DontRequireReceiver means objects without a Die method are skipped without an error.
            other.SendMessage("Die",SendMessageOptions.DontRequireReceiver);            
        }
    
    }
}
