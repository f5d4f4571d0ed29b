/*
 * Drags a card UI element with the pointer, keeps it clamped inside the screen, and decides on
 * release whether the card is discarded, sent back to the hand or played. While the pointer moves,
 * OnDrag moves the card, puts the world-space Icon under it, lights the discard area and previews
 * whether the Icon has a target. Dragging below Card.Limit_Pos hands the card back and sets
 * Dont_move and Dont_Die, so the rest of that drag only resets state. OnEndDrag reads the flags
 * OnDrag left behind and the shared Card_Manger.Beyond state. It then either consumes the card
 * through Card_Manger.Card_Des and Cards_Set and applies its effect by card_Catrl, or restores it
 * with Card.back_cards. Effects reach the game through static instances such as Card_Manger,
 * Game_Manger, View_manger and UI_View_Cotrl.
 */
using DG.Tweening;
using Mirror;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


/// <summary>
/// Unity's EventSystem calls OnBeginDrag once, OnDrag on each pointer move and OnEndDrag on
/// release, so the fields below carry state between those three calls.
/// </summary>
public class DragUI : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Set by OnDrag when the card is pulled below Limit_Pos and the card has already gone back;
    /// OnEndDrag then clears the flags and returns without discarding or playing it.
    /// </summary>
    public bool Dont_Die;
    /// <summary>
    /// Filled from Player.Instace in Start; the weapon, tank, time and teleport effects act on this
    /// player.
    /// </summary>
    public Player Player_this;
    private Vector3 offset;//偏移量
    private RectTransform rt;
    /// <summary>
    /// Static, so setting it blocks every drag of every card at once.
    /// </summary>
    public static bool NoDrag;
    Vector3 pos;
    /// <summary>
    /// Becomes true on the first OnDrag call so the enlarge, fade and Card_Mess.Card_Root step runs
    /// once per drag; the paths that return the card to the hand clear it again.
    /// </summary>
    public bool Is_TuoZhuai;
    /// <summary>
    /// Blocks OnBeginDrag and OnDrag once the card has crossed Limit_Pos, so the returned card
    /// cannot be moved again in the same drag; OnEndDrag clears it.
    /// </summary>
    public bool Dont_move;
    public bool Can_move;
    /// <summary>
    /// Written on every OnDrag call for a ChuanSong card without an Icon; OnEndDrag refuses the
    /// card while it is false.
    /// </summary>
    public bool Can_chuansong;

    /// <summary>
    /// Screen bounds for the card's centre, computed once in Start from half the rect size and not
    /// recomputed when the screen or the card's scale changes.
    /// </summary>
    float minWidth;
    float maxWidth;
    float minHeight;
    float maxHeight;
    float rangeX;
    float rangeY;
    /// <summary>
    /// Makes the first Show_Delet_Obj(true, false) call happen once per drag; reset when the card
    /// goes back or the drag ends outside Beyond mode.
    /// </summary>
    public bool only_one;
    /// <summary>
    /// World-space marker that follows the card; its components pick the targeting path, with
    /// Find_Scance for Flame cards and Icon_Find for the rest. When it is null the card is played
    /// directly.
    /// </summary>
    public GameObject Icon;
    public bool Is_Cold;
    /// <summary>
    /// Clamping runs every frame, not only while dragging, so tweens or other code that push the
    /// card past the edges are pulled back too.
    /// </summary>
    private void Update()
    {
        DragRangeLimit();
    }
    void Start()
    {
        rt = GetComponent<RectTransform>();
        pos = rt.position;
        Player_this = Player.Instace;
        // For a rect 100 wide on a 1920 pixel screen, the centre's x stays within 50 to 1870,
        // which keeps the whole card visible.
        minWidth = rt.rect.width / 2;
        maxWidth = Screen.width - rt.rect.width / 2;
 
        minHeight = rt.rect.height / 2;
        maxHeight = Screen.height - rt.rect.height / 2;
  
    }
    void DragRangeLimit()
    {
        // The clamped position also forces z to 0 on every frame.
        rangeX = Mathf.Clamp(rt.position.x, minWidth, maxWidth);
        rangeY = Mathf.Clamp(rt.position.y, minHeight, maxHeight);

        rt.position = new Vector3(rangeX, rangeY, 0);
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (NoDrag) return;
        if (Dont_move) return;
        // A null camera is the convention for a Screen Space Overlay canvas. The offset keeps the
        // grab point under the pointer, so grabbing 20 px left of centre gives an offset of (20,
        // 0, 0) rather than snapping the centre to the pointer.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, null, out Vector3 globalMousePos))
        {//用个临时变量来保存BeginDrag时ui的position
            offset = rt.position - globalMousePos;//计算事件触发时，鼠标到ui中心位置的差值
        }
        if(UI_View_Cotrl.Instace!=null)
        {
            // The view stays LaJi while dragging; OnEndDrag and OnEndDragCon switch it back to
            // Show_Card_UI.
            UI_View_Cotrl.Instace.Set_Type(Game_View_Type.LaJi);
        }

    }
    public void OnDrag(PointerEventData eventData)
    {
        if (NoDrag) return;
        if (Dont_move) return;
        // The card moves first so the Icon follows its new position; the card's position is read
        // as screen pixels and converted to world space.
        SetDraggedPosition(eventData);
        SetWorldPos(gameObject.GetComponent<RectTransform>().position);
    
        // With Beyond set, the discard highlight, target preview and ChuanSong check are skipped,
        // and only the enlarge and Limit_Pos steps below run.
        if(!Card_Manger.Instance.Beyond)
        {
            if (UI_View_Cotrl.Instace != null)
            {
                UI_View_Cotrl.Instace.Set_Type(Game_View_Type.LaJi);
            }
            // The first call draws the discard area unhighlighted; the check below then picks the
            // highlighted or plain form on each frame.
            if (!only_one)
            {
                Card_Manger.Instance.Show_Delet_Obj(true, false);
                only_one = true;
            }
            // The discard zone is the bottom-left screen corner: a card at (250, 500) lights it,
            // while one at (350, 500) or (250, 650) does not. OnEndDrag uses the same test to
            // decide a discard.
            if (GetComponent<RectTransform>().transform.position.x < 300 && GetComponent<RectTransform>().position.y < 600)
            {
                Card_Manger.Instance.Show_Delet_Obj(true, true);
            }
            else
            {
                Card_Manger.Instance.Show_Delet_Obj(true, false);
            }
            // Target preview: when the Icon sees a target, the card and its titles fade out so
            // only the Icon shows; otherwise the card stays half-transparent at 0.7 alpha.
            if (Icon != null)
            {
                if (gameObject.GetComponent<Card>().card_Catrl == Card_Ctrl.Flame)
                {
                    // Flame cards ask Find_Scance whether the spot is visible; other cards ask
                    // Icon_Find whether an enemy is under the Icon.
                    if (Icon.GetComponent<Find_Scance>().NowCanSee)
                    {
                        gameObject.GetComponent<Image>().DOFade(0, 0.3f);
                        gameObject.GetComponent<Card>().Tile_text.DOFade(0, 0.5f);
                        gameObject.GetComponent<Card>().Tile_text2.DOFade(0, 0.5f);


                    }
                    else
                    {
                        // The Icon's own sprite is hidden at once, while the card returns to 0.7
                        // alpha with readable titles.
                        Icon.gameObject.GetComponent<SpriteRenderer>().DOFade(0, 0f);
                        gameObject.GetComponent<Image>().DOFade(0.7f, 0.3f);
                        gameObject.GetComponent<Card>().Tile_text.DOFade(1, 0.2f);
                        gameObject.GetComponent<Card>().Tile_text2.DOFade(1, 0.2f);
             

                    }
                }
                else
                {
                    // The Icon's first child sprite is cleared on each frame before the check, so
                    // it only fades up to 0.8 while an enemy is found.
                    Icon.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(0, 0f);
                    if (Icon.GetComponent<Icon_Find>().Find_emeny)
                    {
                        Icon.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(0.8f, 0.3f);
                        gameObject.GetComponent<Image>().DOFade(0, 0.3f);
                        gameObject.GetComponent<Card>().Tile_text.DOFade(0, 0.5f);
                        gameObject.GetComponent<Card>().Tile_text2.DOFade(0, 0.5f);
                       

                    }
                    else
                    {
                        Icon.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(0f, 0f);
                        gameObject.GetComponent<Image>().DOFade(0.7f, 0.3f);
                        gameObject.GetComponent<Card>().Tile_text.DOFade(1, 0.2f);
                        gameObject.GetComponent<Card>().Tile_text2.DOFade(1, 0.2f);
                    }
                }
                   
             
            }
            else if (gameObject.GetComponent<Card>().card_Catrl == Card_Ctrl.ChuanSong)
            {
                //传送阵检测
                Vector3 to =Camera.main.ScreenToWorldPoint(gameObject.transform.position) ;
                // The drop point must lie in world x from -6.2 to 4.3 and y from -2.5 to 1.8; a
                // point at (0, 0) allows the teleport, one at (5, 0) does not.
                if(to.x>=-6.2&&to.x<=4.3&& to.y >= -2.5 && to.y <= 1.8)
                {
                    
                    Can_chuansong = true;
                }
                else
                {
                    Can_chuansong = false;
                }
            }
            
        }
        // Runs only on the first drag frame: the card grows to (3, 4, 0), straightens and
        // half-fades, and Card_Mess is searched for in the scene to call Card_Root.
        if (!Is_TuoZhuai)
        {
            Is_TuoZhuai = true;
            gameObject.GetComponent<Image>().DOFade(0.7f, 0.3f);
            gameObject.transform.DOScale(new Vector3(3f,4f,0), 0.5f);
            gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 0), 0.6f);
            FindObjectOfType<Card_Mess>().Card_Root();

        }
        // Pulling the card down to Limit_Pos or lower cancels the drag in place: it shrinks back
        // to (2.73, 3.66, 0), returns through back_cards and hides the discard area. This happens
        // in Beyond mode as well.
        if(gameObject.GetComponent<RectTransform>().localPosition.y<=GetComponent<Card>().Limit_Pos)
        {

            gameObject.transform.DOScale(new Vector3(2.73f, 3.66f, 0), 0.5f);

            GetComponent<Card>().back_cards();
            Card_Manger.Instance.Show_Delet_Obj(false, false);
            only_one = false;
            // Dont_move stops later OnDrag calls in this drag from moving the card again; Dont_Die
            // makes the coming OnEndDrag only reset the flags.
            Dont_move = true;
            Dont_Die = true;
            // The extra Icon_Find null check lets an Icon without that component, such as a Flame
            // card's, skip this block.
            if(Icon != null && Icon.GetComponent<Icon_Find>()!=null)
            {
                if (Icon.GetComponent<Icon_Find>().Find_emeny)
                {

                    Icon.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(0.8f, 0.3f);
                    gameObject.GetComponent<Image>().DOFade(0, 0.3f);
                    gameObject.GetComponent<Card>().Tile_text.DOFade(0, 0.5f);
                    gameObject.GetComponent<Card>().Tile_text2.DOFade(0, 0.5f);

                }
                else
                {
                    Icon.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(0f, 0f);
                    gameObject.GetComponent<Image>().DOFade(0.7f, 0.3f);
                    gameObject.GetComponent<Card>().Tile_text.DOFade(1, 0.2f);
                    gameObject.GetComponent<Card>().Tile_text2.DOFade(1, 0.2f);
                }
                
            }
        }
    }
    /// <summary>
    /// Converts a screen point with the main camera and sets the Icon there with z 0; the card
    /// itself is not moved.
    /// </summary>
    public void SetWorldPos(Vector3 screen_pos)
    {

        Vector3 world_pos = Camera.main.ScreenToWorldPoint(screen_pos);

        if(Icon!=null) Icon.transform.position = new Vector3(world_pos.x, world_pos.y, 0);
    }
    /// <summary>
    /// Only started from OnEndDrag when a drag was cancelled in Beyond mode; it waits one second
    /// and then restores Show_Card_UI.
    /// </summary>
    IEnumerator OnEndDragCon()
    {
        yield return new WaitForSeconds(1f);
        if (UI_View_Cotrl.Instace != null)
        {
            UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Show_Card_UI);
        }
    }
    /// <summary>
    /// Decision order matters here. NoDrag ends it at once, then the Teaking lock, then a return
    /// from Dont_Die, then the Beyond path, and only then discard or play.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (NoDrag) return;
        // The view is switched back before any other check, so every path except NoDrag leaves
        // Show_Card_UI set.
        if (UI_View_Cotrl.Instace != null)
        {
            UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Show_Card_UI);
        }
        // While Card.isTeaking is set, only Att_Card cards go on; any other card returns to the
        // hand and the discard area is hidden.
        if (Card.isTeaking && gameObject.GetComponent<Card>().card_Catrl != Card_Ctrl.Att_Card)
        {
            GetComponent<Card>().back_cards();
            Card_Manger.Instance.Show_Delet_Obj(false, false);
            only_one = false;
            Is_TuoZhuai = false;
            return;
        }
        if (Dont_Die)
        {
            Dont_move = false;
            Dont_Die = false;
            Is_TuoZhuai = false;
            // The return in OnDrag fades the titles out over 0.5 s when the icon has found an
            // enemy (back_cards restores the image), so they fade back in over as long here.
            gameObject.GetComponent<Card>().Tile_text.DOFade(1, 0.5f);
            gameObject.GetComponent<Card>().Tile_text2.DOFade(1, 0.5f);
            if (Card_Manger.Instance.Beyond)
            {
                StartCoroutine(OnEndDragCon());
            }
            return;
        }
        // Outside Beyond mode the card is checked in turn for the discard zone, then Icon
        // targeting, then a direct play.
        if (!Card_Manger.Instance.Beyond)
        {
            Card_Manger.Instance.Show_Delet_Obj(false, false);
            only_one = false;
            // A drop in the discard zone consumes the card through Card_Des and Cards_Set at its
            // world point without applying its effect.
            if (GetComponent<RectTransform>().transform.position.x < 300 && GetComponent<RectTransform>().position.y < 600)
            {
                Card_Manger.Instance.Show_Delet_Obj(true, true);
                Card_Manger.Instance.Card_Des(GetComponent<Card>().Card_index, gameObject, false);
                Card_Manger.Instance.Cards_Set(Camera.main.ScreenToWorldPoint(gameObject.transform.position));
                UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Show_Card_UI);
            }
            else
            {
                // With an Icon, the card is only consumed when the Icon has a target; otherwise it
                // goes back and Dont_Find(1) is shown.
                if (Icon != null)
                {
                    if (gameObject.GetComponent<Card>().card_Catrl == Card_Ctrl.Flame)
                    {
                        // Flame needs Find_Scance.NowCanSee; without it Find_TarGet returns the
                        // card.
                        if (!Icon.GetComponent<Find_Scance>().NowCanSee)
                        {
                            Find_TarGet();
                        }
                        else
                        {
                            // The card is consumed first, then the Icon runs Boom_Do_This at its
                            // spot, and the card and titles fade out.
                            Card_Manger.Instance.Card_Des(GetComponent<Card>().Card_index, gameObject, false);
                            Card_Manger.Instance.Cards_Set(Camera.main.ScreenToWorldPoint(gameObject.transform.position));
                            Icon.gameObject.GetComponent<Find_Scance>().Boom_Do_This();
                            gameObject.GetComponent<Image>().DOFade(0f, 0.3f);
                            gameObject.GetComponent<Card>().Tile_text.DOFade(0, 0.5f);
                            gameObject.GetComponent<Card>().Tile_text2.DOFade(0, 0.5f);

                            if (UI_View_Cotrl.Instace != null)
                            {
                                UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Show_Card_UI);
                            }
                        }
                       
                    }
                    else
                    {
                        // No enemy under the Icon: the card is returned with the same steps as
                        // Find_TarGet.
                        if (!Icon.GetComponent<Icon_Find>().Find_emeny)
                        {
                            Card_Manger.Instance.Dont_Find(1);
                            gameObject.transform.DOScale(new Vector3(2.73f, 3.66f, 0), 0.5f);
                            
                            GetComponent<Card>().back_cards();
                            Dont_move = false;
                            Dont_Die = false;
                            Is_TuoZhuai = false;
                            Icon.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(0f, 0f);
                            gameObject.GetComponent<Image>().DOFade(0.7f, 0.3f);
                            gameObject.GetComponent<Card>().Tile_text.DOFade(1, 0.2f);
                            gameObject.GetComponent<Card>().Tile_text2.DOFade(1, 0.2f);
                            if (UI_View_Cotrl.Instace != null)
                            {
                                UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Show_Card_UI);
                            }
                        }
                        else
                        {
                            // Devil_Att adds the devil buff before the card is consumed; other
                            // attack cards skip it.
                            if (gameObject.GetComponent<Card>().card_Catrl == Card_Ctrl.Devil_Att)
                            {
                                Card_Manger.Instance.Cards_Devile_Add_bnuff();
                            }
                            Card_Manger.Instance.Card_Des(GetComponent<Card>().Card_index, gameObject, false);
                            Card_Manger.Instance.Cards_Set(Camera.main.ScreenToWorldPoint(gameObject.transform.position));
                            // The attack plays on the Icon: its Att animator trigger fires, then
                            // Set_Parse and Injuer_This(1) run on Icon_Find.
                            Icon.GetComponent<Animator>().SetTrigger("Att");
                            Icon.GetComponent<Icon_Find>().Set_Parse();
                            Icon.GetComponent<Icon_Find>().Injuer_This(1);

                            Icon.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(0.8f, 0.3f);
                            gameObject.GetComponent<Image>().DOFade(0, 0.3f);
                            gameObject.GetComponent<Card>().Tile_text.DOFade(0, 0.5f);
                            gameObject.GetComponent<Card>().Tile_text2.DOFade(0, 0.5f);

                            if (UI_View_Cotrl.Instace != null)
                            {
                                UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Show_Card_UI);
                            }
                        }
                    }
                    
                   
                }
                else
                {

   
                    // Cards without an Icon are checked for play limits first; a refused card
                    // returns and keeps its place in the hand.
                    Card_Ctrl CT = GetComponent<Card>().card_Catrl;
                    if (CT == Card_Ctrl.devil)
                    {
                        // A devil card is refused while Devil_FS is set or devil_num is above
                        // zero, and no message is shown.
                        if (gameObject.GetComponent<Card>().Devil_FS || gameObject.GetComponent<Card>().devil_num > 0)
                        {
                            GetComponent<Card>().back_cards();
                            Dont_move = false;
                            Dont_Die = false;
                            Is_TuoZhuai = false;
                            gameObject.GetComponent<Image>().DOFade(0.7f, 0.3f);
                            gameObject.GetComponent<Card>().Tile_text.DOFade(1, 0.2f);
                            gameObject.GetComponent<Card>().Tile_text2.DOFade(1, 0.2f);
                            return;
                        }    
                    }
                    else
                    {
                        if (CT == Card_Ctrl.ShiZhong || CT == Card_Ctrl.ChuanSong)
                        {
                            // ShiZhong needs at least two weapon uses already made. If there are
                            // fewer, the card returns and Dont_Find(2) is shown. The switch case
                            // repeats the same check. ChuanSong returns the same way, with
                            // Dont_Find(1), where OnDrag did not set Can_chuansong.
                            if (CT == Card_Ctrl.ChuanSong ? !Can_chuansong : Game_Manger.game_Manger.Use_Weaspon_Num < 2)
                            {
                                GetComponent<Card>().back_cards();
                                Dont_move = false;
                                Dont_Die = false;
                                Is_TuoZhuai = false;
                                gameObject.GetComponent<Image>().DOFade(0.7f, 0.3f);
                                gameObject.GetComponent<Card>().Tile_text.DOFade(1, 0.2f);
                                gameObject.GetComponent<Card>().Tile_text2.DOFade(1, 0.2f);
                                Card_Manger.Instance.Dont_Find(CT == Card_Ctrl.ChuanSong ? 1 : 2);
                                return;
                            }
                        }
                    }
                    // Playing straightens the card and grows it by 1 on each axis over 0.25 s;
                    // consuming the card and applying its effect wait for OnComplete.
                    gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 0), 0.25f);
                    // The growth is added to the current localScale, so a card at (3, 4, 0) tweens
                    // to (4, 5, 0).
                    gameObject.GetComponent<RectTransform>().DOScale(new Vector3(gameObject.transform.localScale.x + 1f, gameObject.transform.localScale.y + 1f, 0), 0.25f).OnComplete(() =>
                    {
                        // Inside the callback the card is consumed first, then its effect is
                        // applied.
                        Card_Manger.Instance.Card_Des(GetComponent<Card>().Card_index, gameObject, false);
                        Card_Manger.Instance.Cards_Set(Camera.main.ScreenToWorldPoint(gameObject.transform.position));


                        // card_Catrl is read again when the tween finishes, so the effect follows
                        // the value at that moment.
                        Card_Ctrl Ct = GetComponent<Card>().card_Catrl;
                        if (UI_View_Cotrl.Instace != null)
                        {
                            UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Show_Card_UI);
                        }
                        // A card_Catrl with no case here is consumed with no further effect.
                        switch (Ct)
                        {
                            case Card_Ctrl.Add_Heath_Card:
                                View_manger.Instace.Add_Heath(1);
                                break;
                            case Card_Ctrl.Add_Heath_Super:
                                View_manger.Instace.Add_Heath(3);
                                break;
                            // Each weapon card adds one to Use_Weaspon_Num, which ShiZhong needs
                            // at 2 or more. Weapon_type is 1 for Gold_Sword, 2 for Iron_Axe, 3 for
                            // Protect, 4 for FaZhang, 5 for Bow and 6 for ShiZhong.
                            case Card_Ctrl.Gold_Sword:
                                Game_Manger.game_Manger.Use_Weaspon_Num++;
                                View_manger.Instace.ShowWeaponNaijiuPanel();
                                Total.total.Weapon_type = 1;
                                Player_this.Set_Weapon(0);
                                WeaponNaiJiuManger.instante.ReSetNaiJiu();                               
                                Game_Manger.game_Manger.Set_Att(2);
                                break;
                            case Card_Ctrl.Iron_Axe:
                                Game_Manger.game_Manger.Use_Weaspon_Num++;
                                View_manger.Instace.ShowWeaponNaijiuPanel();
                                Total.total.Weapon_type = 2;
                                Player_this.Set_Weapon(1);
                                Game_Manger.game_Manger.Set_Att(3);
                                WeaponNaiJiuManger.instante.ReSetNaiJiu();

                                break;
                            // Protect sets Dont_Injure_num to 10 and calls Set_Bow with false, in
                            // place of the durability panel.
                            case Card_Ctrl.Protect:
                                Game_Manger.game_Manger.Use_Weaspon_Num++;
                                Total.total.Weapon_type = 3;
                                Player_this.Set_D(true);
                                View_manger.Instace.Set_Bow(false, Weaspon_Far_Type.Gong);
                                Player_this.Dont_Injure_num = 10;

                                break;
                            // The speeds are set to fixed values and not added, so playing Speedup
                            // twice gives the same speeds as once.
                            case Card_Ctrl.Speedup:
                                Game_Manger.game_Manger.Speed = 5.5f;
                                Game_Manger.game_Manger.Add_Speed = 7f;
                                Game_Manger.game_Manger.NormSpeed = 4.3f;
                                Game_Manger.game_Manger.Nor_Add_Speed = 6.0f;
                                break;
                            case Card_Ctrl.TimeLow:
                                Player_this.GetComponent<Player>().doTime_Low(true);
                                break;
                            case Card_Ctrl.Giant_tanks:
                                Player_this.GetComponent<Player>().Is_Tank = true;
                                Player_this.GetComponent<Player>().doTank(true);
                                break;
                            case Card_Ctrl.Supplement:
                                Card_Manger.Instance.Supple_Cards();

                                break;
                            case Card_Ctrl.Nojurct:
                                Player_this.GetComponent<Player>().doNoJury_Time_Low(true);
                                break;
                            // The clear goes to Model_Craet_Map in Model1 and to Ctrl_Creat
                            // otherwise, but Ctrl_Creat.Cheak_Map runs in both cases.
                            case Card_Ctrl.Die_all:
                                if (!Game_Manger.game_Manger.Is_Model1) Ctrl_Creat.ctrl.Clear_ALL_Emeny();
                                else Model_Craet_Map.ctrl.Clear_ALL_Emeny();
                                Ctrl_Creat.ctrl.Cheak_Map();
                                break;
                            case Card_Ctrl.Go_next:
                                //梯子：和楼梯一样去下一层
                                Next_Level.Go_Next_Level();
                                break;
                            // Model1 uses Model_Craet_Map.Cload; other modes call Time_Cold(true).
                            case Card_Ctrl.cold:
                                if (!Game_Manger.game_Manger.Is_Model1) Time_manger.time_Manger.Time_Cold(true);
                                else Model_Craet_Map.ctrl.Cload();
                                break;
                            case Card_Ctrl.Bow:
                                Game_Manger.game_Manger.Use_Weaspon_Num++;
                                Total.total.Weapon_type = 5;
                                View_manger.Instace.Set_Bow(true, Weaspon_Far_Type.Gong);
                                break;
                            case Card_Ctrl.FaZhang:
                                Game_Manger.game_Manger.Use_Weaspon_Num++;
                                View_manger.Instace.ShowWeaponNaijiuPanel();
                                Total.total.Weapon_type = 4;
                                View_manger.Instace.Set_Bow(true, Weaspon_Far_Type.Fazhang);
                                WeaponNaiJiuManger.instante.ReSetNaiJiu();

                                break;
                            case Card_Ctrl.Luck_sanye:
                                Game_Manger.game_Manger.Luck_Sanyecao = true;
                                Ctrl_Buff_UI.Instance.Add_Buff_UI(Buff_UI_Type.Sanye);
                                Ctrl_Buff_UI.Instance.Get_Text(Buff_UI_Type.Sanye).text = "Lucking ...";
                                break;
                            // The label shows Deving_num before it is raised: with Deving_num at 2
                            // it reads "Devil - 2", and the count becomes 3.
                            case Card_Ctrl.devil:
                                Game_Manger.game_Manger.Deviing = true;
                                Ctrl_Buff_UI.Instance.Add_Buff_UI(Buff_UI_Type.Devil);
                                Ctrl_Buff_UI.Instance.Get_Text(Buff_UI_Type.Devil).text = "Devil - " + Game_Manger.game_Manger.Deving_num;
                                Game_Manger.game_Manger.Deving_num++;
                                Card_Manger.Instance.Cards_Devile_Add_bnuff();
                                break;
                            // Damage to every enemy uses this card's devil_buff; the devil buff on
                            // the cards then grows.
                            case Card_Ctrl.Devil_Diyu:
                                Ctrl_Creat.ctrl.Reduce_ALL_Emeny_Blood(gameObject.GetComponent<Card>().devil_buff);
                                Card_Manger.Instance.Cards_Devile_Add_bnuff();
                                break;
                            case Card_Ctrl.Bow_Lianshe:
                                Bow.Instance.Bow_Buff = true;

                                break;
                            case Card_Ctrl.Bow_CLSS:
                                Player.Instace.Bow_Move_Buff = true;
                                break;
                            case Card_Ctrl.BuWen_Shiji:
                                View_manger.Instace.Card_Do_Yaoji();
                                break;
                            // Heals by the card's devil_buff rather than a fixed amount.
                            case Card_Ctrl.Devil_Zhufu:
                                View_manger.Instace.Add_Heath(gameObject.GetComponent<Card>().devil_buff);
                                break;
                            // A Duqi object is taken from PoolManger at the card's world drop
                            // point, then Creat_Set prepares it.
                            case Card_Ctrl.Duqi:
                                Vector3 pos_duqi = Camera.main.ScreenToWorldPoint(gameObject.transform.position);
                                GameObject duqi = PoolManger.Release(Game_Manger.game_Manger.Duqi, pos_duqi, Quaternion.identity);
                                duqi.GetComponent<Duqi_Card>().Creat_Set();
                                break;
                            // Moves the player to the drop point in x and y and keeps its z.
                            case Card_Ctrl.ChuanSong:
                                Vector3 to = Camera.main.ScreenToWorldPoint(gameObject.transform.position);
                                Player_this.transform.position = new Vector3(to.x, to.y, Player_this.transform.position.z);
                                break;
                            case Card_Ctrl.XiuLi:
                                WeaponNaiJiuManger.instante.ReSetNaiJiu();
                                break;
                            // The weapon-use check repeats here. Unlike the sword and axe,
                            // ShiZhong hides the durability panel and uses weapon slot 3.
                            case Card_Ctrl.ShiZhong:
                                if (Game_Manger.game_Manger.Use_Weaspon_Num < 2) break;
                                View_manger.Instace.HideWeaponNaijiuPanel();
                                Total.total.Weapon_type = 6;
                                Player_this.Set_Weapon(3);
                                Game_Manger.game_Manger.Set_Att(2);
                                break;
                            case Card_Ctrl.Linghun_Xianji:
                                // With no enemies nothing happens. Otherwise the time is
                                // (Emeny_num / 10) * 5 + 5, so 20 enemies give 20 / 10 * 5 + 5 =
                                // 15.
                                if (Total.total.Emeny_num != 0)
                                {
                                    Player_this.GetComponent<Player>().doNoJury_Time_Low((Total.total.Emeny_num / 10) * 5 + 5, true);
                                }
                                break;

                        }
                    });
                }
                  
            }
        }else
        {
            // In Beyond mode any drop that was not cancelled consumes the card with Card_Des's
            // flag true, passes beyond_card and the Cards length to Add_Card_Re, then runs
            // Bey_Card_Do.
            Card_Manger.Instance.Hide_Bey_Game();
            Card_Manger.Instance.Dont_Move_cards.SetActive(true);
            Card_Manger.Instance.Card_Des(GetComponent<Card>().Card_index, gameObject, true);
            Card_Manger.Instance.Add_Card_Re(Card_Manger.Instance.beyond_card, Card_Manger.Instance.Cards.Length);
            Card_Manger.Instance.Bey_Card_Do();
        }

    }
    /// <summary>
    /// The card's centre is set to the pointer plus the offset stored in OnBeginDrag; when the
    /// conversion fails the card stays where it was.
    /// </summary>
    private void SetDraggedPosition(PointerEventData eventData)
    {
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, null, out Vector3 globalMousePos))//eventData为当前事件数据
            rt.position = offset + globalMousePos;
    }
  
    /// <summary>
    /// Returns a card whose Icon found no target: Dont_Find(1) is shown, the hand scale comes back,
    /// the drag flags clear, the Icon's child sprite hides and the card becomes readable again.
    /// </summary>
    public void Find_TarGet()
    {
        Card_Manger.Instance.Dont_Find(1);
        gameObject.transform.DOScale(new Vector3(2.73f, 3.66f, 0), 0.5f);
        GetComponent<Card>().back_cards();
        Dont_move = false;
        Dont_Die = false;
        Is_TuoZhuai = false;
        Icon.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(0f, 0f);
        gameObject.GetComponent<Image>().DOFade(0.7f, 0.3f);
        gameObject.GetComponent<Card>().Tile_text.DOFade(1, 0.2f);
        gameObject.GetComponent<Card>().Tile_text2.DOFade(1, 0.2f);
    }
    public void ShowIcon(bool show= true)
    {


    }

}
