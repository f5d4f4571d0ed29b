/*
 * Moves the player, tracks speed and gold, switches the scene layout and, at the end of a run,
 * draws a reward card. Input comes from a floating or a fixed on-screen joystick or from the
 * keyboard, and the speed fields set how far each move goes. Gold is kept in step with Scane_Mess,
 * the save and the gold label. Awake publishes the instance in the static game_Manger. Start loads
 * the saved choices and schedules Wait_Qualyy, which sorts the cards into the quality lists that
 * End_Game later draws from, and Update reads input every frame.
 */
using Chronos;
using DG.Tweening;
using Pathfinding;
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Game_Manger : MonoBehaviour
{
    public GameObject xiaomao;
    public bool Is_Model1;
    public bool Is_DiXiaShi;

    /// <summary>
    /// Picks the input source: true reads Fix_joy with ramped acceleration, false reads joystick;
    /// Start sets it from the save, where "0" selects the floating stick.
    /// </summary>
    public static bool FixJoy = true;

    public static bool First_do = true;

    /// <summary>
    /// Direction passed to Move_Player: Up/Down only choose the vertical branch and Left/Right the
    /// horizontal one, while the sign of the stick value decides which way the player actually
    /// goes.
    /// </summary>
    public enum Player_Move
    {
        Up,
        Down,
        Left,
        Right
    }

    public Joystick joystick;

    public Joystick Fix_joy;

    /// <summary>
    /// Card_Ctrl names appended by Start in enum order; Wait_Qualyy reads it by position, and the
    /// draw for level 20 and below uses its Count as the exclusive upper bound of an index.
    /// </summary>
    public List<string> Card_all_list;

    /// <summary>
    /// Quality buckets 0 to 4, filled by Wait_Qualyy; End_Game draws from RareList and Epic_list by
    /// index.
    /// </summary>
    public List<Card_Ctrl> Nor_card_list;

    public List<Card_Ctrl> RareList;

    public List<Card_Ctrl> Epic_list;

    public List<Card_Ctrl> Luck_list;

    public List<Card_Ctrl> Devil_list;

    public bool Is_boos_Do;

    public bool V;
    public bool Luck_Sanyecao;

    public bool Deviing;

    public int Deving_num;

    private SpriteRenderer Player_Sprite;

    public int SidMaxNum;

    public GameObject Duqi;

    public List<int> unlock_Player;

    /// <summary>
    /// Walks Card_all_list from index 1, so the entry at 0 never lands in a bucket, and files each
    /// card by the quality Card_Manger reports for its name. The card itself comes from
    /// Card_All_Index at the same position, so that array must follow the enum order. Qualities
    /// outside 0–4 are ignored, and the lists are not cleared first, so every call appends all
    /// cards again.
    /// </summary>
    public void Wait_Qualyy()
    {
        for (int i = 1; i < Card_all_list.Count; i++)
        {
            var quaily = Card_Manger.Instance.Get_Card_Quality(this.Card_all_list[i]);
            if (quaily == 0)
            {
                this.Nor_card_list.Add(Card_Manger.Instance.Card_All_Index[i].card);
            }

            if (quaily == 1)
            {
                this.RareList.Add(Card_Manger.Instance.Card_All_Index[i].card);
            }

            if (quaily == 2)
            {
                this.Epic_list.Add(Card_Manger.Instance.Card_All_Index[i].card);
            }

            if (quaily == 3)
            {
                this.Luck_list.Add(Card_Manger.Instance.Card_All_Index[i].card);
            }

            if (quaily == 4)
            {
                this.Devil_list.Add(Card_Manger.Instance.Card_All_Index[i].card);
            }
        }
    }

    public void AddMoveSpeedData(float data)
    {
    }

    /// <summary>
    /// Raises the base speed and resets both the live Speed and NowSpeed to it, dropping any
    /// temporary change; DefetSpeed 2 plus 0.5 makes all three 2.5.
    /// </summary>
    public void AddSpeedData(float data)
    {
        this.DefetSpeed += data;
        this.Speed = this.DefetSpeed;
        this.NowSpeed = this.Speed;
    }

    /// <summary>
    /// Lowers only Speed and NowSpeed while DefetSpeed stays, so SetDefetSpeed later restores the
    /// earlier value; from 2.5, reducing by 1 leaves Speed and NowSpeed at 1.5 and DefetSpeed at
    /// 2.5.
    /// </summary>
    public void ReduceSpeedData(float data)
    {
        this.Speed -= data;
        this.NowSpeed = this.Speed;
    }

    public void SetDefetSpeed()
    {
        this.Speed = this.DefetSpeed;
    }

    public void SetNowSpeed()
    {
        this.Speed = this.NowSpeed;
    }

    /// <summary>
    /// Adds a flat 1.2 to Speed and stacks on repeated calls; SetNowSpeed or SetDefetSpeed undoes
    /// it. From 1.5 it gives 2.7.
    /// </summary>
    public void SetJumpSpeed()
    {
        this.Speed += 1.2f;
    }

    /// <summary>
    /// Runs before Start: keeps the inspector values of Speed and Add_Speed in NormSpeed and
    /// Nor_Add_Speed and publishes this instance as the static game_Manger, which End_Game also
    /// reads.
    /// </summary>
    private void Awake()
    {
        this.NormSpeed = this.Speed;
        this.Nor_Add_Speed = this.Add_Speed;
        game_Manger = this;
    }

    public void GetForIDtoThisSid()
    {
    }

    public void set_Maoliang(int num)
    {
        this.Now_maoliang = num;
    }

    public void Set_Att(int att)
    {
        this.Att = att;
    }

    public int Get_Att()
    {
        return this.Att;
    }

    /// <summary>
    /// Per-direction movement permissions; Update overwrites them every frame from the Player
    /// contact flags, so a value set elsewhere lasts only until the next frame.
    /// </summary>
    public bool Can_L = true;

    public bool Can_R = true;

    public bool Can_U = true;

    public bool Can_D = true;

    public GameObject Player;

    public Player Player_scritp;

    /// <summary>
    /// Live speed factor for joystick and keyboard movement; the Add, Reduce and Set speed methods
    /// above change it.
    /// </summary>
    public float Speed = 1f;

    public float Add_Speed = 4f;

    public float Low_Speed = 1f;

    public float Low_add_Speed = 2f;

    public int Att = 1;

    private Animator Player_Anim;

    public Timeline Player_TimeLine;

    public static Game_Manger game_Manger;

    public float NormSpeed;

    public float Nor_Add_Speed;

    public float DefetSpeed;

    public float MaxSpeed;

    public float NowSpeed;

    /// <summary>
    /// Acce is how fast Now_Acce grows per second while the fixed stick is held; Max_Speed is the
    /// level at which that growth stops.
    /// </summary>
    public float Acce = 1f;

    public float Max_Speed = 1.2f;

    public int Use_Weaspon_Num;

    public bool Now_Dun;

    public int MapID;

    public int MapSid;

    public int Now_Level;

    public int Now_maoliang;

    public bool Service;

    /// <summary>
    /// Ramp factor for fixed-stick movement: 0 while the stick is centered, growing toward
    /// Max_Speed while it is held.
    /// </summary>
    private float Now_Acce;
    /// <summary>
    /// Player_Anim must be assigned here before the Change_Player call at the end, which sets
    /// parameters on it.
    /// </summary>
    private void Start()
    {
        this.Player_Anim = this.Player.GetComponent<Animator>();
        this.Player_Sprite = this.Player.GetComponent<SpriteRenderer>();
        this.unlock_Player = Save.Instance.load_Player_list();
        this.particle = Lizi.GetComponent<ParticleSystem>();
        // Only when a gold label exists: re-saves the current gold and shows it.
        if (Gold != null)
        {
            Set_Gold(Scane_Mess.Instate.Gold);
        }

        // Spawns the follower prefab at the player; any exception, such as from an unassigned
        // prefab, is swallowed so the rest of Start still runs.
        if (XiaoCat.gensui)
        {
            try
            {
                Instantiate(xiaomao, this.Player.transform.position, this.Player.transform.rotation);
            }
            catch (Exception e)
            {
            }
        }

        // Appends every Card_Ctrl name in declaration order; Wait_Qualyy, invoked by name one
        // second later, relies on that order.
        foreach (var card in Enum.GetNames(typeof(Card_Ctrl)))
        {
            this.Card_all_list.Add(card);
        }

        Invoke("Wait_Qualyy", 1f);
        // The saved joystick setting is a string; only "0" chooses the floating stick, any other
        // value the fixed one.
        if (Save.Instance.load_Joy_Static().Equals("0"))
        {
            Game_Manger.FixJoy = false;
        }
        else
        {
            Game_Manger.FixJoy = true;
        }

        this.Change_Player(Save.Instance.load_Player_Type());
        this.V = Save.Instance.load_Data_V();
    }

    public Sprite[] player_Sprites;

    public GameObject Lizi;

    private ParticleSystem particle;

    public int Now_Level_son;

    public GameObject[] Scance;

    public GameObject Scan;

    public int nnn;

    public bool is_Xt;

    private List<int> map_index;

    public GameObject Map2_Scane;

    public GameObject fool1;

    public GameObject fool2;

    public GameObject xianzhi1;

    public GameObject xianzhi2;

    private void Update()
    {
        // Each flag negates one Player contact flag: Can_L from rbody, Can_R from lbody, Can_U
        // from LUbody and Can_D from lfoot.
        Can_L = !Player_scritp.rbody;
        Can_R = !Player_scritp.lbody;
        Can_U = !Player_scritp.LUbody;
        Can_D = !Player_scritp.lfoot;

        // While Service is set every input path, keyboard included, is skipped.
        if (Service)
        {
            return;
        }
        if (!Game_Manger.FixJoy)
        {
            // While TeShuRoom.zhuanyiAnim is set the method returns here, so neither the stick nor
            // the keyboard acts.
            if (TeShuRoom.zhuanyiAnim)
            {
                return;
            }
            // A diagonal tilt passes both a horizontal and a vertical test, so two Move_Player
            // calls run in the same frame.
            if (this.joystick.Horizontal < 0 && Can_L)
            {
                // The floating stick steps by its own tilt; only the fixed stick ramps with Now_Acce.
                this.Move_Player(Player_Move.Left);
            }

            if (this.joystick.Horizontal > 0 && Can_R)
            {
                this.Move_Player(Player_Move.Right);
            }

            if (this.joystick.Vertical > 0 && Can_U)
            {
                this.Move_Player(Player_Move.Up);
            }

            if (this.joystick.Vertical < 0 && Can_D)
            {
                this.Move_Player(Player_Move.Down);
            }

            // Run stays true while either axis is off zero; the next check clears it only when
            // both are zero.
            if (this.joystick.Horizontal != 0 || this.joystick.Vertical != 0)
            {
                this.Player_Anim.SetBool("Run", true);
            }

            if (this.joystick.Horizontal == 0 && this.joystick.Vertical == 0)
            {
                this.Player_Anim.SetBool("Run", false);
            }
        }
        else
        {
            if (TeShuRoom.zhuanyiAnim)
            {
                return;
            }
            // Multiplies by Now_Acce, which is still 0 on the first held frame, so movement starts
            // one frame late and then ramps up.
            if (this.Fix_joy.Horizontal < 0 && Can_L)
            {
                this.Move_Player(Player_Move.Left, Now_Acce);
            }

            if (this.Fix_joy.Horizontal > 0 && Can_R)
            {
                this.Move_Player(Player_Move.Right, Now_Acce);
            }

            if (this.Fix_joy.Vertical > 0 && Can_U)
            {
                this.Move_Player(Player_Move.Up, Now_Acce);
            }

            if (this.Fix_joy.Vertical < 0 && Can_D)
            {
                this.Move_Player(Player_Move.Down, Now_Acce);
            }

            if (this.Fix_joy.Horizontal != 0 || this.Fix_joy.Vertical != 0)
            {
                this.Player_Anim.SetBool("Run", true);
                // Grows after this frame's moves by deltaTime × Acce and can overshoot Max_Speed
                // by one step; with Acce 1 and Max_Speed 1.2 at 60 fps it tops out after about 72
                // frames, 1.2 seconds.
                if (this.Now_Acce < this.Max_Speed)
                {
                    this.Now_Acce += Time.deltaTime * this.Acce;
                }
            }

            if (this.Fix_joy.Horizontal == 0 && this.Fix_joy.Vertical == 0)
            {
                // Releasing the stick drops the ramp to zero, so each new push accelerates from
                // rest.
                this.Player_Anim.SetBool("Run", false);
                this.Now_Acce = 0;
            }
        }

        // Keyboard input runs after the joystick and each key returns, so only the first held key
        // in the order D, A, S, W, J, T acts, T only on the frame it goes down. Keys use
        // Time.deltaTime and ignore the Can_ flags and the Timeline.
        if (Input.GetKey(KeyCode.D))
        {
            // Keys set the x scale to ±1 even for a tank, unlike Move_Player; S and W leave facing
            // unchanged.
            this.Player.transform.localScale = new Vector3(1, 1, 1);
            this.Player.transform.position += new Vector3(1, 0, 0) * Time.deltaTime * Speed;
            return;
        }

        if (Input.GetKey(KeyCode.A))
        {
            this.Player.transform.localScale = new Vector3(-1, 1, 1);

            this.Player.transform.position += new Vector3(-1, 0, 0) * Time.deltaTime * Speed;
            return;
        }

        if (Input.GetKey(KeyCode.S))
        {
            this.Player.transform.position += new Vector3(0, -1, 0) * Time.deltaTime * Speed;
            return;
        }

        if (Input.GetKey(KeyCode.W))
        {
            this.Player.transform.position += new Vector3(0, 1, 0) * Time.deltaTime * Speed;
            return;
        }

        if (Input.GetKey(KeyCode.J))
        {
            Player_Att();
            return;
        }

        // GetKeyDown fires once per press, so holding T calls End_Game only once.
        if (Input.GetKeyDown(KeyCode.T))
        {
            this.End_Game();
        }
    }

    /// <summary>
    /// Plays sound 1 and sets Att, or DunAtt while Now_Dun is set; nothing in this method clears
    /// the bool again.
    /// </summary>
    public void Player_Att()
    {
        Music_Ctrl.music.Player_Music(1);
        if (!this.Now_Dun)
        {
            this.Player_Anim.SetBool("Att", true);
        }
        else
        {
            this.Player_Anim.SetBool("DunAtt", true);
        }
    }

    /// <summary>
    /// Records the type in Scane_Mess and on the Player, saves the animator index and retriggers
    /// the animator. Only NorMal_Player (index 0, weapon 0) and Bow_Player (index 1, weapon 3) are
    /// handled; any other type keeps index 0 and the previous WeasponId.
    /// </summary>
    public void Change_Player(Player_Type player_Type)
    {
        Scane_Mess.Instate.player_Type = player_Type;
        int anim_type = 0;

        switch (player_Type)
        {
            case Player_Type.NorMal_Player:
                anim_type = 0;
                Scane_Mess.Instate.WeasponId = 0;
                break;
            case Player_Type.Bow_Player:
                anim_type = 1;
                // Outside the main city the bow is also equipped for the run: weapon type 5 and
                // the bow UI.
                if (!View_manger.Instace.isMainCtiy)
                {
                    Total.total.Weapon_type = 5;
                    View_manger.Instace.Set_Bow(true, Weaspon_Far_Type.Gong);
                }

                Scane_Mess.Instate.WeasponId = 3;
                break;
        }

        // In the main city only the weapon display changes.
        if (View_manger.Instace.isMainCtiy)
        {
            View_manger.Instace.Only_Set_Weaspon(player_Type);
        }
        this.Player.gameObject.GetComponent<Player>().player_Type = player_Type;
        // The save stores the animator index, not the enum value.
        Save.Instance.Save_Player(anim_type);
        Player_Anim.SetInteger("Player_Type", anim_type);
        Player_Anim.SetTrigger("Change_Player");
    }

    /// <summary>
    /// Moves along one axis by stick value × Player_TimeLine.deltaTime × Speed × _Speed, so the
    /// Chronos timeline's time scale slows or stops it. Here h holds Vertical and v holds
    /// Horizontal. Example: Horizontal 0.5, Speed 2, _Speed 1 and a 0.02 s step move 0.02 units on
    /// X.
    /// </summary>
    public void Move_Player(Player_Move player_Move, float _Speed = 1.0f)
    {
        float h;
        float v;
        if (!Game_Manger.FixJoy)
        {
            h = this.joystick.Vertical;
            v = this.joystick.Horizontal;
        }
        else
        {
            h = this.Fix_joy.Vertical;
            v = this.Fix_joy.Horizontal;
        }
        switch (player_Move)
        {
            // Up and Down share one formula; the sign of the vertical value, already checked in
            // Update, decides the direction.
            case Player_Move.Up:
                this.Player.transform.position +=
                    new Vector3(0, 1, 0) * h * Player_TimeLine.deltaTime * Speed *_Speed;
                break;
            case Player_Move.Down:
                this.Player.transform.position +=
                    new Vector3(0, 1, 0) *h* Player_TimeLine.deltaTime * Speed*_Speed;
                break;
            case Player_Move.Left:
                // The emitter offset is written only when its x differs; Left sets the shape's y
                // rotation to 93 and Right to -93.
                if (Lizi.transform.localPosition.x != -0.5f)
                {
                    Lizi.transform.localPosition = new Vector3(-0.5f, -0.36f, 0);
                }

                // particle.shape is a module struct that writes through to the particle system, so
                // setting rotation on the copy takes effect.
                var shape = particle.shape;
                if (shape.rotation.y != 93)
                {
                    var shape1 = particle.shape;
                    shape1.rotation = new Vector3(0, 93, 0);
                }

                this.Player.transform.position +=
                    new Vector3(1, 0, 0) * v* Player_TimeLine.deltaTime * Speed * _Speed;
                // A tank uses scale 3, others 1, with the sign giving the facing.
                if (!this.Player.GetComponent<Player>().Is_Tank)
                {
                    this.Player.transform.localScale = new Vector3(-1, 1, 1);
                }
                else
                {
                    this.Player.transform.localScale = new Vector3(-3, 3, 1);
                }
                break;
            case Player_Move.Right:
                this.Player.transform.position +=
                    new Vector3(1, 0, 0) * v* Player_TimeLine.deltaTime * Speed * _Speed;
                if (!this.Player.GetComponent<Player>().Is_Tank)
                {
                    this.Player.transform.localScale = new Vector3(1, 1, 1);
                }
                else
                {
                    this.Player.transform.localScale = new Vector3(3, 3, 1);
                }

                if (Lizi.transform.localPosition.x != -0.5f)
                {
                    Lizi.transform.localPosition = new Vector3(-0.5f, -0.36f, 0);
                }

                shape = particle.shape;
                if (shape.rotation.y != -93)
                {
                    var shape1 = particle.shape;
                    shape1.rotation = new Vector3(0, -93, 0);
                }

                break;
        }
    }

    /// <summary>
    /// dir should be 1 or -1; it becomes the x scale, tripled for a tank.
    /// </summary>
    public void Change_Player_Dir(int dir)
    {
        if (!this.Player.GetComponent<Player>().Is_Tank)
        {
            this.Player.transform.localScale = new Vector3(dir, 1, 1);
        }
        else
        {
            this.Player.transform.localScale = new Vector3(3 * dir, 3, 1);
        }
    }

    /// <summary>
    /// Picks the next layout. Random.Range(0,10) yields 0–9, so the first layout comes up 9 times
    /// in 10 and shows one of the three Scance rooms; otherwise the second layout shows Map2_Scane
    /// and sets lowindex to 4.
    /// </summary>
    public void Game_Change_Scance()
    {
        if (UnityEngine.Random.Range(0,10)<=8)
        {
            xianzhi1.SetActive(true);
            xianzhi2.SetActive(false);
            // Integer Range excludes its upper bound, so sceneIndex is 0, 1 or 2, and Scance needs
            // at least three entries.
            var sceneIndex = UnityEngine.Random.Range(0, 3);
            if (sceneIndex <= 2)
            {
                foreach (var sance in this.Scance)
                {
                    sance.SetActive(false);
                }
                fool1.SetActive(true);
                fool2.SetActive(false);
                this.Map2_Scane.SetActive(false);

                // A repeat of the last room steps to the next one, wrapping 2 to 0, so consecutive
                // first-layout rolls never show the same room; lowindex 2 with a roll of 2 gives
                // 0.
                if (lowindex == sceneIndex)
                {
                    if (lowindex < 2)
                    {
                        sceneIndex = lowindex + 1;
                    }
                    else
                    {
                        sceneIndex = 0;
                    }
                }

                // After the second layout lowindex is 4, and this guard keeps Scance[4] from being
                // read.
                if (lowindex <= 2)
                {
                    this.Scan = this.Scance[this.lowindex];
                    this.Scan.SetActive(false);
                }
                lowindex = sceneIndex;
                this.Scan = this.Scance[lowindex];
                this.Scan.SetActive(true);
            }
        }
        else
        {
            xianzhi1.SetActive(false);
            xianzhi2.SetActive(true);
            foreach (var sance in this.Scance)
            {
                sance.SetActive(false);
            }
            fool1.SetActive(false);
            fool2.SetActive(true);
            this.Map2_Scane.SetActive(true);
            // 4 lies outside 0–2, so the next first-layout roll is never treated as a repeat.
            lowindex = 4;
        }

    }

    //设置金币
    public void Set_Gold(int num)
    {
        // Overwrites rather than adds; the save and the label follow the new value.
        Scane_Mess.Instate.Gold = num;
        Save.Instance.Save_Data_Gold(num);

        if (this.Gold != null)
        {
            this.Gold.text = num + "";
        }
    }

    /// <summary>
    /// Index of the room last shown: 0–2, or 4 after the second layout. Starting at 0 makes room 0
    /// count as the previous room on the first call.
    /// </summary>
    int lowindex = 0;

    public void Add_Gold(int num)
    {
        // The compound assignment already stores the sum, and the next line writes the same value
        // again; 120 plus 50 stores, saves and shows 170.
        int currnum = Scane_Mess.Instate.Gold += num;
        Scane_Mess.Instate.Gold = currnum;
        Save.Instance.Save_Data_Gold(currnum);
        if (this.Gold != null)
        {
            this.Gold.text = currnum + "";
        }
    }

    public void Remove_Gold(int num)
    {
        // No floor is applied here: removing 50 from 30 stores -20.
        int currnum = Scane_Mess.Instate.Gold -= num;
        Scane_Mess.Instate.Gold = currnum;
        Save.Instance.Save_Data_Gold(currnum);


        if (this.Gold != null)
        {
            this.Gold.text = currnum + "";
        }
    }

    public int Get_Gold_Num()
    {
        return Scane_Mess.Instate.Gold;
    }

    public GameObject NewMax;

    public Card_Ctrl cards;

    public GameObject End_Panel;
    public Sprite sprite;
    public Image ZZcard;

    public Text Add_text_game;

    private Dictionary<string, string> dic;

    public int gold_now;

    public Text Gold;

    public bool Die_End;

    /// <summary>
    /// Marks the death end, shows the end UI and stops time, then slides End_Panel to local x 100
    /// over one second. The reward draw, the record checks and the upload all run in the tween's
    /// completion callback, not during this call.
    /// </summary>
    public void End_Game()
    {
        this.Die_End = true;
        if (UI_View_Cotrl.Instace != null)
        {
            UI_View_Cotrl.Instace.Set_Type(Game_View_Type.End_UI);
        }


        // Any exception while hiding the save button, such as a missing View_manger instance, is
        // swallowed so the end sequence continues.
        try
        {
            if (View_manger.Instace.Save_Button != null)
            {
                View_manger.Instace.Save_Button.gameObject.SetActive(false);
            }
        }
        catch (Exception e)
        {
        }

        Time_manger.time_Manger.Time_End(true, false);
        End_Panel.GetComponent<Draw_card_Manger>().CheakAD();
        this.End_Panel.GetComponent<RectTransform>().DOLocalMoveX(100, 1f).OnComplete(() =>
        {
            // pro_num lies in [-450, 318], so add_num lies in [0, 768]. A pro_num of 0 gives 450.
            // The threshold is Get_pro() percent of 768, so the meter's percentage is the chance
            // to win; at 100 every roll wins.
            float pro_num = UnityEngine.Random.Range(-450f, 318f);
            // While the stored Data_Max value reads "0", the meter is forced to -440 (add_num 10).
            // The reward is then always Add_Heath_Card, added without checking whether it is
            // already owned.
            if (Save.Instance.load_Data_Max() == "0")
            {
                pro_num = -440;
            }

            float add_num = 0;
            //获胜的几率
            add_num = pro_num + 450;

            this.ZZcard.sprite = sprite;
            End_Panel.GetComponent<Draw_card_Manger>().Clea_all();
            if (Save.Instance.load_Data_Max() == "0")
            {
                Card_Manger.Card_Mess card = Card_Manger.Instance.Get_Card_enum(Card_Ctrl.Add_Heath_Card);
                Cards_Type cards = new Cards_Type();
                cards.card_type = Card_Ctrl.Add_Heath_Card;
                cards.locking = false;
                ZZcard.sprite = card.image;
                List<Cards_Type> lists = Scane_Mess.Instate.card_type_list;
                lists.Add(cards);
                Save.Instance.Save_Data(lists);
                End_Panel.GetComponent<Draw_card_Manger>().Set_Quall(Card_Manger.Instance.Get_Card_Quality(Card_Ctrl.Add_Heath_Card));
            }
            else
            {
                // Worked case: Get_pro() of 50 gives a threshold of 384, so add_num up to 384
                // (pro_num up to -66) wins a card.
                if (add_num <= (768 * (Total.total.Get_pro() / 100f)))
                {
                    int card_num = 1;
                    var drawnCard = Card_Ctrl.Att_Card;
                    // At level 20 and below the draw uses Range(1, Count), which gives 1 to
                    // Count-1. Index 0 (Att_Card) is therefore never drawn, and indexes past 30
                    // map to Noon in GetCard_Ctrl.
                    if (this.Now_Level <= 20)
                    {
                        card_num = Random.Range(1, game_Manger.Card_all_list.Count);

                        drawnCard = GetCard_Ctrl(card_num);
                    }
                    else if (this.Now_Level > 20 && this.Now_Level <= 50
                    )
                    {
                        // Levels 21–50: Range(0,10) < 8 holds for 8 of 10 values, so 80% Rare and
                        // 20% Epic.
                        if (Random.Range(0, 10) < 8)
                        {
                            card_num = Random.Range(0,
                                game_Manger.RareList.Count
                            );
                            drawnCard = RareList[card_num];
                        }
                        else
                        {
                            card_num = Random.Range(0,

                                game_Manger.Epic_list.Count);
                            drawnCard = Epic_list[card_num];
                        }
                    }
                    else
                    {
                        // Above level 50 the split is 40% Rare and 60% Epic. An empty list makes
                        // the index throw, and both lists stay empty until Wait_Qualyy runs one
                        // second after Start.
                        if (Random.Range(0, 10) < 4)
                        {
                            card_num = Random.Range(0,

                                game_Manger.RareList.Count);

                            drawnCard = RareList[card_num];
                        }
                        else
                        {
                            card_num = Random.Range(0, game_Manger.Epic_list.Count);
                            drawnCard = Epic_list[card_num];
                        }
                    }

                    if (Get_Luck(card_num))
                    {
                        card_num = 1;
                    }
                    if (Get_Devil(card_num))
                    {
                        card_num = 1;
                    }
                    // The card image is shown whether the card is new or already owned.
                    Card_Manger.Card_Mess card = Card_Manger.Instance.Get_Card_enum(drawnCard);

                    ZZcard.sprite = card.image;

                    // An owned card turns into gold by quality: 50, 100 or 400 for qualities 0, 1
                    // and 2. Qualities 3 and 4 match no case and give nothing.
                    if (Cheak_ISre(drawnCard))
                    {
                        switch (Card_Manger.Instance.Get_Card_Quality(drawnCard))
                        {
                            case 0:
                                this.End_Panel.GetComponent<Draw_card_Manger>().Set_re(50);
                                game_Manger.Add_Gold(50);
                                break;
                            case 1:
                                game_Manger.Add_Gold(100);
                                this.End_Panel.GetComponent<Draw_card_Manger>().Set_re(100);
                                break;
                            case 2:
                                game_Manger.Add_Gold(400);
                                this.End_Panel.GetComponent<Draw_card_Manger>().Set_re(400);
                                break;
                          
                        }
                    }
                    else
                    {
                        // A new card joins the shared owned list unlocked, and the whole list is
                        // saved.
                        Cards_Type cards = new Cards_Type();
                        cards.card_type = drawnCard;
                        cards.locking = false;
                        List<Cards_Type> lists = Scane_Mess.Instate.card_type_list;
                        lists.Add(cards);
                        Save.Instance.Save_Data(lists);
                        End_Panel.GetComponent<Draw_card_Manger>()
                            .Set_Quall(Card_Manger.Instance.Get_Card_Quality(drawnCard));
                    }
                    // Every win also pays half the run's gold, rounded down by integer division: 7
                    // pays 3.
                    game_Manger.Add_Gold(Total.total.Get_Gold() / 2);
                    End_Panel.GetComponent<Draw_card_Manger>().Set_Gold_Add(Total.total.Get_Gold() / 2);

                }
                else
                {
                    // A loss pays the run's full gold and no card.
                    Add_Gold(Total.total.Get_Gold());
                    this.End_Panel.GetComponent<Draw_card_Manger>().Set_add_text(Total.total.Get_Gold());
                }

            }

            // Hands the roll to Draw_card_Manger through its statics before DoCard runs.
            Draw_card_Manger.Pro_num = pro_num;
            Draw_card_Manger.DoPro = true;
            End_Panel.GetComponent<Draw_card_Manger>().DoCard();
            End_Panel.GetComponent<Draw_card_Manger>()
                .SetProGess(Total.total.Get_pro(), Total.total.Get_Scorce());
            int score = Total.total.Get_Scorce();
            int killCount = Total.total.Get_Enemy_Die_Num();
            int floorCount = Total.total.Get_ChengShu();
            // Saved records are strings; int.Parse throws on anything non-numeric, which would end
            // the callback before the score check.
            if (killCount > int.Parse(Save.Instance.load_jsEenyCount()))
            {
                Save.Instance.save_JsEmenyCount(killCount);
            }

            if (floorCount > int.Parse(Save.Instance.load_MaxCeng()))
            {
                Save.Instance.save_MaxCeng(floorCount);
            }

            // Only a new best score is shown, stored and uploaded.
            if (score > Scane_Mess.Instate.MaxScore)
            {
                NewMax.SetActive(true);
                Scane_Mess.Instate.MaxScore = score;
                Save.Instance.Save_Data_Max(score);
                //上传数据
                string url = "http://203.0.113.10:80/Update_Mysele_Score";
                // This local dictionary shadows the dic field.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("name", Scane_Mess.Instate.Name);
                dic.Add("score", score+"");
                // The post runs on a new thread, so the callback does not wait on the network.
                // This try only guards starting the thread; an exception inside HTTP.Post is
                // raised on that thread, outside this catch.
                try
                {
                    new Thread(() => { HTTP.Post(url, dic); }).Start();
                }
                catch (Exception e)
                {
                }
            }
        });
    }

    /// <summary>
    /// Tests a raw index, not a card: true only for 20. The Card_Ctrl overload below tests the card
    /// itself.
    /// </summary>
    public bool Get_Luck(int index)
    {
        if (index==20)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// True only for indexes 21, 22 and 23.
    /// </summary>
    public bool Get_Devil(int index)
    {
        if (index==21||index==22||index==23)
        {
            return true;
        }

        return false;
    }
    public bool Get_Luck(Card_Ctrl type)
    {
        if (type == Card_Ctrl.Luck_sanye)
        {
            return true;
        }

        return false;
    }
    private string goUrl = "http://203.0.113.10:80/Updata_Myself_Rank";

    /// <summary>
    /// Posts the name and stored best score synchronously on the calling thread, reusing the dic
    /// field; a failure is only printed.
    /// </summary>
    public void Updata_max()
    {
        dic = new Dictionary<string, string>() { { "name", Scane_Mess.Instate.Name }, { "score", Scane_Mess.Instate.MaxScore + "" } };
        try
        {
            HTTP.Post(goUrl, dic);
        }
        catch (Exception e)
        {
            print("上传出错");
        }
    }

    /// <summary>
    /// Linear scan of the owned cards: true at the first entry of the same type, false for an empty
    /// list.
    /// </summary>
    public bool Cheak_ISre(Card_Ctrl card)
    {
        foreach (var cards in Scane_Mess.Instate.card_type_list)
        {
            if (card == cards.card_type)
            {
                return true;
            }


        }

        return false;
    }

    public void ChangeWeaspon()
    {
    }

    /// <summary>
    /// Reads the stored count as a string, adds num and saves it; int.Parse throws on non-numeric
    /// data.
    /// </summary>
    public void Add_Devil(int num)
    {
        int devils = int.Parse(Save.Instance.load_Data_Devil());

        devils += num;
        Save.Instance.Save_Data_Devile(devils);
    }


    /// <summary>
    /// Maps indexes 0–30 to cards; any other value, negative included, returns Card_Ctrl.Noon.
    /// </summary>
    public Card_Ctrl GetCard_Ctrl(int num)
    {
        Card_Ctrl card = Card_Ctrl.Noon;
        switch (num)
        {
            case 0:
                card = Card_Ctrl.Att_Card;
                break;
            case 1:
                card = Card_Ctrl.Att_Super;
                break;
            case 2:
                card = Card_Ctrl.Add_Heath_Card;
                break;
            case 3:
                card = Card_Ctrl.Add_Heath_Super;
                break;
            case 4:
                card = Card_Ctrl.Gold_Sword;
                break;
            case 5:
                card = Card_Ctrl.Iron_Axe;
                break;
            case 6:
                card = Card_Ctrl.Protect;
                break;
            case 7:
                card = Card_Ctrl.Speedup;
                break; 
            case 8:
                card = Card_Ctrl.Flame;
                break;
            case 9:
                card = Card_Ctrl.TimeLow;
                break;
            case 10:
                card = Card_Ctrl.Giant_tanks;
                break;
            case 11:
                card = Card_Ctrl.Supplement;
                break;
            case 12:
                card = Card_Ctrl.Nojurct;
                break;
            case 13:
                card = Card_Ctrl.Die_all;
                break;
            case 14:
                card = Card_Ctrl.Go_next;
                break;
            case 15:
                card = Card_Ctrl.cold;
                break;
            case 16:
                card=Card_Ctrl.Bow;
                break;
            case 17:
                card=Card_Ctrl.ChuanSong;
                break;
            case 18:
                card=Card_Ctrl.FaZhang;
                break;
            case 19:
                card=Card_Ctrl.Luck_sanye;
                break;
            case 20:
                card=Card_Ctrl.devil;
                break;
            case 21:
                card=Card_Ctrl.Devil_Att;
                break;
            case 22:
                card=Card_Ctrl.Devil_Diyu;
                break;
            case 23:
                card=Card_Ctrl.Bow_Lianshe;
                break;
            case 24:
                card=Card_Ctrl.Bow_CLSS;
                break;
            case 25:
                card=Card_Ctrl.BuWen_Shiji;
                break;
            case 26:
                card=Card_Ctrl.Devil_Zhufu;
                break;
            case 27:
                card=Card_Ctrl.Duqi;
                break;
            case 28:
                card=Card_Ctrl.XiuLi;
                break;
            case 29:
                card=Card_Ctrl.ShiZhong;
                break;
            case 30:
                card=Card_Ctrl.Linghun_Xianji;
                break;
        }

        return card;
    }

    /// <summary>
    /// True when the id is in unlock_Player, which Start loads from the save, so the list must be
    /// loaded before this is called.
    /// </summary>
    public bool Get_Player_Type(int player_Type)
    {
        foreach (var unlocked in unlock_Player)
        {
            if (unlocked==player_Type)
            {
                return true;
            }
        }

        return false;
    }
}
