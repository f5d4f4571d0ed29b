// Stand-in for Chronos (Chronos.GlobalClock): a named clock component whose time scale the
// Timelines that name it (globalClockKey) multiply into the engine's delta time.
using UnityEngine;

namespace Chronos
{
    public class GlobalClock : MonoBehaviour
    {
        /// <summary>The name Timelines use to find this clock.</summary>
        public string key = "";
        public float localTimeScale = 1f;
        public float timeScale => localTimeScale;
    }
}
