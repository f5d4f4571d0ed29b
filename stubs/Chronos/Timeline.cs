// Stand-in for Chronos (Chronos.Timeline): an object's own time, the engine's delta times
// multiplied by the scale of the live GlobalClock whose key is globalClockKey (1 when there is none).
using UnityEngine;

namespace Chronos
{
    public class Timeline : MonoBehaviour
    {
        public string globalClockKey = "";
        GlobalClock clock;

        public float timeScale
        {
            get
            {
                if (clock == null || clock.key != globalClockKey)
                {
                    clock = null;
                    foreach (var c in FindObjectsOfType<GlobalClock>())
                        if (c.key == globalClockKey) { clock = c; break; }
                }
                return clock == null ? 1f : clock.timeScale;
            }
        }

        public float deltaTime => Time.deltaTime * timeScale;
        public float fixedDeltaTime => Time.fixedDeltaTime * timeScale;
    }
}
