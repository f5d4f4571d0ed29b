// Scene 2, the tutorial.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// A run (scene 1's builder) in teaching mode: the hand's Is_Teatching, Teaching_Take's dialogue with
        /// its pointers and blocker, the card details it closes, the teacher (type 0, Teach) and the goblin for
        /// the card (type 1), a run's enemy each with its own enemydata row (12, 13), both hidden until the
        /// dialogue shows them, and the end panel's skip button.
        /// </summary>
        static void BuildTutorial()
        {
            BuildRun();
            var canvas = GameObject.Find("Canvas");
            UnityEngine.Object.FindObjectOfType<Card_Manger>().Is_Teatching = true;
            var take = Obj("Teaching_Take", canvas).AddComponent<Teaching_Take>();
            take.doTake = Label("doTake", Obj("TakePanel", canvas));
            GameObject Hidden(string name) { var go = Obj(name, canvas); go.SetActive(false); return go; }
            take.Zhizhen = Hidden("Zhizhen");
            take.DontDo = Hidden("DontDo");
            take.ZHizhen2 = Hidden("ZHizhen2");
            take.zz3 = Hidden("zz3");
            take.zz4 = Hidden("zz4");
            take.xiangqing = UnityEngine.Object.FindObjectOfType<Card_Mess>().gameObject;
            GameObject Enemy(string name, int type, float x)
            {
                var go = UnityEngine.Object.Instantiate(UnityEngine.Object.FindObjectOfType<Ctrl_Creat>().Emenys[0], new Vector3(x, 0, 0), Quaternion.identity);
                go.name = name;
                var enemy = go.GetComponent<Normal_Enemy>();
                enemy.Is_Main_Ctiy = true;
                enemy.type = type;
                enemy.EnemyType = 12 + type;
                go.SetActive(false);
                return go;
            }
            // The teaching enemies stand in the hero's room, a doorless one, which each kill's room check opens (EnemyCtrl.EnemyDie).
            UnityEngine.Object.FindObjectOfType<MapCreat_Ctrl>().PlayerNowMap = Obj("Teaching_Room", null, typeof(Room));
            take.gebulin = Enemy("gebulin", 0, 4);
            take.gebulin.AddComponent<Teach>();
            take.Gebulin2l = Enemy("Gebulin2l", 1, 4);
            var end = UnityEngine.Object.FindObjectOfType<Game_Manger>().End_Panel.GetComponent<Draw_card_Manger>();
            Btn("tiaoguo", end.gameObject, "跳过").onClick.AddListener(end.tiaoguoJC);
        }
    }
}
