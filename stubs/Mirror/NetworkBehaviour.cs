// Stand-in for Mirror (Mirror.NetworkBehaviour and its [Command] / [ClientRpc] / [SyncVar(hook)] attributes),
// in process host mode: the server's object and the client's are the same object, so a [Command] is a
// plain call that runs on the server's object, and a [ClientRpc] one that runs on the (host) client's. Mirror's weaver rewrites [SyncVar] setters; here
// each frame compares the [SyncVar] fields with the values last seen and calls the hook (old, new)
// by name when one changed, as a client does when the new value arrives.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Mirror
{
    public class NetworkBehaviour : MonoBehaviour
    {
        public bool isLocalPlayer { get; internal set; }
        public virtual void OnStartLocalPlayer() { }

        [NonSerialized] object[] seen;
        protected NetworkBehaviour() => EngineLoop.OnFrame += Sync;

        void Sync()
        {
            if (destroyed) { EngineLoop.OnFrame -= Sync; return; }
            if (!gameObject.Live) return;
            var fields = GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(f => f.IsDefined(typeof(SyncVarAttribute))).ToArray();
            var before = seen;
            seen = fields.Select(f => f.GetValue(this)).ToArray();
            if (before == null) return;
            for (int i = 0; i < fields.Length; i++)
            {
                string hook = fields[i].GetCustomAttribute<SyncVarAttribute>().hook;
                var m = hook == null || Equals(before[i], seen[i]) ? null : EngineLoop.FindMethod(GetType(), hook, 2);
                if (m != null) EngineLoop.Call(this, m, new[] { before[i], seen[i] });
            }
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class CommandAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class ClientRpcAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SyncVarAttribute : Attribute
    {
        /// <summary>Name of the method called with (old, new) when the value changes.</summary>
        public string hook;
    }
}
