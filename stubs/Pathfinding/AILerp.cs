// Stand-in for the A* Pathfinding Project (Pathfinding.AILerp, with the game's added `timede`):
// no path search; while enabled it moves its object each Update straight toward the target of the
// enabled AIDestinationSetter on the same object, by speed * timede (the caller's time step),
// keeping its own z.
using UnityEngine;

namespace Pathfinding
{
    public class AILerp : MonoBehaviour
    {
        public float speed = 3f;
        /// <summary>The time step of this frame, set by the game (its Chronos timeline's deltaTime).</summary>
        public float timede;

        void Update()
        {
            var setter = GetComponent<AIDestinationSetter>();
            if (setter == null || !setter.enabled || setter.target == null) return;
            Vector3 pos = transform.position, to = setter.target.position;
            float dx = to.x - pos.x, dy = to.y - pos.y;
            float dist = (float)System.Math.Sqrt(dx * dx + dy * dy), step = speed * timede;
            if (dist <= 0f || step <= 0f) return;
            float k = step >= dist ? 1f : step / dist;
            transform.position = new Vector3(pos.x + dx * k, pos.y + dy * k, pos.z);
        }
    }
}
