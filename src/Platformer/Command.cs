/*
 * Serializable data types that describe scripted commands and conditions: a CommandDesc bundles
 * every parameter a command can carry, and a ConditionDesc holds one test against a target,
 * including a Not flag. The enums list the condition kinds, cycle states and ways of choosing a
 * target, and InventoryItem pairs an item name with a count for both descriptors.
 */
using System;
using UnityEngine;

namespace Platformer
{
    /// <summary>
    /// [Serializable] lets Unity save these fields with the owning component and edit them in the
    /// Inspector.
    /// </summary>
    [Serializable]
    public struct CommandDesc
    {
        public Command Command;
        public TargetDesc Object;
        public TargetDesc Target;
        public AudioClip Clip;
        public string Name;
        public float Float;
        public int IntegerOrLayer;
        public bool Bool;
        public Vector3 Vector;
        public CycleTarget CycleTarget;
        public float ZoomTarget;
        public float ZoomSpeed;
        public bool ZoomParametersInitialized;
        public InventoryItem Item;
        public float Duration;
    }

    public enum Command
    {
    }

    [Serializable]
    public struct TargetDesc
    {
    }

    public enum Condition
    {
        IsEnabled,
        IsDisabled,
        IsObject,
        HasTag,
        HasInventory,
        IsInCycleState,
    }

    [Serializable]
    public struct ConditionDesc
    {
        public Condition Condition;
        public TargetDesc Target;
        public string Tag;
        public InventoryItem Item;
        public CycleTarget CycleState;
        public bool Not;
    }

    public enum CycleTarget
    {
        Loop,
        Home,
        Out
    }

    /// <summary>
    /// These share their first four names and values (0 to 3) with Target, which adds Find, Other
    /// and None after them.
    /// </summary>
    public enum FindTarget
    {
        Specific,
        Self,
        Actor,
        Tag,
    }

    /// <summary>
    /// Serializable so Unity stores it inline in the Inspector, where the tooltips below appear.
    /// </summary>
    [Serializable]
    public struct InventoryItem
    {
        [Tooltip("Name of the inventory item.")]
        public string Name;
        [Tooltip("Amount of the item.")]
        public int Count;
    }

    public enum Target
    {
        Specific,
        Self,
        Actor,
        Tag,
        Find,
        Other,
        None
    }
}
