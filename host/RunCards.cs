// Scene 1's hand of cards and what playing them needs.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void RunCards(GameObject canvas) { }
    }
}
