// Scene 3, the timed cellar mode (Model_Type1), and the city's cellar panel that starts it.
using UnityEngine;
using UnityEngine.UI;
using Chronos;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The cellar panel's start button (MainCityOnline adds the panel, its best time and its time board).</summary>
        static void MainCityCellar()
        {
            var panel = UnityEngine.Object.FindObjectOfType<View_manger>().Model_Panel;
            panel.GetComponent<SpecialStartPanel>().startGameBut = Btn("startGameBut", panel, "开始");
        }

        /// <summary>
        /// The cellar key that the Fallen Knight's death shows (Ctrl_Creat.DropYaoshi): hidden in the boss
        /// room, which stands one cell above the start (MapCreat_Ctrl.CreartBossRoom), left of the stairs at its
        /// centre; its panel is UI_View_Cotrl.New_key.
        /// </summary>
        static void RunCellarKey(GameObject canvas)
        {
            var key = Trigger("DiJiao_Key", null, 1, typeof(SpriteRenderer), typeof(Roate));
            key.transform.position = new Vector3(-4, CellH, 0);
            key.SetActive(false);
            var show = Obj("New_key", canvas).AddComponent<Key_Show>();
            show.yes = Btn("yes", show.gameObject, "确定");
            show.gameObject.SetActive(false);
            key.GetComponent<Roate>().keyshow = show;
            UnityEngine.Object.FindObjectOfType<Ctrl_Creat>().DiJiao_Key = key;
            UnityEngine.Object.FindObjectOfType<UI_View_Cotrl>().New_key = show.gameObject;
        }

        /// <summary>Spawn points of the timed mode, around the hero's start at (0, 0).</summary>
        public static readonly Vector3[] CellarPoints = { new Vector3(-8, 4, 0), new Vector3(8, 4, 0), new Vector3(-8, -4, 0), new Vector3(8, -4, 0) };

        /// <summary>
        /// What both mode scenes hold for the fight: the run's sword and armed normal enemy (returned), and the
        /// run's map controllers switched off, as every kill ends by asking Ctrl_Creat to check the room the
        /// hero is in (EnemyCtrl.EnemyDie): here the arena, which has no doors.
        /// </summary>
        static GameObject ModeFight(Player player)
        {
            HeroSword(UnityEngine.Object.FindObjectOfType<View_manger>(), player);
            var map = Obj("MapCreat_Ctrl", null).AddComponent<MapCreat_Ctrl>();
            map.enabled = false;
            map.PlayerNowMap = Obj("Arena", null, typeof(Room));
            Obj("Ctrl_Creat", null).AddComponent<Ctrl_Creat>().enabled = false;
            return NormalFoe(EnemyPrefab());
        }

        static void BuildCellar()
        {
            Camera();
            var canvas = Obj("Canvas", null, typeof(Canvas));
            Hand(canvas);

            var enemy = ModeFight(Hero(canvas, false));
            UnityEngine.Object.FindObjectOfType<Game_Manger>().Is_Model1 = true;
            Obj("DataTool", null, typeof(DataTool));
            Obj("Total", null, typeof(Total));
            Label("YinCoin", Obj("YinCoinManger", canvas, typeof(YinCoinManger)));
            Obj("EnemyCtrl", null, typeof(EnemyCtrl));

            var spawner = Obj("Model_Craet_Map", null).AddComponent<Model_Craet_Map>();
            spawner.Posfu = Obj("Posfu", null).transform;
            foreach (var p in CellarPoints) Obj("Pos", spawner.Posfu.gameObject).transform.position = p;
            spawner.Pos_DuYe = Obj("Pos_DuYe", null);
            spawner.Emenys = new[] { enemy };

            // The clock runs on the hero's clock, which the cold card leaves running and death stops (Time_End);
            // the end panel waits at scale 0.
            var timer = Obj("Timer", canvas, typeof(Timeline)).AddComponent<Timer>();
            timer.GetComponent<Timeline>().globalClockKey = "Player";
            timer.text_timeSpend = Label("time", canvas);
            var end = Obj("End_Total", canvas).AddComponent<End_Total>();
            end.transform.localScale = Vector3.zero;
            end.time = timer.text_timeSpend;
            end.total_time = Label("total_time", end.gameObject);
            end.total_enemny_num = Label("total_enemny_num", end.gameObject);
            end.Score = Label("Score", end.gameObject);
            end.Get_Gold = Label("Get_Gold", end.gameObject);
            end.Ad_Do = Btn("Ad_Do", end.gameObject, "双倍");
            end.Exit_button = Btn("Exit_button", end.gameObject, "返回");
            end.henggang = Obj("henggang", end.gameObject);
            end.henggang.SetActive(false);
        }
    }
}
