// Stand-in for the A* Pathfinding Project (Pathfinding.AIDestinationSetter): names the target the
// AILerp on the same object moves toward.
using UnityEngine;

namespace Pathfinding
{
    public class AIDestinationSetter : MonoBehaviour
    {
        public Transform target;
    }
}
