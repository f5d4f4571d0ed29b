// Scene 1's boss floors: the Fallen Knight and TYXC.
using System;
using UnityEngine;
using UnityEngine.UI;
using Chronos;
using Pathfinding;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The bosses stand where CreartBossRoom puts the boss room (bossroomYoff above generatorPoint),
        /// hidden until Fall_manger shows them; their scripts wait off until BossRoom.BoosNowMove. Boss
        /// room 0 holds the knight (DLQS), room 1 the clown (TYXC). The bar, the intro and the dialogue
        /// are on the canvas.
        /// </summary>
        static void RunBosses(GameObject canvas)
        {
            var hero = UnityEngine.Object.FindObjectOfType<Player>();
            hero.Player_Obj = hero.gameObject; // as HuanYing.cs sets it
            var map = UnityEngine.Object.FindObjectOfType<MapCreat_Ctrl>();
            var ui = UnityEngine.Object.FindObjectOfType<UI_View_Cotrl>();
            var at = map.generatorPoint.position + new Vector3(0, map.bossroomYoff, 0);

            // The boss bar: shown by Fall_manger growing its X scale from 0.
            var bar = Obj("Boss_Blood", canvas, typeof(RectTransform));
            bar.transform.localScale = new Vector3(0, 1, 1);
            var blood = bar.AddComponent<Set_Boss_Bood>();
            blood.imageeee = Add<Image>("imageeee", bar);
            blood.XueTiao = Add<Image>("XueTiao", bar);
            blood.huanchong = Add<Image>("huanchong", bar);
            blood.color = new[] { Color.red, new Color(0.6f, 0.2f, 0.8f) };
            ui.Boss_Blood = bar;

            // The knight's intro curtain, faded in from clear.
            var fall = Obj("Fall_manger", null).AddComponent<Fall_manger>();
            fall.Yueying_Boold = bar;
            fall.BoosMubu = Obj("BoosMubu", canvas);
            fall.BoosMubu.SetActive(false);
            fall.Text_mubu = Label("Text_mubu", fall.BoosMubu, "堕落骑士").gameObject;
            fall.Text_2 = Label("Text_2", fall.BoosMubu).gameObject;
            fall.Image_S = Add<Image>("Image_S", fall.BoosMubu).gameObject;
            fall.Image_S2 = Add<Image>("Image_S2", fall.BoosMubu).gameObject;
            foreach (var g in fall.BoosMubu.GetComponentsInChildren<Graphic>(true)) g.color = new Color(1, 1, 1, 0);

            GameObject Boss(string name, params Type[] t)
            {
                var go = At(name, null, at.x + 6, at.y + 2, t);
                go.AddComponent<SpriteRenderer>();
                go.AddComponent<BoxCollider2D>();
                go.AddComponent<Rigidbody2D>().gravityScale = 0; // as every enemy (Armed)
                go.AddComponent<Timeline>().globalClockKey = "Scance";
                go.tag = "Emeny";
                go.SetActive(false);
                return go;
            }
            var knight = Boss("堕落骑士", typeof(Animator), typeof(AILerp), typeof(AIDestinationSetter)).AddComponent<Fallknight>();
            knight.enabled = false;
            knight.timeline = knight.GetComponent<Timeline>();
            knight.AIdestination = knight.GetComponent<AIDestinationSetter>();
            knight.aipath = knight.GetComponent<AILerp>();
            knight.XueTiao = blood.XueTiao.gameObject;
            knight.Huanchong = blood.huanchong.gameObject;
            // The sword's reach: the knight swings at the hero within 5.07; its Att clip shows the hitbox for the swing.
            var reach = Obj("FallAttack", knight.gameObject, typeof(FallAttack)).AddComponent<CircleCollider2D>();
            reach.isTrigger = true;
            reach.radius = 5;
            reach.gameObject.SetActive(false);
            knight.GetComponent<Animator>().AddActive("Att", 0.3f, 0.2f, reach.gameObject);
            fall.DuoluoBenshen = knight.gameObject;

            // The shadow clones: from the room's bottom row up (正向) or its top row down (反向).
            foreach (var (row, y) in new[] { ("堕落骑士正向", -CellH / 2), ("堕落骑士反向", CellH / 2) })
            {
                var r = At(row, null, at.x, at.y + y);
                foreach (var x in new[] { -6, -2, 2, 6 }) At("Pos", r, x, 0);
            }
            var clone = EngineLoop.MakePrefab("yueying", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Fall_Move_Goone));
            clone.GetComponent<BoxCollider2D>().isTrigger = true;
            fall.yueying = clone;

            // TYXC: the clown and its notes; its clips call Att_Do (Att2) and Can_Move.
            var clown = Boss("提音小丑", typeof(Animator)).AddComponent<Bass_Boss>();
            clown.enabled = false;
            clown.timeline = clown.GetComponent<Timeline>();
            clown.XueTiao = blood.XueTiao.gameObject;
            clown.Huanchong = blood.huanchong.gameObject;
            var anim = clown.GetComponent<Animator>();
            anim.AddEvent("Att", 0.5f, "Can_Move");
            anim.AddEvent("Att2", 0.5f, "Att_Do");
            var note = EngineLoop.MakePrefab("Yinfu", typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Timeline), typeof(Move_Yinfu));
            note.GetComponent<CircleCollider2D>().isTrigger = true;
            note.GetComponent<Timeline>().globalClockKey = "Scance";
            clown.Yinfus = new[] { note, note, note, note };
            fall.TYXC = clown.gameObject;

            // The clown's dialogue (UI_View_Cotrl.DuiHua) with its skip button.
            var talk = Obj("DuiHua", canvas);
            talk.SetActive(false);
            var take = talk.AddComponent<TYXC_Dotake>();
            take.TiaoGuoBTn = Btn("TiaoGuoBTn", talk, "跳过");
            take.TYXC_Take_Text = Label("TYXC_Take_Text", talk);
            take.sprite = clown.GetComponent<SpriteRenderer>();
            ui.DuiHua = talk;

            map.BossRoom[0].GetComponent<BossRoom>().BossObj = knight.gameObject;
            var room = BossRoomPrefab().GetComponent<BossRoom>();
            room.boos_Type = Boos_Type.TYXC;
            room.BossObj = clown.gameObject;
            map.BossRoom = new[] { map.BossRoom[0], room.gameObject };
        }
    }
}
