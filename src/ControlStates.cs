using UnityEngine;

/// <summary>
/// The level's clock: counts scaled seconds; setting timeLevel to 0 restarts it.
/// </summary>
public class ControlStates : MonoBehaviour
{
    public float timeLevel;

    void Update()
    {
        timeLevel += Time.deltaTime;
    }
}
