// Scene 1's combat: the hero's weapons, the enemies, hazards, time effects.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void RunCombat(GameObject canvas) { }
    }
}
