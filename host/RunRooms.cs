// Scene 1's shop room, room buffs, war rooms, pickups and NPCs.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void RunRooms(GameObject canvas) { }
    }
}
