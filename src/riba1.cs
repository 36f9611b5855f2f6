using UnityEngine;

/// <summary>
/// Fish. On death its rigidbody constraints are freed so gravity takes it, and it is removed 2
/// seconds later.
/// </summary>
public class riba1 : MonoBehaviour {

    public void Smert()
    {
        Rigidbody rigid = transform.GetComponent<Rigidbody>();
        rigid.constraints = RigidbodyConstraints.None;
        rigid.useGravity = true;
        this.enabled = false;
        Destroy(gameObject, 2f);
    }
}
