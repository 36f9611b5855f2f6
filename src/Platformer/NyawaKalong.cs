using UnityEngine;

namespace Platformer
{
    public class NyawaKalong : MonoBehaviour
    {
        private int nyawa;

        private void OnTriggerEnter(Collider other){
            // Counts every entering collider, player or not, starting from zero.
            nyawa = nyawa-1;
            if (other.CompareTag("Player")){
                Debug.Log("Nyawa " + nyawa);
                // onHit goes to this zone's own components, not the player's.
                this.SendMessage("onHit",SendMessageOptions.DontRequireReceiver);            
            }
        }
        // Start is called once before the first execution of Update after the MonoBehaviour is created
        void Start()
        {
            
        }

        // Update is called once per frame
        void Update()
        {
        
        }
    
    }


}
