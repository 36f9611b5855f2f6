/*
 * Callback for objects told when a player respawns at a given checkpoint.
 */
using UnityEngine;

public interface IPlayerRespawnListener {

    void OnPlayerRespawnInThisCheckPoint(CheckPoint checkpoint, Player player);
}
