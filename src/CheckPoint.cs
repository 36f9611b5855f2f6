using UnityEngine;

public class CheckPoint : MonoBehaviour
{
}
