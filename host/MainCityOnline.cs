// Scene 0's online panels: leaderboards, notices, redeem codes, chat.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void MainCityOnline(GameObject canvas, Ctrl_View_Show views) { }
    }
}
