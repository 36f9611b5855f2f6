/*
 * Two AI behaviour modes, Patrol being the default zero value.
 */
using UnityEngine;

namespace Platformer
{
    public enum AIState
    {
        Patrol,
        Attack,
    }
}
