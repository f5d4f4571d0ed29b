// Scene 1's boss floors: the Fallen Knight and TYXC.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void RunBosses(GameObject canvas) { }
    }
}
