/*
 * Implemented by objects that take a damage amount, a 2D force and the GameObject that dealt it.
 */
using UnityEngine;

public interface ICanTakeDamage {

    void TakeDamage(float damage, Vector2 force, GameObject instigator);
}
