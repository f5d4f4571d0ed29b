// Scene 3, the timed cellar mode (Model_Type1).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildCellar() => Camera();
    }
}
