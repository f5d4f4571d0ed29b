/*
 * Keeps the player's hand as the Cards array of card objects. Add_Card and Update_Cards grow or
 * shrink that array by copying it into a new one, then Card_Updata_Index renumbers every Card so
 * each knows its slot. The roll-out button and the space key fan the hand out with DOTween moves
 * and rotations, zoom the camera and slow time, and Card_GO_Back stacks the cards off to the side
 * again; Now_Roll_Out and Cando_Button are cleared and restored by those tween completions. Start
 * fills Card_type_list with the Card_Ctrl names, wires the button, then rebuilds the hand from
 * Scane_Mess or a level save depending on the load type. Add_New_Card lets pending plus held cards
 * reach four, Beyond_Cards and Bey_Card_Do enlarge a card and then seat it in slot 3, and
 * Get_Card_enum, Get_Card_Quality and Init_Card map card types to display data, rarity tiers and
 * numbered entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
// 卡片管理器脚本
public class Card_Manger : MonoBehaviour
{
    //数字转字符串的集合
    public List<string> Card_type_list;

    //是否在超过操作
    public bool Beyond;
    //手牌数组，存储当前拥有的卡片数量
    public GameObject[] Cards;

    //卡牌icon
    public GameObject[] Card_icon;

    //当角按钮，用来展开卡片
    public Button Card_rool_out;

    //static实例化
    public static Card_Manger Instance;

    //所需摄像机
    public Camera camera;

    //左上角控制板
    public GameObject Move_UI;

    //绑定卡牌名字和制作卡牌方法
    public List<Card_index> Card_All_Index;

    //新卡GameObject对象
    public GameObject New_Card;

    //黑板UI
    public Image Delete_obj;

    //是否为主城
    public bool IsMainCtiy;

    //是否正在学习
    public bool Is_Teatching;

    //读取游戏
    public Save_Game load;

    //KO玩家的游戏数据
    public GameObject gameeee;

    //玩家
    public Player Player_this;

    //卡牌压缩到屏幕边缘
    public GameObject Card_Mess_game;

    /// <summary>
    /// True while the hand is fanned out. Card_Roll_Out sets it, and the completion callback of the
    /// last rotation in Card_GO_Back clears it. The roll-out button listener reads it to choose
    /// between fanning out and stacking back.
    /// </summary>
    public bool Now_Roll_Out;

    //卡牌放大对象
    public GameObject Bey_Card;

    //卡牌放大对象
    public GameObject Dont_Move_cards;

    //卡牌放大对象
    public GameObject Beython_Game;

    //开局手牌缩小状态
    public GameObject Card_Perfet;

    /// <summary>
    /// Only Cards_Set touches this object, placing it at a world position with z forced to 0.
    /// </summary>
    public GameObject Card222;

    //未发现预制组
    public GameObject No_find;
    //卡牌内容数组
    public Sprite[] Images;

    /// <summary>
    /// Gate for the roll-out button's main branch. Each animation start sets it false, and a tween
    /// completion sets it true again, so a click during a running fan or stack animation only
    /// reaches the tutorial hooks and GeBuLin_Set_LH.
    /// </summary>
    public bool Cando_Button = true;

    /// <summary>
    /// Records the type most recently passed to Add_New_Card when that call actually created a new
    /// card object.
    /// </summary>
    public Card_Ctrl beyond_card = Card_Ctrl.Att_Card;

    /// <summary>
    /// New card objects created by Add_New_Card that are not yet in Cards. Their count is added to
    /// Cards.Length when deciding whether another card may be offered. Bey_Card_Do removes an entry
    /// before destroying it.
    /// </summary>
    public List<GameObject> New_Cardslist = new List<GameObject>();

    //创建一个类，用来装union字典
    public class Card_Mess
    {
        //卡牌sprite
        public Sprite image { get; set; }

        //卡片名称
        public string Cards_Name { get; set; }

        //卡牌描述
        public string Card_mess { get; set; }

        //卡片描述墙
        public string Card_Boom { get; set; }

        //卡片类型
        public string Tile { get; set; }

        //卡片icon
        public GameObject Game_Icon { get; set; }

    }

    /// <summary>
    /// Scratch reference reused by Init_Card; each entry replaces it with a new Card_index before
    /// being added, so the list holds distinct objects.
    /// </summary>
    Card_index card_Index;

    /// <summary>
    /// Publishes this component as Instance during Awake, so other scripts can reach it from their
    /// own Start.
    /// </summary>
    private void Awake()
    {
        //实例化
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        //初始化数据
        Player_this = Player.Instace;

        // Replaces any list assigned in the inspector with a fresh one, so Init_Card must run
        // after this line to fill it.
        Card_All_Index = new List<Card_index>();

        // Builds the 32 numbered Card_index entries, from 0 to 31.
        Init_Card();

        // Appends every Card_Ctrl name in declaration order. Get_card_index returns positions in
        // this list, so any entries already present from the inspector come first and shift every
        // later position by that count.
        foreach (var name in System.Enum.GetNames(typeof(Card_Ctrl)))
        {
            // The list is appended to, not cleared, so it keeps whatever it held before Start.
            Card_type_list.Add(name);
        }
        //添加卡牌面板监听事件
        Card_rool_out.onClick.AddListener(() =>
        {
            // Tutorial hooks run on every click, even when Cando_Button is false. Step 3 fires for
            // Types 0 and step 6 for Types 1.
            if (Is_Teatching && Teaching_Take.Instace.Types == 0)
            {
                FindObjectOfType<Teaching_Take>().DoTake3();
            }
            if (Is_Teatching && Teaching_Take.Instace.Types == 1)
            {
                FindObjectOfType<Teaching_Take>().DoTake6();
            }
            // Only this branch fans out or stacks the hand; while an animation runs, Cando_Button
            // is false and a click skips it.
            if (Cando_Button)
            {
                //是否能查看新迭代的卡牌
                if (UI_View_Cotrl.Instace != null)
                {
                    // This view type is overwritten right away by LaJi or Normal in the branch
                    // below, and later again by Wait_Show_This.
                    UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Hide_Show_Card);
                }
                // Not fanned out yet: show the hand using the current card count as the layout
                // case.
                if (!Now_Roll_Out)
                {
                    if (UI_View_Cotrl.Instace != null)
                    {
                        UI_View_Cotrl.Instace.Set_Type(Game_View_Type.LaJi);
                    }
                    // Sets Now_Roll_Out and clears Cando_Button, then starts the fan tweens whose
                    // completion re-enables the button.
                    Card_Roll_Out(Cards.Length);

                    // After 0.8 seconds this resets the view type to ZhanKai, unless Beyond is
                    // set.
                    StartCoroutine(Wait_Show_This());

                    View_manger.Instace.Hidden_UI(false);
                }
                else
                {
                    if (UI_View_Cotrl.Instace != null)
                    {
                        UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Normal);
                    }

                    // Stacks the hand back; the tween completion clears Now_Roll_Out, so the next
                    // click fans out again.
                    Card_GO_Back(Cards.Length);

                    View_manger.Instace.Hidden_UI(true);

                    StartCoroutine(Wait_Show_This());
                }
            }

            // Runs on every click, so cards of type Linghun_Xianji always get a value based on the
            // current enemy count whenever the button is pressed.
            GeBuLin_Set_LH();
        });
        // Numbers whatever cards the Cards array already holds. It runs before the main-city
        // return, so the main city also gets indexed cards.
        Card_Updata_Index();
        //初始化卡牌种类4种
        if (IsMainCtiy)
        {
            // The main city keeps the hand as configured and skips every restore path below.
            return;
        }
        // Reset and ReLoad give the scene's starting cards. Next carries over the previous floor's
        // hand, weapon, coins, health, level and counts. A value of 0 in card1..card3 means no card.
        if (Scane_Mess.Instate.Loadtype == LoadMap.Reset || Scane_Mess.Instate.Loadtype == LoadMap.ReLoad)
        {
            // Starting cards are given only when a Scane_Mess exists, the game is not in Model1
            // mode and no save is being restored.
            if (FindObjectOfType<Scane_Mess>() != null && !Game_Manger.game_Manger.Is_Model1 && !Scane_Mess.Instate.isLoad)
            {
                //在最初创建时还会判断场景物体带的卡牌
                if (Scane_Mess.Instate.card1 != 0)
                {
                    // Each Add_Card call also runs Card_GO_Back with the new length, so adding
                    // three cards starts three stacking animations one after another.
                    Add_Card(Scane_Mess.Instate.card1);
                }
                if (Scane_Mess.Instate.card2 != 0)
                {
                    Add_Card(Scane_Mess.Instate.card2);
                }
                if (Scane_Mess.Instate.card3 != 0)
                {
                    Add_Card(Scane_Mess.Instate.card3);
                }
            }
        }
        else if (Scane_Mess.Instate.Loadtype == LoadMap.Next)
        {
            //上一层背包内容继承
            if (FindObjectOfType<Scane_Mess>() != null && !Game_Manger.game_Manger.Is_Model1 && !Scane_Mess.Instate.isLoad)
            {
                // Re-adds the carried-over hand in saved order; each card gets the next slot at
                // the end of Cards.
                foreach (var item in Scane_Mess.Instate.SaveCards)
                {
                    Add_Card(item);
                }
                // Level and the enemy and card counters carry over only together with the hand,
                // under the same conditions.
                Game_Manger.game_Manger.Now_Level = Scane_Mess.Instate.Now_Level;
                Total.total.Emeny_num = Scane_Mess.Instate.Emeny_num;
                Total.total.Card_num = Scane_Mess.Instate.Card_num;
            }
            // Weapon, coins and delayed health are applied for every Next load, even when a save
            // is being restored or Model1 is on.
            ChangeWeaspon(Scane_Mess.Instate.WeasponId);
            YinCoinManger.instance.SetYinCoin(Scane_Mess.Instate.Coin);
            // Invoke uses the method name as a string, so renaming SetTempHp breaks this call
            // without a compile error. It runs 0.3 seconds later.
            Invoke("SetTempHp", .3f);
        }
        //初始化就给的卡牌
        if (FindObjectOfType<Scane_Mess>() != null && Game_Manger.game_Manger.Is_Model1 && !Scane_Mess.Instate.isLoad && Game_Manger.game_Manger.Is_DiXiaShi)
        {
            if (Scane_Mess.Instate.card1 != 0)
            {
                Add_Card(Scane_Mess.Instate.card1);
            }
            if (Scane_Mess.Instate.card2 != 0)
            {
                Add_Card(Scane_Mess.Instate.card2);
            }
            if (Scane_Mess.Instate.card3 != 0)
            {
                Add_Card(Scane_Mess.Instate.card3);
            }
        }

        // Restoring a save overrides the level, counters, weapon, health and hand. The save is
        // then deleted and isLoad cleared, so this restore runs only once per save.
        if (Scane_Mess.Instate.isLoad && !Game_Manger.game_Manger.Is_Model1)
        {
            // Reads the current level's save; its fields drive everything up to the deletion
            // below.
            load = Save.Instance.load_Data_Now_Level();

            Game_Manger.game_Manger.Now_Level = load.Level;

            // Restores which map and sub-map the view shows.
            View_manger.Instace.SetLevel(load.MapID, load.MapSid);

            Total.total.Emeny_num = load.Emeny_num;

            Total.total.Card_num = load.Card_num;

            // Same mapping as ChangeWeaspon. Saved type 0 selects weapon 2 with attack 1, 1
            // selects weapon 0 with attack 2, and 2 selects weapon 1 with attack 3. Type 3 sets
            // the Set_D flag, the Gong bow view and a count of 10, and type 4 shows the Fazhang
            // bow. Any other value changes nothing.
            switch (load.Weapon_type)
            {
                case 0:
                    Total.total.Weapon_type = 0;
                    Player_this.Set_Weapon(2);
                    Game_Manger.game_Manger.Set_Att(1);
                    break;
                case 1:
                    Total.total.Weapon_type = 1;
                    Player_this.Set_Weapon(0);
                    Game_Manger.game_Manger.Set_Att(2);
                    break;
                case 2:
                    Total.total.Weapon_type = 2;
                    Player_this.Set_Weapon(1);
                    Game_Manger.game_Manger.Set_Att(3);
                    break;
                case 3:
                    Total.total.Weapon_type = 3;
                    Player_this.Set_D(true);
                    View_manger.Instace.Set_Bow(false, Weaspon_Far_Type.Gong);
                    Player_this.Dont_Injure_num = 10;
                    break;
                case 4:
                    Total.total.Weapon_type = 4;
                    View_manger.Instace.Set_Bow(true, Weaspon_Far_Type.Fazhang);
                    break;

            }

            // Health is applied now and again through load_he 0.3 seconds later.
            Player.Instace.Heath = load.Heath;
            View_manger.Instace.SetHeatd(load.Heath);

            // Saved cards are appended after any cards already in Cards, each with its own
            // stacking animation.
            foreach (var item in load.allCard)
            {
                Add_Card(item);
            }

            // load_he reads the load field, so that field must keep this save until the delayed
            // call runs.
            Invoke("load_he", 0.3f);

            // Deleting the save and clearing isLoad together make a reload of the scene take the
            // normal start path instead.
            Save.Instance.Delet_Now_Level();
            Scane_Mess.Instate.isLoad = false;
        }

    }

    /// <summary>
    /// Invoked 0.3 seconds after a Next load. It applies the carried-over temporary health and
    /// reloads the saved buff list into the buff UI.
    /// </summary>
    public void SetTempHp()
    {
        View_manger.Instace.SetHeath(Scane_Mess.Instate.TempHP);
        Ctrl_Buff_UI.Instance.LoadBuffData(Scane_Mess.Instate.BuffdataList);
    }

    /// <summary>
    /// Waits 0.8 seconds, then, unless a card is enlarged through Beyond_Cards, sets the view type
    /// to Normal and then ZhanKai, leaving ZhanKai in place. Both the roll-out button and
    /// Add_New_Card start it.
    /// </summary>
    IEnumerator Wait_Show_This()
    {

        // Uses scaled time, so a slowed time scale from Time_Low stretches this delay.
        yield return new WaitForSeconds(0.8f);
        if (!Beyond)
        {
            //是否能查看新迭代的卡牌
            if (UI_View_Cotrl.Instace != null)
            {
                UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Normal);
            }
            if (UI_View_Cotrl.Instace != null)
            {
                UI_View_Cotrl.Instace.Set_Type(Game_View_Type.ZhanKai);
            }
        }
    }

    /// <summary>
    /// Invoked 0.3 seconds after a save restore. It writes the saved health to the player and the
    /// health view again.
    /// </summary>
    public void load_he()
    {
        Player.Instace.Heath = load.Heath;
        View_manger.Instace.SetHeatd(load.Heath);
    }

    public void WaitCreat()
    {
    }

    /// <summary>
    /// Applies a weapon type from 0 to 4 to the shared totals, the player and the attack value.
    /// Example: 2 stores type 2, selects player weapon 1 and sets attack 3. Values outside 0 to 4
    /// match no case and change nothing.
    /// </summary>
    public void ChangeWeaspon(int Weapon_type)
    {
        switch (Weapon_type)
        {
            case 0:
                Total.total.Weapon_type = 0;
                Player_this.Set_Weapon(2);
                Game_Manger.game_Manger.Set_Att(1);
                break;
            case 1:
                Total.total.Weapon_type = 1;
                Player_this.Set_Weapon(0);
                Game_Manger.game_Manger.Set_Att(2);
                break;
            case 2:
                Total.total.Weapon_type = 2;
                Player_this.Set_Weapon(1);
                Game_Manger.game_Manger.Set_Att(3);
                break;
            case 3:
                Total.total.Weapon_type = 3;
                // Type 3 does not call Set_Weapon or Set_Att; it sets the Set_D flag, shows the
                // Gong bow view in its false state and sets Dont_Injure_num to 10.
                Player_this.Set_D(true);
                View_manger.Instace.Set_Bow(false, Weaspon_Far_Type.Gong);
                Player_this.Dont_Injure_num = 10;
                break;
            case 4:
                Total.total.Weapon_type = 4;
                // Type 4 only shows the Fazhang bow view and records the type; it changes neither
                // the player weapon nor the attack value.
                View_manger.Instace.Set_Bow(true, Weaspon_Far_Type.Fazhang);
                break;
        }
    }

    //创建新卡牌对象
    public void Add_New_Card(GameObject pos, Card_Ctrl type)
    {
        //限制只能有额外拥有一张卡片
        if (New_Cardslist.Count >= 1 && New_Cardslist[0] == null)
        {
            // Unity compares a destroyed object equal to null, so a first entry already destroyed
            // elsewhere is dropped before counting. Only index 0 is checked.
            New_Cardslist.RemoveAt(0);
        }

        // Pending plus held cards must stay under four. Example: 2 held and 1 pending gives 3, so
        // a card is created; 3 held and 1 pending gives 4, so none is.
        if (New_Cardslist.Count + Instance.Cards.Length < 4)
        {
            //是否能查看新迭代的卡牌
            if (UI_View_Cotrl.Instace != null)
            {
                // Switches the view to the new-card screen. Wait_Show_This later moves it to
                // ZhanKai unless Beyond is set.
                UI_View_Cotrl.Instace.Set_Type(Game_View_Type.New_Card_UI);
            }
            //禁用顶部打开功能
            Card_rool_out.gameObject.SetActive(false);
            StartCoroutine(Wait_Show_This());
            // Uses Camera.main rather than the camera field to turn the source object's world
            // position into the screen point the new card starts from.
            Vector3 pos_screen = Camera.main.WorldToScreenPoint(pos.transform.position);
            GameObject new_card = Instantiate(this.New_Card);
            // The new card is parented to this manager's parent, beside the hand rather than
            // inside it. It joins Cards only through code elsewhere.
            new_card.transform.parent = transform.parent.transform;
            new_card.GetComponent<Go_CardPack>().Go_Cards(pos_screen, type);
            New_Cardslist.Add(new_card);
            beyond_card = type;
        }

        // Offers one card beyond a full hand. Example: 4 held and 0 pending fails the check above
        // (4 < 4 is false) and passes this one. If the first branch just added a card, the list
        // count is no longer 0, so one call never creates two cards.
        if (New_Cardslist.Count == 0 && Instance.Cards.Length == 4)
        {
            //是否能查看新迭代的卡牌
            if (UI_View_Cotrl.Instace != null)
            {
                UI_View_Cotrl.Instace.Set_Type(Game_View_Type.New_Card_UI);
            }
            StartCoroutine(Wait_Show_This());
            //禁用顶部打开功能
            Card_rool_out.gameObject.SetActive(false);
            Vector3 pos_screen = Camera.main.WorldToScreenPoint(pos.transform.position);
            GameObject new_card = Instantiate(this.New_Card);
            new_card.transform.parent = transform.parent.transform;
            new_card.GetComponent<Go_CardPack>().Go_Cards(pos_screen, type);
            beyond_card = type;
            New_Cardslist.Add(new_card);
        }
    }


    // Update is called once per frame
    void Update()
    {
        // The space key fans out the whole hand, as the roll-out button does.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Nothing checks Now_Roll_Out or Cando_Button here, so pressing space while already
            // fanned out starts the fan animation again.
            Card_Roll_Out(Cards.Length);
        }

    }

    /// <summary>
    /// 黑板控制
    /// </summary>
    /// <param name="showed"></param>
    public void Show_Delet_Obj(bool showed, bool shwoall = false)
    {
        // Fades the Delete_obj image over 0.5 seconds: alpha 0.3 when shown normally, 1 when
        // shwoall is true, and 0 when hidden.
        if (showed)
        {
            if (!shwoall)
            {
                Delete_obj.DOFade(0.3f, 0.5f);
            }
            else
            {
                Delete_obj.DOFade(1f, 0.5f);
            }

        }
        else
        {
            Delete_obj.DOFade(0f, 0.5f);
        }
    }
    /// <summary>
    /// 卡片功能
    /// </summary>
    public void Card_Roll_Out(int num)
    {
        //减速
        Move_UI.SetActive(false);
        // Slows game time while the hand is open; Time_Normal in the stacking completions restores
        // it.
        Time_manger.time_Manger.Time_Low(false);
        //放大镜头视野
        camera.DOOrthoSize(7.5f, 0.5f);
        camera.transform.DOLocalMoveY(-1.23f, 0.5f);
        //卡片都弹出
        Now_Roll_Out = true;
        //先不让他点了
        Cando_Button = false;

        //等0.3秒让卡片出来再说
        StartCoroutine(WaitCanSee());
        // num picks the fan layout; callers pass Cards.Length, and counts above 4 match no layout
        // case.
        Card_Root_out_Anim(num);
    }

    IEnumerator WaitCanSee()
    {
        // Waits 0.3 seconds of scaled time so the cards start moving before the button image dims.
        yield return new WaitForSeconds(0.3f);
        // Dims the first child image of the roll-out button to half alpha; card_Fade_Out later
        // fades the same image to 0.
        Card_rool_out.transform.GetChild(0).GetComponent<Image>().DOFade(0.5f, 0.5f);
    }


    //卡片可被检测抢去，但是拖动会有问题
    public void CanRo(bool iss)
    {
        // Turns dragging on or off for every held card. Each card needs a DragUI component and at
        // least two children, because child 1 is shown or hidden with the same flag.
        foreach (var item in Cards)
        {
            item.GetComponent<DragUI>().enabled = iss;
        }

        foreach (var item in Cards)
        {
            item.transform.GetChild(1).gameObject.SetActive(iss);
        }

    }


    /// <summary>
    /// 替换卡牌
    /// </summary>
    /// <param name="be_replaced">被替换的卡牌</param>
    /// <param name="Replaced">用来替换的卡牌</param>
    public void Card_Replace(GameObject be_replaced, GameObject Replaced)
    {

    }

    //还原形参
    public void Card_GO_Back(int num)
    {
        // Shows the general UI and the top-left panel again and shrinks the Card_Mess_game panel
        // to zero.
        View_manger.Instace.Hidden_UI(true);
        Move_UI.SetActive(true);
        Card_Mess_game.gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.3f);
        //缩回镜头视野
        camera.DOOrthoSize(6f, 0.5f);
        camera.transform.DOLocalMoveY(0, 0.5f);
        //先不让他点了
        Cando_Button = false;

        // Dragging is turned off first, so no card can be grabbed while the stack animation runs.
        CanRo(false);
        card_Fade_Out(0.3f);
        foreach (var item in Cards)
        {
            // Every card slides to the same local point (800, 100) in 0.4 seconds, stacking them
            // off to the side.
            item.GetComponent<RectTransform>().DOLocalMove(new Vector3(800, 100, 0), 0.4f);
        }

        // The rotation chosen depends on num. For each count, only the last card's rotation has
        // the completion that restores normal time, Now_Roll_Out and Cando_Button.
        switch (num)
        {
            case 0:
                // With no cards there is no tween to wait for, so the flags reset at once and
                // Time_Nor restores time after 0.5 seconds.
                Now_Roll_Out = false;
                Cando_Button = true;
                Invoke("Time_Nor", 0.5f);
                break;
            case 1:
                Cards[0].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 90), 0.6f).OnComplete(() =>
                {
                    Time_manger.time_Manger.Time_Normal();
                    Now_Roll_Out = false;
                    Cando_Button = true;
                }); ;
                break;
            case 2:
                Cards[0].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 100), 0.6f);
                Cards[1].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 90), 0.6f).OnComplete(() =>
                {
                    Time_manger.time_Manger.Time_Normal();
                    Now_Roll_Out = false;
                    Cando_Button = true;
                }); ;

                break;
            case 3:
                // With three cards, card 0's completion already re-enables the button; card 1's
                // completion then does the full reset.
                Cards[0].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 100), 0.6f).OnComplete(() =>
                {
                    Cando_Button = true;
                }); ;
                Cards[2].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 90), 0.6f);
                Cards[1].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 80), 0.6f).OnComplete(() =>
                {
                    Time_manger.time_Manger.Time_Normal();
                    Now_Roll_Out = false;
                    Cando_Button = true;
                }); ;

                break;
            case 4:
                Cards[0].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 100), 0.6f);
                Cards[1].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 90), 0.6f);
                Cards[2].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 80), 0.6f);
                Cards[3].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 90), 0.6f).OnComplete(() =>
                {
                    Time_manger.time_Manger.Time_Normal();
                    Now_Roll_Out = false;
                    Cando_Button = true;
                }); ;

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Fades the roll-out button's first child image to alpha 0 over the given duration; 0 makes
    /// the change immediate.
    /// </summary>
    void card_Fade_Out(float duration)
    {
        Card_rool_out.transform.GetChild(0).GetComponent<Image>().DOFade(0f, duration);
    }

    /// <summary>
    /// Target of the delayed Invoke in Card_GO_Back for an empty hand; restores time and shows the
    /// general UI.
    /// </summary>
    public void Time_Nor()
    {
        Time_manger.time_Manger.Time_Normal();
        View_manger.Instace.Hidden_UI(true);
    }

    /// <summary>
    /// Hides the Beython_Game panel only if it is currently active.
    /// </summary>
    public void Hide_Bey_Game()
    {
        if (Beython_Game.active)
        {
            Beython_Game.SetActive(false);
        }
    }

    /// <summary>
    /// Same stacking as Card_GO_Back, but the camera change, the fade and the move to (758, 100)
    /// all take zero time. The rotations still take 0.5 seconds, so the flags and time reset only
    /// after that. It does not call Hidden_UI.
    /// </summary>
    public void Card_GO_Back_No_Anim(int num)
    {
        Move_UI.SetActive(true);
        //缩回镜头视野
        camera.DOOrthoSize(6f, 0);
        camera.transform.DOLocalMoveY(0, 0);
        //先不让他点了
        Cando_Button = false;

        CanRo(false);

        card_Fade_Out(0f);
        foreach (var item in Cards)
        {
            item.GetComponent<RectTransform>().DOLocalMove(new Vector3(758, 100, 0), 0);
        }


        switch (num)
        {
            case 1:
                Cards[0].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 90), 0.5f).OnComplete(() =>
                {
                    Time_manger.time_Manger.Time_Normal();
                    Now_Roll_Out = false;
                    Cando_Button = true;
                }); ;
                break;
            case 2:
                Cards[0].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 100), 0.5f);
                Cards[1].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 90), 0.5f).OnComplete(() =>
                {
                    Time_manger.time_Manger.Time_Normal();
                    Now_Roll_Out = false;
                    Cando_Button = true;
                }); ;

                break;
            case 3:
                Cards[0].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 100), 0.5f).OnComplete(() =>
                {
                    Cando_Button = true;
                }); ;
                Cards[2].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 90), 0.5f);
                Cards[1].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 80), 0.5f).OnComplete(() =>
                {
                    Time_manger.time_Manger.Time_Normal();
                    Now_Roll_Out = false;
                    Cando_Button = true;
                }); ;

                break;
            case 4:
                Cards[0].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 100), 0.5f);
                Cards[1].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 90), 0.5f);
                Cards[2].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 80), 0.5f);
                Cards[3].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 90), 0.5f).OnComplete(() =>
                {
                    Time_manger.time_Manger.Time_Normal();
                    Now_Roll_Out = false;
                    Cando_Button = true;
                }); ;

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 卡牌超越op功能
    /// </summary>
    /// <param name="beyond"></param>
    public void Beyond_Cards(GameObject beyond)
    {

        // Kept so Bey_Card_Do can later seat this same card.
        Bey_Card = beyond;

        // Horizontal local position the enlarged card moves to.
        float Sa = -150;

        View_manger.Instace.Hidden_UI(false);

        // Enlarges the card to 2.4 by 3.1 while it moves; its message appears only after the move
        // finishes.
        beyond.GetComponent<RectTransform>().DOScale(new Vector3(2.4f, 3.1f, 0), 0.5f);
        beyond.GetComponent<RectTransform>().DOLocalMove(new Vector3(Sa, 100, 0), 0.5f).OnComplete(() =>
        {
            beyond.GetComponent<Go_CardPack>().Show_Mess();
        });

        // Shows the Beython_Game panel if it is hidden; Hide_Bey_Game hides it again.
        if (!Beython_Game.active)
        {
            Beython_Game.SetActive(true);
        }
        // Fans out the current hand behind the enlarged card.
        Card_Roll_Out(Cards.Length);
        // Set after the fan-out starts. While true, Wait_Show_This leaves the view type alone, so
        // the Beyond view set below stays until Bey_Card_Do clears it.
        Beyond = true;

        //是否能查看新迭代的卡牌
        if (UI_View_Cotrl.Instace != null)
        {
            UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Beyond);
        }
    }

    public void Bey_Card_Do()
    {
        // Does nothing when no card was enlarged, or once a previous call has destroyed it and
        // Unity reports it as null.
        if (Bey_Card != null)
        {
            Bey_Card.GetComponent<Go_CardPack>().End_Mess();

            // Moves, scales and turns the enlarged card toward the rightmost slot of the four-card
            // fan over about 0.7 to 0.8 seconds.
            Bey_Card.gameObject.GetComponent<RectTransform>().DOLocalMove(new Vector3(270, -367), 0.7f);
            Bey_Card.GetComponent<RectTransform>().DOScale(new Vector3(2.8f, 3.6f, 0), 0.8f);
            // Puts cards 0 to 2 into the four-card fan positions, so Cards must hold at least
            // three cards here.
            Card_Root_out_Anim_Re();
            Bey_Card.gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, -33), 0.7f).OnComplete(() =>
            {
                // Add_Re reads Cards[3], so a fourth card must be in Cards by the time this
                // completion runs.
                Add_Re();
                Instance.Beyond = false;
                // Removed from the pending list before destruction, so that list no longer counts
                // it toward the four-card limit.
                Instance.New_Cardslist.Remove(Bey_Card);
                Destroy(Bey_Card);
                // Hides the Dont_Move_cards object once the card is seated.
                Instance.Dont_Move_cards.SetActive(false);
                //是否能查看新迭代的卡牌
                if (UI_View_Cotrl.Instace != null)
                {
                    UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Show_Card_UI);
                }
            });
        }

    }

    //添加卡牌
    public void Add_Card(Card_Ctrl card_Ctrl, bool No_Anim = false)
    {
        // New cards are built from the Card_Perfet prefab, not from New_Card.
        GameObject new_card = Instantiate(Card_Perfet);
        GameObject[] oldCards = Cards;
        // Grows the array by one and copies the old cards in order. Example: 2 cards become a
        // 3-slot array with the new card in slot 2.
        Cards = new GameObject[Cards.Length + 1];
        for (int i = 0; i < oldCards.Length; i++)
        {
            Cards[i] = oldCards[i];
        }

        new_card.GetComponent<Card>().card_Catrl = card_Ctrl;
        // Setting transform.parent this way keeps the card's world position; the next line then
        // fixes its local scale.
        new_card.transform.parent = transform;
        new_card.transform.localScale = new Vector3(2.73f, 3.66f, 0);
        Cards[Cards.Length - 1] = new_card;

        //卡片属性更新
        Card_Updata_Index();
        // The new length picks the stacking layout, so after the fifth card no layout case
        // matches.
        if (!No_Anim)
        {
            Card_GO_Back(Cards.Length);
        }
        else
        {
            Card_GO_Back_No_Anim(Cards.Length);
        }
    }

    //添加卡牌
    public void Add_Card_Re(Card_Ctrl card_Ctrl, int num)
    {
        // Same growth and numbering as Add_Card, but it starts no stacking animation; num is not
        // read.
        GameObject new_card = Instantiate(Card_Perfet);
        GameObject[] oldCards = Cards;
        Cards = new GameObject[Cards.Length + 1];
        for (int i = 0; i < oldCards.Length; i++)
        {
            Cards[i] = oldCards[i];
        }

        new_card.GetComponent<Card>().card_Catrl = card_Ctrl;
        new_card.transform.parent = transform;
        new_card.transform.localScale = new Vector3(2.73f, 3.66f, 0);
        Cards[Cards.Length - 1] = new_card;
        //卡片属性更新
        Card_Updata_Index();
    }

    public void Card_Move(Material material)
    {
    }

    /// <summary>
    /// 使用卡片
    /// </summary>
    /// <param name="dex">下标</param>
    /// <param name="card">卡片</param>
    /// <param name="re">重新播放动画</param>
    public void Card_Des(int dex, GameObject card, bool re = false)
    {
        // The roll-out button is hidden while a card is used; CardDesCon shows it again only when
        // no UI_View_Cotrl exists.
        Instance.Card_rool_out.gameObject.SetActive(false);

        // Counts every used card in the shared totals; Next loads carry this counter over.
        Total.total.Card_num++;

        card.GetComponent<Card>().Des();
        // Destruction waits 0.7 seconds, while the array removal below happens at once, so Cards
        // drops the card before its object is gone.
        StartCoroutine(CardDesCon(card));
        // dex must be the card's current slot, as set by Card_Updata_Index, or a different card is
        // removed from the array.
        Update_Cards(dex, re);
    }

    IEnumerator CardDesCon(GameObject card)
    {
        yield return new WaitForSeconds(0.7f);
        // Destroys the card's drag icon, if it has one, before the card itself.
        if (card.GetComponent<DragUI>().Icon != null)
        {
            Destroy(card.GetComponent<DragUI>().Icon.gameObject);
        }
        Destroy(card);

        if (UI_View_Cotrl.Instace == null)
        {
            Instance.Card_rool_out.gameObject.SetActive(true);
        }

    }


    /// <summary>
    /// 卡牌补充
    /// </summary>
    public void Supple_Cards()
    {
        // Invoke by name: renaming Supple_Card_True breaks this without a compile error. The
        // supply starts after 1 second of scaled time.
        Invoke("Supple_Card_True", 1);
    }

    public void Supple_Card_True()
    {
        // One random card is offered per empty slot, up to 4: Add_New_Card lets pending plus held
        // cards reach 4. An empty card_type_list makes Range(0,0) return 0 and the indexing throws.
        List<Cards_Type> cards_index = Scane_Mess.Instate.card_type_list;

        // Cards does not change inside this loop, so the bound stays fixed. Example: 1 held card
        // gives 3 offers, each passing the pending-plus-held check at 1, 2 and 3. With 4 held
        // cards the loop does not run.
        for (int i = 0; i < 4 - Cards.Length; i++)
        {
            Instance.Add_New_Card(gameObject, cards_index[UnityEngine.Random.Range(0, cards_index.Count)].card_type);
        }
        // Shows the general UI again after the offers are made.
        View_manger.Instace.Hidden_UI(true);
    }



    /// <summary>
    /// 更新卡牌数量
    /// </summary>
    /// <param name="dex">下标</param>
    public void Update_Cards(int dex, bool Re = false)
    {
        // Shrinks the array by one and skips slot dex. Example: dex 1 in [a, b, c] gives [a, c].
        // An empty hand makes the new size -1, and the array allocation throws.
        GameObject[] oldCards = Cards;
        Cards = new GameObject[Cards.Length - 1];
        for (int i = 0; i < oldCards.Length; i++)
        {
            if (i < dex)
            {
                Cards[i] = oldCards[i];
            }
            // Cards after the removed slot shift one place left; the card in slot dex is copied
            // nowhere.
            if (i > dex)
            {
                Cards[i - 1] = oldCards[i];
            }
        }
        //卡片属性更新
        Card_Updata_Index();

        // When Re is true the hand is re-numbered but not re-fanned.
        if (!Re)
        {
            // Lays out the remaining cards; with 0 left, that layout case stacks the hand back
            // instead.
            Card_Root_out_Anim(Cards.Length);
        }
    }

    /// <summary>
    /// 属性下标更新
    /// </summary>
    public void Card_Updata_Index()
    {
        // Writes each card's array slot into its Card component; every element must be a live
        // object with a Card.
        for (int j = 0; j < Cards.Length; j++)
        {
            Cards[j].GetComponent<Card>().Card_index = j;
        }
    }

    /// <summary>
    /// 检查手牌是否有恶魔的诅咒
    /// </summary>
    /// <returns></returns>
    public bool Cards_Now_Have_Devil()
    {
        // Returns true as soon as any held card has the devil type; an empty hand returns false.
        foreach (var item in Cards)
        {
            if (item.GetComponent<Card>().card_Catrl == Card_Ctrl.devil)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 触发恶魔的诅咒
    /// </summary>
    public void Cards_Reduce_Devil()
    {
        // Every devil card in the hand runs its reduction, not just the first.
        foreach (var item in Cards)
        {
            if (item.GetComponent<Card>().card_Catrl == Card_Ctrl.devil)
            {
                item.GetComponent<Card>().Devil_Reduce();
            }

        }
    }

    /// <summary>
    /// 检查手牌是否出现恶魔牌疯狂增加buff
    /// </summary>
    /// <returns></returns>
    public void Cards_Devile_Add_bnuff()
    {
        // Both Devil_Diyu and Devil_Zhufu cards get the same buff step of 1 for each call.
        foreach (var item in Cards)
        {
            if (item.GetComponent<Card>().card_Catrl == Card_Ctrl.Devil_Diyu)
            {
                item.GetComponent<Card>().Devil_Add_buff(1);
            }
            else if (item.GetComponent<Card>().card_Catrl == Card_Ctrl.Devil_Zhufu)
            {
                item.GetComponent<Card>().Devil_Add_buff(1);
            }
        }
    }
    /// <summary>
    /// 格布林的卡牌灵魂献祭,计算当前牌包内数量
    /// </summary>
    public void GeBuLin_Set_LH()
    {
        foreach (var item in Cards)
        {
            if (item.GetComponent<Card>().card_Catrl == Card_Ctrl.Linghun_Xianji)
            {
                // Integer division counts whole groups of ten enemies. Example: 27 enemies gives
                // 27/10 = 2, then 2*5+5 = 15; 9 enemies gives 5.
                item.GetComponent<Card>().Set_Lh((Total.total.Emeny_num / 10) * 5 + 5);
            }
        }
    }

    /// <summary>
    /// 点击牌包动画
    /// </summary>
    public void Card_Root_out_Anim_Re()
    {
        // Same positions and angles as the first three slots of the four-card layout in
        // Card_Root_out_Anim, leaving slot 3 for Add_Re.
        Cards[0].GetComponent<RectTransform>().DOLocalMove(new Vector3(-509, -395), 0.6f);
        Cards[0].GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 33), 0.6f).OnComplete(() =>
        {
            // Each completion records the reached local position, angle and Limit_Pos on the Card,
            // matching what the full layout stores.
            Cards[0].GetComponent<Card>().Pos = Cards[0].gameObject.GetComponent<RectTransform>().localPosition;
            Cards[0].GetComponent<Card>().Angle = 33;
            Cards[0].GetComponent<Card>().Limit_Pos = -400;
        }); ;

        Cards[1].GetComponent<RectTransform>().DOLocalMove(new Vector3(-358, -336), 0.6f);
        Cards[1].GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 10), 0.6f).OnComplete(() =>
        {
            Cards[1].GetComponent<Card>().Pos = Cards[1].gameObject.GetComponent<RectTransform>().localPosition;
            Cards[1].GetComponent<Card>().Angle = 10;
            Cards[1].GetComponent<Card>().Limit_Pos = -340;
        }); ;

        Cards[2].GetComponent<RectTransform>().DOLocalMove(new Vector3(-162, -330), 0.6f);
        Cards[2].GetComponent<RectTransform>().DORotate(new Vector3(0, 0, -10), 0.6f).OnComplete(() =>
        {
            Cards[2].GetComponent<Card>().Pos = Cards[2].gameObject.GetComponent<RectTransform>().localPosition;
            Cards[2].GetComponent<Card>().Angle = -10;
            Cards[2].GetComponent<Card>().Limit_Pos = -332;
        }); ;
    }

    public void Add_Re()
    {
        // Zero-duration tweens snap card 3 into its slot at -20 degrees; the next rotation then
        // settles it at -33 degrees over 0.3 seconds.
        Cards[3].gameObject.GetComponent<RectTransform>().DOLocalMove(new Vector3(-6, -396), 0f);
        Cards[3].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, -20), 0f);
        Cards[3].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, -33), 0.3f).OnComplete(() =>
        {
            // This completion re-enables dragging and the roll-out button, which Card_Roll_Out had
            // turned off.
            CanRo(true);
            Cando_Button = true;
            Cards[3].GetComponent<Card>().Pos = Cards[3].gameObject.GetComponent<RectTransform>().localPosition;
            Cards[3].GetComponent<Card>().Angle = -33;
            Cards[3].GetComponent<Card>().Limit_Pos = -400;
        }); ;
    }

    /// <summary>
    /// 弹出卡牌飘出动画
    /// </summary>
    public void Card_Root_out_Anim(int num)
    {
        // Lays out 1 to 4 cards in a fan. In every case the last card's completion re-enables
        // dragging and the button, and each card's completion records its final local position,
        // angle and Limit_Pos.
        switch (num)
        {
            case 0:
                // An empty hand re-enables input and then stacks back through Card_GO_Back, whose
                // zero case restores time after 0.5 seconds.
                CanRo(true);
                Cando_Button = true;
                Card_GO_Back(Cards.Length);
                break;
            case 1:
                {
                    // Cached before the tween so the completion writes to this card's Card even if
                    // Cards is replaced in the meantime.
                    Card card_1 = Cards[0].GetComponent<Card>();
                    //判断手牌对应的UI位置
                    Cards[0].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 0), 0.6f).OnComplete(() =>
                    {
                        CanRo(true);
                        Cando_Button = true;
                        card_1.Pos = card_1.gameObject.GetComponent<RectTransform>().localPosition;
                        card_1.Angle = 0;

                        Cards[0].GetComponent<Card>().Limit_Pos = -400;
                    }); ;
                    // The move is started after the rotation, but both last 0.6 seconds and run
                    // together.
                    Cards[0].gameObject.GetComponent<RectTransform>().DOLocalMove(new Vector3(-301, -396), 0.6f);


                }
                break;

            case 2:
                // Two cards sit left of center, tilted 10 and -10 degrees.
                Cards[0].gameObject.GetComponent<RectTransform>().DOLocalMove(new Vector3(-426, -378), 0.6f);
                Cards[0].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 10), 0.6f).OnComplete(() =>
                {
                    Cards[0].GetComponent<Card>().Pos = Cards[0].gameObject.GetComponent<RectTransform>().localPosition;
                    Cards[0].GetComponent<Card>().Angle = 10;

                    Cards[0].GetComponent<Card>().Limit_Pos = -400;
                }); ;

                Cards[1].GetComponent<RectTransform>().DOLocalMove(new Vector3(-252, -385), 0.6f);
                Cards[1].GetComponent<RectTransform>().DORotate(new Vector3(0, 0, -10), 0.6f).OnComplete(() =>
                {
                    CanRo(true);
                    Cando_Button = true;
                    Cards[1].GetComponent<Card>().Pos = Cards[1].gameObject.GetComponent<RectTransform>().localPosition;
                    Cards[1].GetComponent<Card>().Angle = -10;
                    Cards[1].GetComponent<Card>().Limit_Pos = -400;
                }); ;


                break;
            case 3:
                // Three cards spread at 33, 10 and -10 degrees, with the middle card higher.
                Cards[0].gameObject.GetComponent<RectTransform>().DOLocalMove(new Vector3(-406, -384), 0.6f);
                Cards[0].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 33), 0.6f).OnComplete(() =>
                {
                    Cards[0].GetComponent<Card>().Pos = Cards[0].gameObject.GetComponent<RectTransform>().localPosition;
                    Cards[0].GetComponent<Card>().Angle = 33;
                    Cards[0].GetComponent<Card>().Limit_Pos = -400;
                }); ;

                Cards[1].GetComponent<RectTransform>().DOLocalMove(new Vector3(-258, -336), 0.6f);
                Cards[1].GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 10), 0.6f).OnComplete(() =>
                {
                    Cards[1].GetComponent<Card>().Pos = Cards[1].gameObject.GetComponent<RectTransform>().localPosition;
                    Cards[1].GetComponent<Card>().Angle = 10;
                    // The middle card of three gets a Limit_Pos of -345 instead of -400.
                    Cards[1].GetComponent<Card>().Limit_Pos = -345;
                }); ;

                Cards[2].gameObject.GetComponent<RectTransform>().DOLocalMove(new Vector3(-101, -373), 0.6f);
                Cards[2].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, -10), 0.6f).OnComplete(() =>
                {
                    CanRo(true);
                    Cando_Button = true;
                    Cards[2].GetComponent<Card>().Pos = Cards[2].gameObject.GetComponent<RectTransform>().localPosition;
                    Cards[2].GetComponent<Card>().Angle = -10;
                    Cards[2].GetComponent<Card>().Limit_Pos = -400;
                }); ;

                break;
            case 4:
                // Four cards spread at 33, 10, -10 and -33 degrees; the middle two get Limit_Pos
                // -340 and -332.
                Cards[0].gameObject.GetComponent<RectTransform>().DOLocalMove(new Vector3(-509, -395), 0.6f);
                Cards[0].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 33), 0.6f).OnComplete(() =>
                {
                    Cards[0].GetComponent<Card>().Pos = Cards[0].gameObject.GetComponent<RectTransform>().localPosition;
                    Cards[0].GetComponent<Card>().Angle = 33;
                    Cards[0].GetComponent<Card>().Limit_Pos = -400;
                }); ;

                Cards[1].GetComponent<RectTransform>().DOLocalMove(new Vector3(-358, -336), 0.6f);
                Cards[1].GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 10), 0.6f).OnComplete(() =>
                {
                    Cards[1].GetComponent<Card>().Pos = Cards[1].gameObject.GetComponent<RectTransform>().localPosition;
                    Cards[1].GetComponent<Card>().Angle = 10;
                    Cards[1].GetComponent<Card>().Limit_Pos = -340;
                }); ;

                Cards[2].gameObject.GetComponent<RectTransform>().DOLocalMove(new Vector3(-162, -330), 0.6f);
                Cards[2].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, -10), 0.6f).OnComplete(() =>
                {
                    Cards[2].GetComponent<Card>().Pos = Cards[2].gameObject.GetComponent<RectTransform>().localPosition;
                    Cards[2].GetComponent<Card>().Angle = -10;
                    Cards[2].GetComponent<Card>().Limit_Pos = -332;
                }); ;

                Cards[3].gameObject.GetComponent<RectTransform>().DOLocalMove(new Vector3(-6, -396), 0.6f);
                Cards[3].gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, -33), 0.6f).OnComplete(() =>
                {
                    CanRo(true);
                    Cando_Button = true;
                    Cards[3].GetComponent<Card>().Pos = Cards[3].gameObject.GetComponent<RectTransform>().localPosition;
                    Cards[3].GetComponent<Card>().Angle = -33;
                    Cards[3].GetComponent<Card>().Limit_Pos = -400;
                }); ;

                break;
            default:
                break;

        }
    }

    public void Cards_Set(Vector3 world_pos)
    {
        // Drops the z value so the object stays on the 2D plane.
        Card222.transform.position = new Vector3(world_pos.x, world_pos.y, 0);
    }

    /// <summary>
    /// Type 1 and type 2 each set one fixed message on the No_find object. Any other type shows it
    /// with whatever text it already had.
    /// </summary>
    public void Dont_Find(int type = 1)
    {
        if (type == 1)
        {
            No_find.gameObject.GetComponent<Set_Anim_False>().Set_Text("未发现目标");
        }
        else if (type == 2)
        {
            No_find.gameObject.GetComponent<Set_Anim_False>().Set_Text("未解锁");
        }
        No_find.SetActive(true);
    }

    public Card_Mess Get_Card_enum(Card_Ctrl card_Ctrl)
    {
        // Builds a new Card_Mess for the given type. Noon and any type not listed return null, so
        // callers must check for null. Game_Icon is never set here.
        Card_Mess card_Mess = null;
        switch (card_Ctrl)
        {
            case Card_Ctrl.Att_Card:
                card_Mess = new Card_Mess();
                // Each type reads a fixed slot of Images, so the array must reach the highest slot
                // used for the requested type, which is 31.
                card_Mess.image = Images[0];
                card_Mess.Cards_Name = "攻击卡";
                card_Mess.Card_mess = "对敌人造成一点伤害";
                card_Mess.Card_Boom = "它来自最古老的攻击手段";
                card_Mess.Tile = "Attack";
                break;
            case Card_Ctrl.Att_Super:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[1];
                card_Mess.Cards_Name = "伤害卡";
                card_Mess.Card_mess = "对敌人造成三点伤害";
                card_Mess.Card_Boom = "似乎这更有力量";
                card_Mess.Tile = "Attack";
                break;
            case Card_Ctrl.Add_Heath_Card:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[2];
                card_Mess.Cards_Name = "小血瓶";
                card_Mess.Card_mess = "为自己恢复一点生命";
                card_Mess.Card_Boom = "对自己好一点";
                card_Mess.Tile = "Buff";
                break;
            case Card_Ctrl.Add_Heath_Super:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[3];
                card_Mess.Cards_Name = "大血瓶";
                card_Mess.Card_mess = "为自己恢复三点生命";
                card_Mess.Card_Boom = "对自己好三点";
                card_Mess.Tile = "Buff";
                break;
            case Card_Ctrl.Gold_Sword:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[4];
                card_Mess.Cards_Name = "金剑";
                card_Mess.Card_mess = "这把剑的攻击力是2";
                card_Mess.Card_Boom = "剑柄上写着呢";
                card_Mess.Tile = "Buff";
                break;
            case Card_Ctrl.Iron_Axe:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[5];
                card_Mess.Cards_Name = "大砍斧";
                card_Mess.Card_mess = "这把武器的攻击力是3";
                card_Mess.Card_Boom = "它好重的";
                card_Mess.Tile = "Buff";
                break;
            case Card_Ctrl.Protect:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[6];
                card_Mess.Cards_Name = "木盾";
                card_Mess.Card_mess = "他能弹反任何攻击，但耐久度似乎只有十点";
                card_Mess.Card_Boom = "当初打古达我就是用的他";
                card_Mess.Tile = "Buff";
                break;
            case Card_Ctrl.Speedup:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[7];
                card_Mess.Cards_Name = "更好的鞋子";
                card_Mess.Card_mess = "提升移动速度";
                card_Mess.Card_Boom = "飞";
                card_Mess.Tile = "Buff";
                break;
            case Card_Ctrl.Flame:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[8];
                card_Mess.Cards_Name = "火焰灾厄";
                card_Mess.Card_mess = "造成范围伤害";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "Attack";
                break;
            case Card_Ctrl.TimeLow:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[9];
                card_Mess.Cards_Name = "时间沙漏";
                card_Mess.Card_mess = "让本层敌人移动速度变得很慢";
                card_Mess.Card_Boom = "他似乎拥有神奇的力量";
                card_Mess.Tile = "Tool";
                break;
            case Card_Ctrl.Giant_tanks:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[10];
                card_Mess.Cards_Name = "巨人坦克";
                card_Mess.Card_mess = "你似乎变成了一个巨人，所有伤害免疫，敌人碰到你机会受伤，持续时间30秒";
                card_Mess.Card_Boom = "感觉就在GTA一样";
                card_Mess.Tile = "Tool";
                break;
            case Card_Ctrl.Supplement:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[11];
                card_Mess.Cards_Name = "弹药补给";
                card_Mess.Card_mess = "补全你的手牌";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "Tool";
                break;
            case Card_Ctrl.Nojurct:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[12];
                card_Mess.Cards_Name = "国王的药物";
                card_Mess.Card_mess = "让你产生无敌时间 60秒";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "Buff";
                break;
            case Card_Ctrl.Die_all:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[13];
                card_Mess.Cards_Name = "灭世之剑";
                card_Mess.Card_mess = " 消灭本层的所有怪物 (Boss除外)";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "Buff";
                break;
            case Card_Ctrl.Go_next:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[14];
                card_Mess.Cards_Name = "梯子";
                card_Mess.Card_mess = " 直接通往下一层 ";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "Tool";
                break;
            case Card_Ctrl.cold:
                card_Mess = new Card_Mess();
                // cold reads Images[16] and Go_next reads Images[14]; no case here reads slot 15.
                card_Mess.image = Images[16];
                card_Mess.Cards_Name = "寒冷之风";
                card_Mess.Card_mess = " 冰冻本关所有敌人 ";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "Buff";
                break;
            case Card_Ctrl.Bow:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[17];
                card_Mess.Cards_Name = "弓箭";
                card_Mess.Card_mess = " 伤害1点   远程攻击 ";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "Tool";
                break;
            case Card_Ctrl.ChuanSong:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[18];
                card_Mess.Cards_Name = "传送卷轴";
                card_Mess.Card_mess = " 让你的角色瞬间移动到某处 ";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "Tool";
                break;
            case Card_Ctrl.FaZhang:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[19];
                card_Mess.Cards_Name = "法杖";
                card_Mess.Card_mess = " 伤害两点  可同时发出三个火球  远程武器 ";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "Tool";
                break;
            case Card_Ctrl.Luck_sanye:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[20];
                card_Mess.Cards_Name = "幸运三叶草";
                card_Mess.Card_mess = " 提高整局内的怪物掉落卡片概率、金币获取率、高品质卡牌获取概率。       注意：幸运卡只能开局携带，场景中无法掉落  ";
                card_Mess.Card_Boom = "超幸运的";
                card_Mess.Tile = "Luck";
                break;
            case Card_Ctrl.devil:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[21];
                card_Mess.Cards_Name = "恶魔的诅咒";
                card_Mess.Card_mess = " 如果这张牌在你的手牌，并且你在本局中受到伤害(减少血量) >5   那么使用此卡你的武器将获得10%机率的吸血效果（可叠加  最高上限30%）";
                card_Mess.Card_Boom = "献祭你的生命吧";
                card_Mess.Tile = "Devil";
                break;
            case Card_Ctrl.Devil_Att:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[22];
                card_Mess.Cards_Name = "恶魔之爪";
                card_Mess.Card_mess = " 对一个敌人造成一点伤害，如果对方是恶魔系敌人，则将其消灭";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "Devil";
                break;
            case Card_Ctrl.Devil_Diyu:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[23];
                card_Mess.Cards_Name = "恶魔低语";
                card_Mess.Card_mess = "对全局敌人造成1点伤害，  如果这张卡片在你手中，那么你每使用一张恶魔系卡牌，此卡牌将增效100%   ";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "Devil";
                break;
            case Card_Ctrl.Bow_Lianshe:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[24];
                card_Mess.Cards_Name = "连射弓";
                card_Mess.Card_mess = " 职业卡:  仅限弓箭手  使用有效果            使用后，弓箭每次攻击将连续发射三发箭矢  ";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "";
                break;
            case Card_Ctrl.Bow_CLSS:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[25];
                card_Mess.Cards_Name = "丛林射手";
                card_Mess.Card_mess = " 职业卡:  仅限弓箭手  使用有效果            使用后，你每次疾跑都有机会召唤出一个丛林替身，他将吸引敌人  ";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "";
                break;
            case Card_Ctrl.BuWen_Shiji:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[26];
                card_Mess.Cards_Name = "不稳定的试剂";
                card_Mess.Card_mess = " 随机获得以下效果 : 恢复2点生命/ 移动速度增加 /受到1点伤害";
                card_Mess.Card_Boom = "林风 - 设计";
                card_Mess.Tile = "Buff";
                break;
            case Card_Ctrl.Devil_Zhufu:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[27];
                card_Mess.Cards_Name = "恶魔的祝福";
                card_Mess.Card_mess = "增加一点血量     当次卡牌在你的手牌，那么你每使用一张恶魔系卡牌，该卡牌增效100% ";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "Buff";
                break;
            case Card_Ctrl.Duqi:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[28];
                card_Mess.Cards_Name = "毒气";
                card_Mess.Card_mess = "对一定范围内的敌人造成持续伤害 ";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "Att";
                break;

            case Card_Ctrl.XiuLi:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[29];
                card_Mess.Cards_Name = "武器修理";
                card_Mess.Card_mess = "恢复你当前武器的耐久值 ";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "Buff";
                break;
            case Card_Ctrl.ShiZhong:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[30];
                card_Mess.Cards_Name = "石中剑";
                card_Mess.Card_mess = " 在本局中使用超过2张武器牌，才可使用此卡，无限耐久，攻击力2点 ";
                card_Mess.Card_Boom = "亚瑟王的石中剑";
                card_Mess.Tile = "Tool";
                break;
            case Card_Ctrl.Linghun_Xianji:
                card_Mess = new Card_Mess();
                card_Mess.image = Images[31];
                card_Mess.Cards_Name = "灵魂献祭";
                card_Mess.Card_mess = " 5秒无敌  在本局中，每击败10个敌人，获得+5s无敌时间 ";
                card_Mess.Card_Boom = "";
                card_Mess.Tile = "Buff";
                break;
        }
        return card_Mess;
    }
    /// <summary>
    /// 获取稀有度
    /// </summary>
    /// <param name="card"></param>
    /// <returns></returns>
    public int Get_Card_Quality(Card_Ctrl card)
    {
        // Rarity comes from the type's position in Card_type_list, so it follows the Card_Ctrl
        // declaration order.
        int card_index = Get_card_index(card);
        return GetQua(card_index);
    }
    public int Get_Card_Quality(string card)
    {
        // String overload: the name must match an entry exactly, including case; an unknown name
        // gives position 0 and rarity 0.
        int card_index = Get_card_index(card);
        return GetQua(card_index);
    }

    /// <summary>
    /// Maps a position to a rarity tier: 0 common, 1 rare, 2 special, 3 lucky, 4 devil. Example: 20
    /// gives 3 and 22 gives 4. Position 0 and any position not listed stay 0.
    /// </summary>
    public int GetQua(int index)
    {
        int quality = 0;

        //绿卡（普通）
        if (index == 1 || index == 3 || index == 8 || index == 18)
        {
            quality = 0;
        }
        //蓝卡（稀有）
        if (index == 2 || index == 4 || index == 5 || index == 7 || index == 9 || index == 13 || index == 15 || index == 16 || index == 17 || index == 24 || index == 26 || index == 28 ||
            index == 29)
        {
            quality = 1;
        }
        //金卡（特殊）
        if (index == 10 || index == 11 || index == 14 || index == 19 || index == 12 || index == 6 || index == 25 || index == 30 || index == 31)
        {
            quality = 2;
        }
        //彩金（幸运）
        if (index == 20)
        {
            quality = 3;
        }
        //紫钻（恶魔）
        if (index == 21 || index == 22 || index == 23 || index == 27)
        {
            quality = 4;
        }

        return quality;
    }
    /// <summary>
    /// 根据弱势类别获取下标
    /// </summary>
    /// <param name="card"></param>
    /// <returns></returns>
    public int Get_card_index(Card_Ctrl card)
    {
        // Returns the position of the matching enum name in Card_type_list, or 0 when nothing
        // matches, which looks the same as a match at position 0. If a name appears more than
        // once, the last match wins.
        int index = 0;
        string mess = card.ToString();
        for (int i = 0; i < Card_type_list.Count; i++)
        {
            if (Card_type_list[i].Equals(mess))
            {
                index = i;
            }
        }
        return index;
    }
    /// <summary>
    /// 根据弱势类别获取下标
    /// </summary>
    /// <param name="card"></param>
    /// <returns></returns>
    public int Get_card_index(string card)
    {
        // Same search for a name given as text; calling ToString on a string returns that string.
        int index = 0;
        string mess = card.ToString();
        for (int i = 0; i < Card_type_list.Count; i++)
        {
            if (Card_type_list[i].Equals(mess))
            {
                index = i;
            }
        }
        return index;
    }

    /// <summary>
    /// Fills Card_All_Index with 32 entries numbered 0 to 31, starting with the empty Noon card.
    /// </summary>
    public void Init_Card()
    {
        //默认空卡
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Noon;
        card_Index.index = 0;

        Card_All_Index.Add(card_Index);

        //攻击卡
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Att_Card;
        card_Index.index = 1;

        Card_All_Index.Add(card_Index);

        //伤害卡
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Att_Super;
        card_Index.index = 2;

        Card_All_Index.Add(card_Index);

        //小血瓶
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Add_Heath_Card;
        card_Index.index = 3;

        Card_All_Index.Add(card_Index);

        //大血瓶
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Add_Heath_Super;
        card_Index.index = 4;

        Card_All_Index.Add(card_Index);

        //金剑
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Gold_Sword;
        card_Index.index = 5;

        Card_All_Index.Add(card_Index);

        //大砍斧
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Iron_Axe;
        card_Index.index = 6;

        Card_All_Index.Add(card_Index);

        //格挡功能
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Protect;
        card_Index.index = 7;

        Card_All_Index.Add(card_Index);

        //移动速度增加
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Speedup;
        card_Index.index = 8;

        Card_All_Index.Add(card_Index);

        //火焰范围
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Flame;
        card_Index.index = 9;

        Card_All_Index.Add(card_Index);

        //time low
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.TimeLow;
        card_Index.index = 10;

        Card_All_Index.Add(card_Index);

        //巨人
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Giant_tanks;
        card_Index.index = 11;

        Card_All_Index.Add(card_Index);

        //补充弹药
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Supplement;
        card_Index.index = 12;

        Card_All_Index.Add(card_Index);

        //不会受伤机制
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Nojurct;
        card_Index.index = 13;

        Card_All_Index.Add(card_Index);

        //杀死所有敌人
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Die_all;
        card_Index.index = 14;

        Card_All_Index.Add(card_Index);

        //冰冻
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.cold;
        card_Index.index = 15;

        Card_All_Index.Add(card_Index);

        // Entry 16 holds Card_Ctrl.cold again, so cold appears under both 15 and 16.
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.cold;
        card_Index.index = 16;

        Card_All_Index.Add(card_Index);
        //弓箭机制
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Bow;
        card_Index.index = 17;

        Card_All_Index.Add(card_Index);

        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.ChuanSong;
        card_Index.index = 18;

        Card_All_Index.Add(card_Index);
        //法杖
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.FaZhang;
        card_Index.index = 19;

        Card_All_Index.Add(card_Index);
        //幸运三叶草
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Luck_sanye;
        card_Index.index = 20;

        Card_All_Index.Add(card_Index);
        //恶魔的诅咒
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.devil;
        card_Index.index = 21;

        Card_All_Index.Add(card_Index);

        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Devil_Att;
        card_Index.index = 22;

        Card_All_Index.Add(card_Index);

        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Devil_Diyu;
        card_Index.index = 23;

        Card_All_Index.Add(card_Index);

        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Bow_Lianshe;
        card_Index.index = 24;

        Card_All_Index.Add(card_Index);

        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Bow_CLSS;
        card_Index.index = 25;

        Card_All_Index.Add(card_Index);

        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.BuWen_Shiji;
        card_Index.index = 26;

        Card_All_Index.Add(card_Index);

        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Devil_Zhufu;
        card_Index.index = 27;

        Card_All_Index.Add(card_Index);

        //毒气
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Duqi;
        card_Index.index = 28;

        Card_All_Index.Add(card_Index);

        //修理
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.XiuLi;
        card_Index.index = 29;

        Card_All_Index.Add(card_Index);

        //亚瑟剑
        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.ShiZhong;
        card_Index.index = 30;

        Card_All_Index.Add(card_Index);

        card_Index = new Card_index();
        card_Index.card = Card_Ctrl.Linghun_Xianji;
        card_Index.index = 31;

        Card_All_Index.Add(card_Index);
    }

    public void Card_Roll_In()
    {

    }
}
