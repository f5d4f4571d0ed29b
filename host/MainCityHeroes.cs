// Scene 0's hero change, the cat and the rewarded-ad panels.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void MainCityHeroes(GameObject canvas, Ctrl_View_Show views) { }
    }
}
