// Scene 1's end of a run, revive, pause, save and resume.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void RunEnd(GameObject canvas) { }
    }
}
