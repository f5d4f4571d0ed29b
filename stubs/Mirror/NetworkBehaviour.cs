// Stand-in for Mirror (Mirror.NetworkBehaviour and its [Command] / [SyncVar(hook)] attributes).
// Compile-level only for now: nothing is networked, so no object is the local player, commands are
// plain method calls and sync var hooks are not called.
using System;
using UnityEngine;

namespace Mirror
{
    public class NetworkBehaviour : MonoBehaviour
    {
        public bool isLocalPlayer { get; internal set; }
        public virtual void OnStartLocalPlayer() { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class CommandAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SyncVarAttribute : Attribute
    {
        /// <summary>Name of the method called with (old, new) when the value changes.</summary>
        public string hook;
    }
}
