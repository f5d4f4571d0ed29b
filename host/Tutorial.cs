// Scene 2, the tutorial.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildTutorial() => Camera();
    }
}
