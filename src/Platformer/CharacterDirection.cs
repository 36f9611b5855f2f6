/*
 * Facing direction of a character, Right being the default zero value.
 */
using UnityEngine;

namespace Platformer
{
    public enum CharacterDirection
    {
        Right,
        Left
    }
}
