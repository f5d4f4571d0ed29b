// Scene 0's card screens: collection, starting hand, locks, card-pack shop, devil shop.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void MainCityCards(GameObject canvas, Ctrl_View_Show views) { }
    }
}
