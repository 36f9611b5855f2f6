using UnityEngine;

/// <summary>
/// Falling cube: released to fall when the ball rolls onto it, and removed 3 seconds later.
/// </summary>
public class Padauschiy_kub : MonoBehaviour
{
    public void Upast()
    {
        Rigidbody rigid = GetComponent<Rigidbody>();
        rigid.isKinematic = false;
        rigid.useGravity = true;
        Destroy(gameObject, 3f);
    }
}
