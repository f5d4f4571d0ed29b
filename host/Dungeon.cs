// Scene 4, the dungeon and the devil road.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildDungeon() => Camera();
    }
}
