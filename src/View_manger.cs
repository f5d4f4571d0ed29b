/*
 * Drives the in-game HUD: it wires every on-screen button in Start, switches between melee, bow
 * and staff attack controls, manages the floating or fixed joystick, and updates health, level and
 * pop-up panels on request from other scripts. Awake publishes the component through the static
 * Instace so other code can call it, and Start relies on that because it calls
 * Instace.Set_Joy_Type itself. The attack button is context-sensitive: in the main city it first
 * checks the ranking and Player_main_Ctiy flags to open dialog, ranking, start or shop panels, and
 * only falls through to Game_Manger.game_Manger.Player_Att when no branch returned early. Pausing,
 * resuming and exiting all go through Time_manger.time_Manger.Time_End, paired with Hidden_UI to
 * hide or restore the controls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene-level HUD controller; one instance is expected per scene, since Awake overwrites the
/// static Instace each time one is created.
/// </summary>
public class View_manger : MonoBehaviour
{
    public GameObject kamiPanel;//卡密界面
    public Button Att_button;
    public Button Move_button;
    public GameObject Player_gameobj;
    public bool isMainCtiy;
    /// <summary>
    /// Dash cooldown gate: cleared when the move button is pressed and set again only when the
    /// button's fill animation empties 1.5 s later.
    /// </summary>
    public bool Can_Jump = true;
    public Text Heath;
    public GameObject Take_Panel;
    public Transform[] trs;
    public Button Main_button;
    public Button Stop_Button;
    public Button Music_button;
    public Button Mao_button;
    public Button Save_Button;
    public GameObject Save_Panel;
    /// <summary>
    /// Index 0 is shown while paused and index 1 while running.
    /// </summary>
    public Sprite[] stop_sprite;
    public Sprite[] music_sprite;
    public bool Stop;
    public GameObject ZTPanel;
    public Button Counit_button;
    public GameObject zt;
    public GameObject Exit_Panel;
    public Button Exit_Yes;
    public Button Exit_No;
    public Sprite[] Main_Ctiy_Sprites;
    public GameObject Ranking_Panel;
    public GameObject Start_Panel;
    public GameObject XiaomiaomiaoPanel;
    public GameObject Start_Game_Image;
    public GameObject Ad_Gameee;
    /// <summary>
    /// Index 0 and index 5 are the two joystick variants that Set_View_True shows depending on
    /// Game_Manger.FixJoy; index 7 is toggled together with the music and joystick buttons by
    /// hideButton and showButton.
    /// </summary>
    public GameObject[] All_Views;
    public bool Music = true;
    public GameObject GG_Panel;
    /// <summary>
    /// Index 0 is the icon for the fixed joystick mode, index 1 for the floating one.
    /// </summary>
    public Sprite[] Joy_sprites;
    public Player player_true;
    public Button Joy_button;
    public bool is_Game_Scane;
    public GameObject AdButton;
    public GameObject Bow_Att_Joy;
    public bool Is_bow;
    public GameObject Model_Panel;
    public GameObject Load_Save;
    public GameObject ChouJiang_Machine;
    public GameObject maoliangShow;
    public GameObject DiXiaShi_Panel;
    public GameObject WeaponNaiJiuPanel;
    public GameObject Card_Buff_UI;
    public GameObject ShopBuyUi;
    public GameObject AutoUi;
    public GameObject Loading_Obj;
    public GameObject Normal_Weaspon;
    public GameObject Fazhang;
    public GameObject Change_Player_UI_Panel;
    /// <summary>
    /// Index 0 is the bow icon and index 1 the staff icon shown on the ranged-attack joystick.
    /// </summary>
    public Sprite[] far_sp;
    /// <summary>
    /// Read by GetRightAngle, so it must be assigned by bow_Att_Do before any angle is computed.
    /// </summary>
    Joystick bow;
    public GameObject Bow_obj; GameObject Ctrl_Obj;
    public Weaspon_Far_Type Now_Far;
    public Image touxiang;
    /// <summary>
    /// Health cap used by Add_Heath; it starts at 10 until SetMaxHeath or AddMaxHeath changes it.
    /// </summary>
    public int MaxHeather = 10;
    public Text Level;
    public GameObject Levle_Ui;
    public GameObject Fix_Joy;
    public static View_manger Instace;
    public GameObject Add_Heath_UI;
    public GameObject Joy;
    public GameObject Att;
    public GameObject Move_Supper;
    public GameObject Lucking;

    /// <summary>
    /// When icon is null only visibility changes, so hiding the panel leaves the previously set
    /// icon in place.
    /// </summary>
    public void SetShopBuyUiActive(bool active,Sprite icon=null)
    {
        ShopBuyUi.SetActive(active);
        if(icon!=null)
        ShopBuyUi.GetComponent<ShopBuyUI>().SetIcon(icon);
    }
    /// <summary>
    /// Activates the card buff UI before asking its Do_Rote component to play, so the animation
    /// runs on an active object.
    /// </summary>
    public void Card_Do_Yaoji()
    {
        Card_Buff_UI.gameObject.SetActive(true);
        Card_Buff_UI.GetComponent<Do_Rote>().Do_Am();
    }
    public void Open_Loading()
    {
        Loading_Obj.SetActive(true);
    }

    public void ShowWeaponNaijiuPanel()
    {
        WeaponNaiJiuPanel.SetActive(true);
    }
     public void HideWeaponNaijiuPanel()
    {
        WeaponNaiJiuPanel.SetActive(false);
    }

    /// <summary>
    /// Registers all button listeners once; each optional button is wrapped in its own try block so
    /// an unassigned one does not stop the rest from being wired.
    /// </summary>
    void Start()
    {

        try
        {
           // LoadLevel runs 0.8 s later and reads MapID and MapSid from Scane_Mess.Instate at that
           // moment, not now.
           Invoke("LoadLevel",0.8f);
        }
        catch
        {
            print("抛出关卡异常");
        }

       
        // Only game scenes restore the saved joystick mode; Set_Joy_Type also swaps the active
        // joystick object and writes the choice back to the save.
        if(is_Game_Scane)
        {
            if (Game_Manger.FixJoy)
            {
                Joy_button.gameObject.GetComponent<Image>().sprite = Joy_sprites[0];
                Instace.Set_Joy_Type(1);
            }
            else
            {
                Joy_button.gameObject.GetComponent<Image>().sprite = Joy_sprites[1];
                Instace.Set_Joy_Type(0);
            }
        }

        {
       
            if (Mao_button != null)
            Mao_button.onClick.AddListener(delegate  
            {
                XiaoCat.gensui=false;
                Save.Instance.save_MaoGensui(0);
                hideMaoButton();
            });
        }
       



        // Reads the saved music flag before the toggle is wired, so Music already matches the save
        // when the first click arrives.
        Cheak_Music();//检查音乐逻辑
        player_true = FindObjectOfType<Player>();
        Music_button.onClick.AddListener(delegate  //音乐设置界面
        {
            // While Baoxiang.startKey is set, the music button opens the KM view instead of
            // toggling sound.
            if(Baoxiang.startKey)
            {
                Ctrl_View_Show.Instate.Set_Type(View_Type.KM);
                kamiPanel.transform.DOScale(new Vector3(0.5f, 0.5f, 0), 0.5f);
                return;
            }
            // Saved value 0 means muted and 1 means sound on; zt is the muted indicator and stays
            // visible only while muted.
            if (Music)
            {
                Save.Instance.Save_Data_Music(0);
                FindObjectOfType<Music_Ctrl>().Mute_model(true);
                zt.SetActive(true);
                Music = false;
            }
            else
            {
                zt.SetActive(false);
                Music = true;
                Save.Instance.Save_Data_Music(1);
                FindObjectOfType<Music_Ctrl>().Mute_model(false);

            }




        });
        Att_button.onClick.AddListener(delegate            //玩家攻击 or 对话
        {

          // Outside the main city, every attack with a weapon type other than 0, 5 or 6 calls
          // ReduceNaiJiu; any exception it throws is ignored so the attack still happens.
          if(!isMainCtiy&&Total.total.Weapon_type!=0&&Total.total.Weapon_type!=5&&Total.total.Weapon_type!=6)
             {
                 try
                 {
                     WeaponNaiJiuManger.instante.ReduceNaiJiu();
                 }
                 catch (System.Exception)
                 {
                     
                 }

            }



            // Main city branches are checked in this order; those that return skip Player_Att,
            // while the others open their panel and still let the attack run at the end.
            // Take.closeing blocks reopening dialog while it is closing.
            if (isMainCtiy && Player_main_Ctiy.Now_Take&&!Take.closeing)
            {
                Take_Panel.GetComponent<Take>().Set_Take(Main_Ctiy_Sprites[0],"失落的国王");
                Ctrl_View_Show.Instate.Set_Type(View_Type.Take);
                Take_Panel.transform.DOScale(new Vector3(0.84f, 0.2f, 0), 0.5f).OnComplete(()=> 
                {
                    Take.Instance.Take_sm();
                });
                Hidden_UI(false);
                return;
            }
            if (isMainCtiy && Player_main_Ctiy.CBqs&&!Take.closeing)
            {
                Ctrl_View_Show.Instate.Set_Type(View_Type.Day);
                Take_Panel.GetComponent<Take>().Set_Take(Main_Ctiy_Sprites[1],"城堡骑士");
              Take_Panel.transform.DOScale(new Vector3(0.84f, 0.2f, 0), 0.5f);
                Hidden_UI(false);
                Take_Panel.GetComponent<Take>().Show_Take_Y_ir_N(1);
                // The stored day string is compared with today's short date string; when they
                // differ the Ad_Gameee panel is also scaled in.
                string adDay = Save.Instance.load_Data_ADTime();
                gameObject.transform.DOScale(new Vector3(0.35f, 0.35f, 0), 0.4f);
                if (adDay != System.DateTime.Now.ToShortDateString())
                {
                    Ad_Gameee.transform.DOScale(new Vector3(0.37f,  0.37f, 0), 0.4f);
                }
                return;
            }
            if (isMainCtiy && Player_main_Ctiy.mushi&&!Take.closeing)
            {
                Ctrl_View_Show.Instate.Set_Type(View_Type.Total);
                Take_Panel.GetComponent<Take>().Set_Take(Main_Ctiy_Sprites[2],"牧师神父");
                Take_Panel.transform.DOScale(new Vector3(0.84f, 0.2f, 0), 0.5f);
                Hidden_UI(false);
                Take_Panel.GetComponent<Take>().Show_Take_Y_ir_N(2);
                return;
            }
            if (isMainCtiy && Player_main_Ctiy.Xiaomiaomiao&&!Take.closeing)
            {
                Ctrl_View_Show.Instate.Set_Type(View_Type.Cat);
                Take_Panel.GetComponent<Take>().Set_Take(Main_Ctiy_Sprites[3],"小喵喵");
                Take_Panel.transform.DOScale(new Vector3(0.84f, 0.2f, 0), 0.5f);
                XiaomiaomiaoPanel.transform.DOScale(new Vector3(0.5f,0.5f, 0), 0.5f);
                Take_Panel.GetComponent<Take>().Show_Take_Y_ir_N(3);
            }
            if (isMainCtiy&&ranking.ChouJiang)
            {
                Ctrl_View_Show.Instate.Set_Type(View_Type.Luck);
                ChouJiang_Machine.transform.DOScale(new Vector3(1,1,0),0.4f);
            }
            if(isMainCtiy && ranking.DiXiaShi && Save.Instance.load_Data_DiXiaShi_Key())
            {
                DiXiaShi_Panel.SetActive(true);
                DiXiaShi_Panel.transform.DOScale(new Vector3(0.58521f,0.58521f,0),0.3f);
            }

            if (isMainCtiy&&ranking.NowRanking)
            {
                Ctrl_View_Show.Instate.Set_Type(View_Type.Rank);
                Ranking_Panel.GetComponent<RankingManger>().Open_Ranking(PHB_TYpe.Normal);
                Hidden_UI(false);
                return;
            }
            if (isMainCtiy&&ranking.Dijiao&&Save.Instance.load_Data_Key())
            {
                Model_Panel.SetActive(true);
                Model_Panel.GetComponent<SpecialStartPanel>().Show_this();

            }

            if (isMainCtiy&&ranking.ZhanShiGui)
            {
                Ctrl_View_Show.Instate.Set_Type(View_Type.BossTujian);
            }
            if (isMainCtiy&&ranking.ShuGui)
            {
                Ctrl_View_Show.Instate.Set_Type(View_Type.ShuGui);
            }


            // A null saved level means there is no game to continue, so the start panel opens and
            // the attack is skipped; otherwise the load prompt appears and control falls through.
            if (isMainCtiy && ranking.NowStart)
            {
                if (Save.Instance.load_Data_Now_Level() == null)
                {
                    Start_Panel.SetActive(true);
                    Start_Panel.GetComponent<Start_Panel>().Start_Animt();
                    Hidden_UI(false);
                    return;
                }
                else
                {
                    Load_Save.SetActive(true);
                }

            }
            if (isMainCtiy && ranking.NowGonggao)
            {
                Ctrl_View_Show.Instate.Set_Type(View_Type.GG);
                Hidden_UI(false);
                return;
            }
            if (isMainCtiy && ranking.Change_Player_UI)
            {
                Open_Change_Player_UI();
            }
            Game_Manger.game_Manger.Player_Att();
        });
        // Dash: for 0.5 s the player moves at Add_Speed and cannot be injured, then
        // Wait_End_Add_Speed restores both; the button accepts a new press only after its 1.5 s
        // fill drain.
        Move_button.onClick.AddListener(delegate 
        { 
            if (!Can_Jump) return;
            Can_Jump = false;
            Player_gameobj.GetComponent<Player>().CanInjurd = false;
            Game_Manger.game_Manger.Player.GetComponent<Animator>().SetTrigger("Sprint_c");
            Move_button.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1;
            Move_button.transform.GetChild(0).gameObject.GetComponent<Image>().DOFade(0.8f,0.1f);
            Music_Ctrl.music.Player_Music(2);
            Player_gameobj.GetComponent<SpriteRenderer>().DOFade(0.8f, 0.2f);
            Game_Manger.game_Manger.Speed = Game_Manger.game_Manger.Add_Speed;
            StartCoroutine(Wait_End_Add_Speed());
            
            // The drain is the visible cooldown: fill goes from 1 to 0 in 1.5 s, and only its
            // completion clears the gate, so presses in between return at the first check.
            Move_button.transform.GetChild(0).gameObject.GetComponent<Image>().DOFillAmount(0, 1.5f).OnComplete(()=> 
            {
                Can_Jump = true;
              
            });
        });
        try
        {
            Joy_button.onClick.AddListener(delegate
            {
                // Toggles between the two joystick modes; the icon and Set_Joy_Type are kept in
                // step with Game_Manger.FixJoy.
                if (!Game_Manger.FixJoy)
                {
                    Joy_button.gameObject.GetComponent<Image>().sprite = Joy_sprites[0];
                    Set_Joy_Type(1);
                    Game_Manger.FixJoy = true;
                }
                else
                {
                    Joy_button.gameObject.GetComponent<Image>().sprite = Joy_sprites[1];
                    Set_Joy_Type(0);
                    Game_Manger.FixJoy = false;
                }
            });
        }
        catch (System.Exception)
        {

        }
        
        try
        {
            Save_Button.onClick.AddListener(delegate {

                Time_manger.time_Manger.Time_End(true);
                Save_Panel.SetActive(true);

            });
        }
        catch (System.Exception)
        {

        }
        try
        {
            Main_button.onClick.AddListener(delegate
            {
               Time_manger.time_Manger.Time_End(true);
                Exit_Panel.SetActive(true);
                Hidden_UI(false);
            });
        }
        catch (System.Exception)
        {

        }
        try
        {
            Stop_Button.onClick.AddListener(delegate {
                // Stop toggles pause: pausing calls Time_End(true) and shows ZTPanel, resuming
                // calls Time_End(false, true) and restores the running icon.
                if (!Stop)
                {
                    Time_manger.time_Manger.Time_End(true);
                    Stop_Button.GetComponent<Image>().sprite = stop_sprite[0];
                    ZTPanel.SetActive(true);
                    Stop = true;
                }
                else
                {
                    Time_manger.time_Manger.Time_End(false, true);
                    Stop_Button.GetComponent<Image>().sprite = stop_sprite[1];
                    Stop = false;

                }

            });
        }
        catch (System.Exception)
        {

        }
        try
        {
            // Continue from the pause panel resumes the same way as the second press of the stop
            // button, keeping Stop and the icon consistent.
            Counit_button.onClick.AddListener(delegate {
                ZTPanel.SetActive(false);
                Time_manger.time_Manger.Time_End(false, true);
                Stop_Button.GetComponent<Image>().sprite = stop_sprite[1];
                Stop = false;
            });
        }
        catch (System.Exception)
        {

        }
        try
        {
            // Confirming exit calls Scane_Mess.Instate.Exit, resets Timer.timeSpend only in scenes
            // whose name contains Model_Type1, then loads build index 0.
            Exit_Yes.onClick.AddListener(delegate {
                Scene scene = SceneManager.GetActiveScene();
                Scane_Mess.Instate.Exit();
                if (scene.name.Contains("Model_Type1"))
                {
                    Timer.timeSpend = 0;
                }
            
                Exit_Panel.SetActive(false);
            
                   SceneManager.LoadScene(0);

           });
        }
        catch (System.Exception)
        {

        }
        try
        {
            // Declining exit resumes time and restores the controls hidden by the main button.
            Exit_No.onClick.AddListener(delegate { Exit_Panel.SetActive(false);
                Time_manger.time_Manger.Time_End(false, true);
                Hidden_UI(true);
            });
        }
        catch (System.Exception)
        {

        }
    }

   /// <summary>
   /// 当关卡信息更改
   /// </summary>
    public void LoadLevel()
    {
        SetLevel(Scane_Mess.Instate.MapID,Scane_Mess.Instate.MapSid);
    }

    /// <summary>
    /// The panel is activated before its scale tween so the tween is visible.
    /// </summary>
    public void Open_Change_Player_UI()
    {
        Change_Player_UI_Panel.SetActive(true);
        Change_Player_UI_Panel.transform.DOScale(new Vector3(1,1,1),0.3f);
    }

    /// <summary>
    /// Now_Far is stored even when ranged is false. With ranged true, Gong shows the bow object and
    /// hides the staff, Fazhang does the reverse; both replace the attack button with Bow_Att_Joy.
    /// </summary>
    public void Set_Bow(bool ranged,Weaspon_Far_Type weaspon=Weaspon_Far_Type.Gong)
    {
        Now_Far = weaspon;
        switch (weaspon)
        {
            case Weaspon_Far_Type.Gong:
               
                Is_bow = ranged;
                Att_button.gameObject.SetActive(!ranged);
              
                Fazhang.gameObject.SetActive(!ranged);
                Bow_Att_Joy.SetActive(ranged);


                Bow_obj.SetActive(ranged);
                Normal_Weaspon.SetActive(!ranged);
                Bow_Att_Joy.transform.GetChild(0).GetComponent<Image>().sprite = far_sp[0];
                break;
            case Weaspon_Far_Type.Fazhang:

                Is_bow = ranged;
                Att_button.gameObject.SetActive(!ranged);
                Bow_Att_Joy.SetActive(ranged);


                Bow_obj.SetActive(!ranged);
                Fazhang.gameObject.SetActive(ranged);
                Normal_Weaspon.SetActive(!ranged);
                Bow_Att_Joy.transform.GetChild(0).GetComponent<Image>().sprite = far_sp[1];
                break;
            default:
                break;
        }
        // A melee request overrides whatever the switch set: attack button and normal weapon on,
        // bow, staff and ranged joystick off, icon reset to the bow.
        if (ranged == false)
        {
            Is_bow = ranged;
            Att_button.gameObject.SetActive(!ranged);
            Fazhang.gameObject.SetActive(ranged);
            Bow_Att_Joy.SetActive(ranged);
            Bow_obj.SetActive(ranged);
            Normal_Weaspon.SetActive(!ranged);
            Bow_Att_Joy.transform.GetChild(0).GetComponent<Image>().sprite = far_sp[0];
        }


    }
    /// <summary>
    /// Changes only which weapon object is visible, not the attack controls; types other than the
    /// three listed leave both objects as they are.
    /// </summary>
    public void Only_Set_Weaspon(Player_Type type)
    {
        switch (type)
        {
            case Player_Type.NorMal_Player:
            case Player_Type.None:
                Bow_obj.SetActive(false);
                Normal_Weaspon.SetActive(true);
                break;
            case Player_Type.Bow_Player:
                Bow_obj.SetActive(true);
                Normal_Weaspon.SetActive(false);
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// Called from Update each frame while a ranged weapon is active outside the main city. It
    /// fetches the joystick, picks the controlled object from Now_Far and turns the player to match
    /// the aim.
    /// </summary>
    public void bow_Att_Do()
    {
        bow = Bow_Att_Joy.GetComponent<Joystick>();
        switch (Now_Far)
        {
            case Weaspon_Far_Type.Gong:
                Ctrl_Obj = Bow_obj;
                // Only the bow is rotated to the aim angle; the staff keeps its rotation and is
                // only flipped.
                Ctrl_Obj.transform.rotation = Quaternion.Euler(new Vector3(0, 0, GetRightAngle()));
                break;
            case Weaspon_Far_Type.Fazhang:
                Ctrl_Obj = Fazhang;
                break;
            default:
                break;
        }
        switch (Now_Far)
        {
            case Weaspon_Far_Type.Gong:
                // An angle of exactly 0 is treated as no aim, which is also what GetRightAngle
                // returns for a centered stick, since Atan2(0, 0) is 0. Angles between -90 and 90
                // face right, all others face left with the sprite flipped.
                if (GetRightAngle() != 0)
                {
                    if (GetRightAngle() > -90 && GetRightAngle() < 90)
                    {
                        Game_Manger.game_Manger.Change_Player_Dir(1);
                        Ctrl_Obj.GetComponent<SpriteRenderer>().flipX = false;
                    }
                    else
                    {
                        Ctrl_Obj.GetComponent<SpriteRenderer>().flipX = true;
                        Game_Manger.game_Manger.Change_Player_Dir(-1);
                    }
                    Ctrl_Obj.GetComponent<Animator>().SetBool("Att", true);
                }
                else
                {
                    Ctrl_Obj.GetComponent<SpriteRenderer>().flipX = false;
                    Ctrl_Obj.GetComponent<Animator>().SetBool("Att", false);
                }
                break;
            case Weaspon_Far_Type.Fazhang:
                if (GetRightAngle() != 0)
                {
                    if (GetRightAngle() > -90 && GetRightAngle() < 90)
                    {
                        Game_Manger.game_Manger.Change_Player_Dir(1);
                        Ctrl_Obj.GetComponent<SpriteRenderer>().flipX = false;
                    }
                    else
                    {
                        Ctrl_Obj.GetComponent<SpriteRenderer>().flipX = true;
                        Game_Manger.game_Manger.Change_Player_Dir(-1);
                    }
                    Ctrl_Obj.GetComponent<Animator>().SetBool("Att", true);
                }
                else
                {
                    Ctrl_Obj.GetComponent<SpriteRenderer>().flipX = false;
                    Ctrl_Obj.GetComponent<Animator>().SetBool("Att", false);
                }
                break;
            default:
                break;
        }

    }
   
    public void hideButton()
    {
        All_Views[7].gameObject.SetActive(false);
        Music_button.gameObject.SetActive(false);
        Joy_button.gameObject.SetActive(false);
    }
    /// <summary>
    /// Converts the stick direction to degrees in the range -180 to 180 and snaps angles near
    /// straight up or down out of a band: 70 becomes 51, 100 becomes 131, -60 becomes -51 and -95
    /// becomes -131. Other angles pass through unchanged.
    /// </summary>
    public float GetRightAngle()
    {
        float Angle = 0;
        Angle=Mathf.Atan2(bow.Vertical, bow.Horizontal) * Mathf.Rad2Deg;

        if (Angle > 90 - 39 && Angle < 90)
        {
            return 90 - 39;
        }
        if (Angle >= 90 && Angle < 90+41)
        {
            return 90 + 41;
        }
        if (Angle > -90 && Angle < -90 + 39)
        {
            return -90 + 39;
        }
        if (Angle > -90 - 41 && Angle <= -90)
        {
            return -90 - 41;
        }

        return Angle;
    }

    /// <summary>
    /// Noon means keep the current type and only change visibility.
    /// </summary>
    public void SetAutoUI(bool active,AutoUiType type=AutoUiType.Noon)
    {
        AutoUi.SetActive(active);
        if(type!=AutoUiType.Noon)
      AutoUi.GetComponent<AutoUI>().SetType(type);
    }

    /// <summary>
    /// Only the exact saved string "1" counts as sound on; any other value mutes the music and
    /// shows the muted indicator 3 s later via Music_set_Image_Set.
    /// </summary>
    public void Cheak_Music()
    {
        if (Save.Instance.load_Data_Music().Equals("1"))
        {
    
            Music = true;
            FindObjectOfType<Music_Ctrl>().Mute_model(false);
            return;
        }
        FindObjectOfType<Music_Ctrl>().Mute_model(true);
        Music = false;
        Invoke("Music_set_Image_Set",3);
    }

    public void Music_set_Image_Set()
    {
        zt.SetActive(true);
    }

    /// <summary>
    /// Sets the health text and pulses the portrait: it scales up over 0.5 s and back down over
    /// another 0.5 s.
    /// </summary>
    public void SetHeatd(int num)
    {

        Heath.text = num+"";
       touxiang.gameObject.transform.DOScale(new Vector3(0.809f, 0.8664f, 0), 0.5f).OnComplete(() =>
        touxiang.gameObject.transform.DOScale(new Vector3(0.529f, 0.5664f, 0), 0.5f));
    }

    /// <summary>
    /// Shows the level as "MapID - MapSid", e.g. 3 and 2 give "3 - 2"; nothing happens when no
    /// Level text is assigned.
    /// </summary>
    public void SetLevel(int MapID,int MapSid)
    {
        if(Level!=null)
        Level.text = MapID+" - "+MapSid+"";
    }

    /// <summary>
    /// Ends the dash boost started by the move button after 0.5 s, which is shorter than the 1.5 s
    /// cooldown, so the boost never overlaps the next dash.
    /// </summary>
    IEnumerator Wait_End_Add_Speed()
    {
        yield return new WaitForSeconds(0.5f);
        Game_Manger.game_Manger.Speed = Game_Manger.game_Manger.NormSpeed;
        Player_gameobj.GetComponent<Player>().CanInjurd = true;
        Player_gameobj.GetComponent<SpriteRenderer>().DOFade(1, 0.2f);
        Move_button.transform.GetChild(0).gameObject.GetComponent<Image>().DOFade(1, 0.1f);
    }
    private void Update()
    {
        if (Is_bow&&!isMainCtiy) { bow_Att_Do(); }
    }
    /// <summary>
    /// 0 selects the floating joystick and 1 the fixed one; the choice is written to
    /// Game_Manger.FixJoy and the save, and any other value does nothing.
    /// </summary>
    public  void Set_Joy_Type(int type)
    {
        switch (type)
        {
            case 0:
                Game_Manger.FixJoy = false;
                Joy.gameObject.SetActive(true);
                Fix_Joy.gameObject.SetActive(false);
                Save.Instance.Save_Joy_Static(0);
                break;
            case 1:
                Game_Manger.FixJoy = true;
                Joy.gameObject.SetActive(false);
                Fix_Joy.gameObject.SetActive(true);
                Save.Instance.Save_Joy_Static(1);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Only activates views; it never hides any. Index 0 is shown only in floating mode and index 5
    /// only in fixed mode, with the joystick icon set to match.
    /// </summary>
    public void Set_View_True()
    {

        for (int i = 0; i < All_Views.Length; i++)
        {
            if (i == 0)
            {
                if (!Game_Manger.FixJoy)
                {
                    All_Views[i].SetActive(true);
                    Joy_button.gameObject.GetComponent<Image>().sprite = Joy_sprites[1];
                }
            }
            else if (i == 5)
            {
                if (Game_Manger.FixJoy)
                {
                    All_Views[i].SetActive(true);
                    Joy_button.gameObject.GetComponent<Image>().sprite = Joy_sprites[0];
                }
            }
            else
            {
                All_Views[i].SetActive(true);
            }
        }
    }
    /// <summary>
    /// Setting Instace here, before any Start runs, lets Start and other scripts reach this
    /// component.
    /// </summary>
    private void Awake()
    {
        Instace = this;
    }
    public void SetMaxHeath(int num)
    {
        MaxHeather = num;
    }
    public void AddMaxHeath(int num)
    {
        MaxHeather += num;
    }
    /// <summary>
    /// Always shows the add-health UI. At or above MaxHeather no health is added and the text shows
    /// the cap, e.g. "10/10"; otherwise health grows by num, e.g. 9 plus 1 shows "10".
    /// </summary>
    public void Add_Heath(int num=1)
    {
        Add_Heath_UI.SetActive(true);
        if (FindObjectOfType<Player>().Heath >= MaxHeather)
        {
            Heath.text = player_true.Heath+"/"+MaxHeather;
            return;
        }
        FindObjectOfType<Player>().Heath += num;
        Heath.text = player_true.Heath+"";
    }
    /// <summary>
    /// Damage goes through Player.Injurd, so the player's own injury handling applies; the health
    /// text is not updated here.
    /// </summary>
    public void Remove_Heath(int num = 1)
    {
        FindObjectOfType<Player>().Injurd(num);
    }
    /// <summary>
    /// Updates only the text; isMax true suppresses the add-health UI.
    /// </summary>
    public void Set_Heath(int num, bool isMax = false)
    {
        if(!isMax)
        Add_Heath_UI.SetActive(true);
        if (Heath != null)
        {
            Heath.text = num + "";
           
        }
    }
    //设置血量 但不响应玩家血量变化
    public void SetHeath(int num)
    {
        Player.Instace.Heath = num;
        Heath.text = num + "";
    }
    /// <summary>
    /// true shows only the joystick that matches Game_Manger.FixJoy, false hides both. The attack
    /// control that is toggled depends on Is_bow, and the move button follows the same flag.
    /// </summary>
    public void Hidden_UI(bool bbbb)
    {
        if (!Game_Manger.FixJoy)
        {
            if (bbbb)
            {
                Joy.SetActive(bbbb);
                Fix_Joy.SetActive(!bbbb);
            }
            else
            {
                Joy.SetActive(bbbb);
                Fix_Joy.SetActive(bbbb);
            }
        }
        if (Game_Manger.FixJoy)
        {
            if (bbbb)
            {
                Joy.SetActive(!bbbb);
                Fix_Joy.SetActive(bbbb);
            }
            else
            {
                Joy.SetActive(bbbb);
                Fix_Joy.SetActive(bbbb);
            }
        }
        if (!Is_bow)
        { Att.SetActive(bbbb); }
        else
        { Bow_Att_Joy.SetActive(bbbb); }
        Move_Supper.SetActive(bbbb);
    }
    public void showButton()
    {
        All_Views[7].gameObject.SetActive(true);
        Music_button.gameObject.SetActive(true);
        Joy_button.gameObject.SetActive(true);
    }

    public void showMaoButton()
    {
        Mao_button.gameObject.SetActive(true);
    }
    public void hideMaoButton()
    {
        Mao_button.gameObject.SetActive(false);
    }

    public void Set_Luck(bool active)
    {
        Lucking.SetActive(active);
    }

    public void showMiaoliangShow()
    {
        maoliangShow.gameObject.SetActive(true);
    }
    public void SetMiaoliangShowNum(int num)
    {
        maoliangShow.transform.GetChild(0).GetComponent<Text>().text = num+"";
    }

}
