using UnityEngine;

/// <summary>
/// Cracked stone, enabled when touched: it crumbles as kamenuka breaks, and the stone with its
/// kamen_razlom trigger is removed, so a wheel braking in that trigger rolls on.
/// </summary>
public class kamenuka_razlom : kamenuka {
}
