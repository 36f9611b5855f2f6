/*
 * nomerPoint is static, so the index set by Optimisacia survives a scene reload, and Start spawns
 * bob at that checkpoint on the next load.
 */
using UnityEngine;

/// <summary>
/// Places the player at the current checkpoint and keeps only the current and neighbouring
/// checkpoint sections active.
/// </summary>
public class save_optimisations : MonoBehaviour
{
    public Transform[] checkpointi;
    public static int nomerPoint;
    public Transform bob;
    void Start()
    {
        // The x position comes from the checkpoint, the y from its child 1, and z is fixed at 1.2.
        Instantiate(bob, 
            new Vector3(checkpointi[nomerPoint].position.x, checkpointi[nomerPoint].GetChild(1).position.y, 1.2f), 
            Quaternion.Euler(0f, 90f, 0f));

        if (nomerPoint!=0)
        {
            // Turning the previous checkpoint's collider from a trigger into a solid collider
            // blocks the way back when play resumes past checkpoint 0.
            checkpointi[nomerPoint-1].GetComponent<BoxCollider>().isTrigger=false;
        }
    }
    public void Optimisacia(int nomer4ekpointa)
    {
        nomerPoint=nomer4ekpointa;

        // Needs at least two checkpoints. Index 0 turns on its own section and the next one, and
        // the last index turns off the section before it. A middle index, e.g. 2 of 5, turns off
        // section 1 and turns on sections 2 and 3.
        if (nomerPoint==0)
        {
            checkpointi[nomerPoint].GetChild(0).gameObject.SetActive(true);
            checkpointi[nomerPoint+1].GetChild(0).gameObject.SetActive(true);
        }else if (nomerPoint<checkpointi.Length-1)
        {
            checkpointi[nomerPoint-1].GetChild(0).gameObject.SetActive(false);
            checkpointi[nomerPoint].GetChild(0).gameObject.SetActive(true);
            checkpointi[nomerPoint+1].GetChild(0).gameObject.SetActive(true);
        }else
        {
            checkpointi[nomerPoint-1].GetChild(0).gameObject.SetActive(false);
            checkpointi[nomerPoint].GetChild(0).gameObject.SetActive(true);
        }
    }
}
