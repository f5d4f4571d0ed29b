// Scene 1 (a run), 2 (the tutorial), 3 (the timed cellar mode) and 4 (the dungeon).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The main city's panels that start a run (Start_Panel, the load prompt).</summary>
        static void MainCityRunPanels(GameObject canvas) { }

        static void BuildRun() => Camera();
        static void BuildTutorial() => Camera();
        static void BuildCellar() => Camera();
        static void BuildDungeon() => Camera();
    }
}
