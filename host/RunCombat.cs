// Scene 1's combat: the hero's weapons, the enemies, hazards, time effects. Clip data (what an
// animation calls, or turns on, and when) is the scene's; every decision is the game code's.
using System;
using UnityEngine;
using UnityEngine.UI;
using Chronos;
using Pathfinding;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The project's layers: enemies (Bow and Bow_Move's layer 9) and the hero, whom hazards look for.</summary>
        static int EnemyLayer => LayerMask.NameToLayer("Enemy");
        static int HeroLayer => LayerMask.NameToLayer("Player");
        static int Targets => 1 << EnemyLayer | 1 << HeroLayer;

        static void RunCombat(GameObject canvas)
        {
            var view = UnityEngine.Object.FindObjectOfType<View_manger>();
            var player = UnityEngine.Object.FindObjectOfType<Player>();
            var hero = player.gameObject;
            HeroSword(view, player);
            var durability = Obj("WeaponNaiJiuManger", canvas).AddComponent<WeaponNaiJiuManger>();
            view.WeaponNaiJiuPanel = Obj("WeaponNaiJiuPanel", canvas);
            view.WeaponNaiJiuPanel.SetActive(false);
            durability.NaiJiuShow = Add<Image>("NaiJiuShow", view.WeaponNaiJiuPanel);

            // The bow locks enemies in its radius; its attack clip (looping while aimed) calls Att.
            var bow = view.Bow_obj.AddComponent<Bow>();
            bow.We_type = Weaspon_Far_Type.弓箭;
            bow.radius = 6;
            bow.targetLayer = 1 << EnemyLayer;
            bow.bow_One = Shot("bow_One", Bullet_Type.Font);
            view.Bow_obj.GetComponent<Animator>().AddEvent("Att", 0.3f, "Att", 0.6f);
            view.Fazhang = Obj("Fazhang", hero, typeof(SpriteRenderer), typeof(Animator));
            view.Fazhang.SetActive(false);
            var staff = view.Fazhang.AddComponent<FaZhang>();
            staff.We_type = Weaspon_Far_Type.Fazhang;
            staff.bow_One = Shot("FaZhang_One", Bullet_Type.FaZhang);
            view.Fazhang.GetComponent<Animator>().AddEvent("Att", 0.3f, "Att", 0.8f);

            // The enemies, by Emenys index (enemydata's Type); each attack clip swings a weapon hitbox.
            var creat = UnityEngine.Object.FindObjectOfType<Ctrl_Creat>();
            var normal = NormalFoe(creat.Emenys[0]);
            var ghost = Foe<Emeny_Ghost>("Emeny_Ghost", 1);
            var mage = Foe<mage_Enemy>("mage_Enemy", 2);
            mage.GetComponent<mage_Enemy>().Creat_pos = At("Creat_pos", mage, 0.5f, 0.3f).transform;
            mage.GetComponent<mage_Enemy>().Fire = Missile<Fire_Move>("Fire", 0.3f, f => { f.speed = 4; f.radius = 0.2f; f.targetLayer = 1 << 8; });
            mage.GetComponent<Animator>().AddEvent("Att", 0.4f, "Creat_Fire");
            var sleeper = Foe<Emeny_Ctrl>("Emeny_Ctrl", 3);
            Weapon(sleeper, typeof(Emeny_Weaspon));
            sleeper.GetComponent<Animator>().AddEvent("Att", 0.6f, "CanMove_emeny");
            var small = Foe<Small_Emeny>("Small_Emeny", 4, true);
            var venom = Foe<venom>("venom", 5);
            venom.GetComponent<venom>().Pense = Flask();
            venom.GetComponent<Animator>().AddEvent("Att", 0.4f, "Creat_Att");
            venom.GetComponent<Animator>().AddEvent("Att", 0.8f, "Exit_Do");
            var points = Obj("毒液移动点选择", hero);
            foreach (var (x, y) in new[] { (-3, -2), (3, -2), (-3, 2), (3, 2) }) At("Point", points, x, y);
            var cow = Foe<Cow>("Cow", 6);
            cow.GetComponent<Cow>().boxcoll = cow.GetComponent<BoxCollider2D>();
            var shield = Foe<Dun_Enemy>("Dun_Enemy", 7);
            shield.GetComponent<Dun_Enemy>().Dun = Obj("Dun", shield, typeof(SpriteRenderer));
            Weapon(shield, typeof(Emeny_Weaspon));
            var gear = Foe<ChilunEnemy>("ChilunEnemy", 8);
            var blade = Box(At("Chilunwuq", gear, 1.5f, 0, typeof(Timeline), typeof(ChilunEnmyWeapon)), 0.6f, 0.6f);
            blade.GetComponent<Timeline>().globalClockKey = "Scance";
            gear.GetComponent<ChilunEnemy>().Chilunwuq = blade;
            gear.GetComponent<Animator>().AddEvent("Att", 0.5f, "Att", 1);
            var elite = Foe<NormalEmenyJingying>("NormalEmenyJingying", 9);
            Weapon(elite, typeof(Emeny_Weaspon));
            elite.GetComponent<Animator>().AddEvent("Att", 0.6f, "CanMove_emeny");
            var lance = Foe<LongGunEnemy>("LongGunEnemy", 10);
            Weapon(lance, typeof(Enemy_LongGunWeapon));
            lance.GetComponent<Animator>().AddEvent("Att", 0.6f, "CanMove_emeny");
            creat.Emenys = new[] { normal, ghost, mage, sleeper, small, venom, cow, shield, gear, elite, lance, Mushroom() };

            Hazards();
        }

        /// <summary>The hero on the hero layer, and the sword's hitbox on the weapon the attack clips swing (a run's and the mode scenes').</summary>
        static void HeroSword(View_manger view, Player player)
        {
            player.gameObject.layer = HeroLayer;
            var anim = player.GetComponent<Animator>();
            view.Normal_Weaspon = player.Weaspon;
            var sword = Box(At("Sword", player.Weaspon, 0.6f, 0, typeof(Sword)), 1.4f, 1.2f);
            sword.SetActive(false);
            anim.AddActive("Att", 0.1f, 0.15f, sword);
            anim.AddActive("DunAtt", 0.1f, 0.15f, sword);
        }

        /// <summary>The normal enemy (EnemyPrefab) armed: its weapon hitbox, and its attack clip ends by letting it move.</summary>
        static GameObject NormalFoe(GameObject normal)
        {
            Armed(normal);
            Weapon(normal, typeof(Emeny_Weaspon));
            normal.GetComponent<Animator>().AddEvent("Att", 0.6f, "CanMove_emeny");
            return normal;
        }

        /// <summary>An enemy prefab: body, own clock on the scene clock, the path follower and the enemy's fields for them.</summary>
        static GameObject Foe<T>(string name, int type, bool trigger = false) where T : Component
        {
            var go = EngineLoop.MakePrefab(name, typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider2D),
                typeof(Timeline), typeof(AILerp), typeof(AIDestinationSetter));
            go.tag = "Emeny";
            go.GetComponent<Timeline>().globalClockKey = "Scance";
            go.GetComponent<BoxCollider2D>().isTrigger = trigger;
            var e = go.AddComponent<T>();
            foreach (var (field, value) in new (string, object)[] { ("EnemyType", type), ("timeline", go.GetComponent<Timeline>()),
                ("aipath", go.GetComponent<AILerp>()), ("AIdestination", go.GetComponent<AIDestinationSetter>()) })
                typeof(T).GetField(field)?.SetValue(e, value);
            return Armed(go);
        }

        /// <summary>
        /// Every enemy is on the enemy layer, a solid one a dynamic body (walls keep it in, and it passes the
        /// hero), and its appear clip (the default state) ends by calling DO_True.
        /// </summary>
        static GameObject Armed(GameObject go)
        {
            go.layer = EnemyLayer;
            if (!go.GetComponent<Collider2D>().isTrigger) go.AddComponent<Rigidbody2D>().gravityScale = 0;
            go.GetComponent<Animator>().AddEvent(Animator.Entry, 1, "DO_True");
            return go;
        }

        /// <summary>A weapon hitbox in front of the enemy that its attack clip swings.</summary>
        static void Weapon(GameObject foe, Type weapon)
        {
            var w = Box(At("Weaspon", foe, 0.7f, 0, weapon), 1.4f, 1.2f);
            w.SetActive(false);
            foe.GetComponent<Animator>().AddActive("Att", 0.3f, 0.2f, w);
        }

        /// <summary>The hero's arrow or staff bolt: it flies on the hero's clock and strikes what it enters.</summary>
        static GameObject Shot(string name, Bullet_Type type)
        {
            var go = EngineLoop.MakePrefab(name, typeof(SpriteRenderer), typeof(Timeline), typeof(Rigidbody2D));
            go.GetComponent<Timeline>().globalClockKey = "Player";
            go.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            Box(go, 0.5f, 0.2f);
            var move = go.AddComponent<Bow_Move>();
            move.moveSpeed = 8;
            move.bullet_Type = type;
            return go;
        }

        /// <summary>An enemy missile on the scene clock with a trigger of that radius.</summary>
        static GameObject Missile<T>(string name, float radius, Action<T> set) where T : Component
        {
            var go = EngineLoop.MakePrefab(name, typeof(SpriteRenderer), typeof(Timeline));
            go.GetComponent<Timeline>().globalClockKey = "Scance";
            go.AddComponent<CircleCollider2D>().radius = radius;
            go.GetComponent<CircleCollider2D>().isTrigger = true;
            var c = go.AddComponent<T>();
            typeof(T).GetField("timeline")?.SetValue(c, go.GetComponent<Timeline>());
            set(c);
            return go;
        }

        /// <summary>The venom's poison flask, which bursts into a gas cloud where the hero stood.</summary>
        static GameObject Flask()
        {
            var go = Missile<毒素>("毒素", 0.2f, f => { });
            var flask = go.GetComponent<毒素>();
            flask.timeLine = go.GetComponent<Timeline>();
            var gas = EngineLoop.MakePrefab("毒气", typeof(SpriteRenderer), typeof(毒气伤害));
            Box(gas, 2, 2);
            flask.boom = gas;
            return go;
        }

        /// <summary>The mushroom bomb: a walking body (trigger) with its bomb (child 0), whose swell clip explodes and then removes it.</summary>
        static GameObject Mushroom()
        {
            var go = Foe<MushroomBoom>("MushroomBoom", 11, true);
            go.GetComponent<MushroomBoom>().SpriteRend = go.GetComponent<SpriteRenderer>();
            var bomb = Obj("蘑菇炸弹", go, typeof(SpriteRenderer), typeof(Animator)).AddComponent<Boom>();
            bomb.aroundObjects2 = go.GetComponent<BoxCollider2D>();
            bomb.radius2 = 1.5f;
            bomb.targetLayer2 = Targets;
            bomb.bei = 0.5f;
            bomb.boomXG = Explosion();
            bomb.GetComponent<Animator>().AddEvent("zbBoom", 1, "Boom2");
            bomb.GetComponent<Animator>().AddEvent("zbBoom", 1.4f, "DDDDestPats");
            return go;
        }

        /// <summary>The blast (Boom_Ctrl): its clip strikes once and then removes it.</summary>
        static GameObject Explosion()
        {
            var go = EngineLoop.MakePrefab("boomXG", typeof(SpriteRenderer), typeof(Animator));
            go.AddComponent<Boom_Ctrl>().targetLayer = Targets;
            go.GetComponent<Animator>().AddEvent(Animator.Entry, 0.1f, "BoomDO");
            go.GetComponent<Animator>().AddEvent(Animator.Entry, 0.4f, "Set_Des");
            return go;
        }

        /// <summary>
        /// The start room's props and traps, off the straight ways to its doors: a jar (Pingzi), spikes
        /// (地刺), a mine (DileiZZ), a flame vent dropping fireballs (huoyanfashe, huoqiu), the pit
        /// (XuKongXianjing) and a ball (footBall).
        /// </summary>
        static void Hazards()
        {
            var jar = Box(At("Pingzi", null, -3, 2, typeof(SpriteRenderer), typeof(Animator)), 0.6f, 0.8f, false);
            jar.tag = "Emeny";
            jar.layer = EnemyLayer;
            var show = Obj("yinbiShow", jar);
            show.SetActive(false);
            Label("Text", Obj("bg", show));
            jar.AddComponent<Pingzi>().yinbiShow = show;
            jar.GetComponent<Animator>().AddEvent("sui", 0.3f, "suiAnimEnd");

            var spikes = At("地刺", null, 3, 2, typeof(SpriteRenderer), typeof(Animator)).AddComponent<地刺>();
            spikes.radius = 0.5f;
            spikes.targetLayer = Targets;
            spikes.GetComponent<Animator>().AddEvent("Tri", 1, "Set_False");
            spikes.GetComponent<Animator>().AddEvent("Tri", 1, "qingkong");

            var mine = Box(At("DileiZZ", null, -3, -2, typeof(SpriteRenderer), typeof(Animator)), 0.6f, 0.6f).AddComponent<DileiZZ>();
            mine.boomr = 1.5f;
            mine.radius = 1;
            mine.targetLayer = Targets;
            mine.boom = EngineLoop.MakePrefab("Boomprefab", typeof(SpriteRenderer), typeof(Boomprefab));
            mine.GetComponent<Animator>().AddEvent("startboom", 0.8f, "Explosion");

            var vent = At("huoyanfashe", null, 5, 3.5f, typeof(SpriteRenderer), typeof(Animator)).AddComponent<huoyanfashe>();
            vent.Huoyan = Missile<huoqiu>("huoqiu", 0.25f, f => { f.speed = 0.5f; f.radius = 0.25f; f.targetLayer = 1 << 8; });
            vent.GetComponent<Animator>().AddEvent("Att", 0.3f, "Doit");

            var pit = Box(At("XuKongXianjing", null, -6, -3, typeof(SpriteRenderer)), 1, 1).AddComponent<XuKongXianjing>();
            pit.NowLevel_text = UnityEngine.Object.FindObjectOfType<Ctrl_Creat>().NowLevel_text;

            var ball = At("footBall", null, -7, 3, typeof(SpriteRenderer), typeof(Rigidbody2D));
            ball.AddComponent<CircleCollider2D>().radius = 0.3f;
            var body = ball.GetComponent<Rigidbody2D>();
            body.gravityScale = 0;
            body.drag = 1;
            ball.AddComponent<footBall>().rigidbody2D = body;
        }
    }
}
