/*
 * Controls a single player object: it tracks health, filters incoming damage through several
 * gates, and runs four timed buffs (giant, slowed time, and two invulnerability buffs). Each buff
 * has its own remaining-seconds counter, coroutine handle and countdown label taken from
 * Ctrl_Buff_UI. A countdown ticks once per second and calls the buff's "off" branch to undo its
 * effects. Every frame six short raycasts probe around the player and store their hits in public
 * fields. SaveBuffData copies each buff's remaining seconds into Scane_Mess.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the instance that woke most recently; other scripts reach the player through
    /// this.
    /// </summary>
    public static Player Instace;
    public Animator Player_Anim;

    private Material material;

    /// <summary>
    /// Each positive count absorbs one whole hit in Injurd: the count drops by one and sound 0
    /// plays instead of any damage.
    /// </summary>
    public int Dont_Injure_num = 0;

    public SpriteRenderer weaspon_rand;

    public Sprite[] Weaspons;

    public GameObject Dun;

    public GameObject Weaspon;

    public Material DunMaterial;

    public bool Is_Tank;

    private int tank_Time;

    public GameObject Player_Obj;


    public Player_Type player_Type;


    public bool Bow_Move_Buff;

    public GameObject Bow_Buff_Obj;


    /// <summary>
    /// index must lie inside Weaspons. The bow flag is cleared on View_manger directly and again
    /// through Set_Bow.
    /// </summary>
    public void Set_Weapon(int index)
    {
        View_manger.Instace.Is_bow = false;
        weaspon_rand.sprite = Weaspons[index];
        View_manger.Instace.Set_Bow(false, Weaspon_Far_Type.Gong);
    }

    /// <summary>
    /// Shows or hides the shield, moves the weapon to one of two fixed local positions, and mirrors
    /// the state in Game_Manger.Now_Dun. Injurd calls this with false on every hit that gets
    /// through.
    /// </summary>
    public void Set_D(bool see)
    {
        if (see)
        {
            Weaspon.transform.localPosition = new Vector3(-0.27f, -0.031f, 0);
            Game_Manger.game_Manger.Now_Dun = true;
        }
        else
        {
            Weaspon.transform.localPosition = new Vector3(0.321f, -0.068f, 0);

            Game_Manger.game_Manger.Now_Dun = false;
        }

        Dun.SetActive(see);
    }

    public void Att_Set_False()
    {
        Player_Anim.SetBool("Att", false);
    }

    public void DunAtt_Set_False()
    {
        Player_Anim.SetBool("DunAtt", false);
    }

    private void Awake()
    {
        Instace = this;
        Player_Obj = gameObject;
    }

    private void Start()
    {
        // Overrides the field's default of 3. int.Parse throws if the saved max-HP string is not
        // an integer.
        Heath = int.Parse(Save.Instance.load_maxHp());
        View_manger.Instace.Set_Heath(Heath,true);
        material = GetComponent<SpriteRenderer>().material;
        // Leaves DunMaterial at its inspector value if Dun or its SpriteRenderer is missing.
        try
        {
            DunMaterial = Dun.GetComponent<SpriteRenderer>().material;
        }
        catch
        {
        }
    }


    private void Update()
    {
        setLine();
    }

    /// <summary>
    /// Foot rays cast along (0, localScale.y), so their direction follows the sign of the vertical
    /// scale. All offsets are added to the world position unscaled, so they stay the same size when
    /// doTank grows the player to 3.
    /// </summary>
    public void setLine()
    {
        float y = transform.localScale.y;
        Vector2 dir = new Vector2(0, y);
        // By offset sign, lfoot probes at x +0.2 and rfoot at x -0.2; below, lbody starts at +0.5
        // and casts left, and rbody starts at -0.4 and casts right.
        lfoot = Raycast(new Vector2(0.2f, -0.55f), dir, 0.1f, layer);
        rfoot = Raycast(new Vector2(-0.2f, -0.55f), dir, 0.1f, layer);

        lbody = Raycast(new Vector2(0.5f, 0), Vector2.left, 0.1f, layer);
        rbody = Raycast(new Vector2(-0.4f, 0), Vector2.right, 0.1f, layer);

        LUbody = Raycast(new Vector2(-0.2f, 0.46f), Vector2.up, 0.1f, layer);

        RUbody = Raycast(new Vector2(0.2f, 0.46f), Vector2.up, 0.1f, layer);
    }

    /// <summary>
    /// Returns the hit, which converts to true when a collider in the mask was found. The debug ray
    /// is drawn red on a hit and green on a miss.
    /// </summary>
    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);

        Color color = hit ? Color.red : Color.green;

        Debug.DrawRay(pos + offset, rayDiraction * length, color);
        return hit;
    }

    [Header("配置参数")]
    public LayerMask layer;

    public RaycastHit2D lfoot;
    public RaycastHit2D rfoot;
    public RaycastHit2D lbody;
    public RaycastHit2D rbody;

    public RaycastHit2D LUbody;
    public RaycastHit2D RUbody;

    public bool teett;

    public GameObject End_Pael;

    public bool test;

    public Text TankeTime;

    public GameObject Tanke_image;

    private Coroutine TakC;

    public Text Timelow_text;

    public GameObject Timelow_image;

    public int timeLow;

    private Coroutine shalou_c;

    public Text Nojury_Time;


    public GameObject Nojury_image;


    private int Nojury_tim;

    public bool WuDi;

    private Coroutine nojury_c;


    public int Nojury_tinme;

    private Coroutine Nojury_Linghun;


    /// <summary>
    /// Seconds left on the LingHun invulnerability buff. Inside this class the name Time refers to
    /// this field, not to UnityEngine.Time.
    /// </summary>
    public int Time;


    public Text Nojury_Time_Ling;


    public void Set_False()
    {
        teett = false;
    }

    public int Heath = 3;

    /// <summary>
    /// Written independently by the hit flash, the timed fades, tank mode and both invulnerability
    /// buffs; whichever path runs last decides its value.
    /// </summary>
    public bool CanInjurd = true;

    /// <summary>
    /// The checks run in order: CanInjurd, WuDi, Is_Tank, then the Dont_Injure_num charges. For
    /// example, with Heath 3 and Att 1, Heath becomes 2, the UI updates and the flash starts; with
    /// Att 3 it reaches 0 and the end path runs.
    /// </summary>
    public void Injurd(int Att)
    {
        if (!CanInjurd)
            return;
        if (WuDi)
            return;
        if (Is_Tank)
            return;
        if(Dont_Injure_num > 0)
        {
            Dont_Injure_num--;
            Music_Ctrl.music.Player_Music(0);
            return;
        }
        Set_D(false);
        // Any hit that gets through also costs one Devil card if the player holds one.
        if (Card_Manger.Instance.Cards_Now_Have_Devil())
        {
            Card_Manger.Instance.Cards_Reduce_Devil();
        }

        Camera_Ctrl.ShakeFor(0.09f, 0.09f);

        Heath -= Att;
        View_manger.Instace.SetHeatd(Heath);


        // The flash blocks further hits for about 0.48 s (three cycles of 0.08 + 0.08 s).
        StartCoroutine(Injurd_Dododo());

        if (Heath <= 0)
        {

            // Cleared before the end screen so later hits are ignored. Model1 picks End_Total or
            // DixiaShi_End depending on Is_DiXiaShi; otherwise Game_Manger.End_Game runs.
            CanInjurd = false;
            if (!Game_Manger.game_Manger.Is_Model1)
            {
                Game_Manger.game_Manger.End_Game();
            }
            else
            {
                if (Game_Manger.game_Manger.Is_Model1 && !Game_Manger.game_Manger.Is_DiXiaShi)
                {
                    End_Total.end_total.Start_end();
                }
                else if (Game_Manger.game_Manger.Is_Model1 && Game_Manger.game_Manger.Is_DiXiaShi)
                {
                    DixiaShi_End.Instace.Start_end();
                }
            }

        }
    }

    /// <summary>
    /// Fades the sprite to half alpha over 0.3 s, blocks damage for time seconds, then fades back
    /// and re-enables damage.
    /// </summary>
    public void Nojury_Time_Set(int time)
    {
        CanInjurd = false;
        DG.Tweening.DOTweenModuleSprite.DOFade(GetComponent<SpriteRenderer>(), 0.5f, 0.3f);
        StartCoroutine(Wait_No_Nojuct(time));
    }

    /// <summary>
    /// Same as Nojury_Time_Set with a fixed 3-second window.
    /// </summary>
    public void NojuryThree()
    {
        CanInjurd = false;
        DG.Tweening.DOTweenModuleSprite.DOFade(GetComponent<SpriteRenderer>(), 0.5f, 0.3f);
        StartCoroutine(Wait_three_No());
    }

    IEnumerator Wait_three_No()
    {
        yield return new WaitForSeconds(3f);
        CanInjurd = true;
        DG.Tweening.DOTweenModuleSprite.DOFade(GetComponent<SpriteRenderer>(), 1f, 0.3f);
    }

    IEnumerator Wait_No_Nojuct(int time)
    {
        yield return new WaitForSeconds(time);
        CanInjurd = true;
        DG.Tweening.DOTweenModuleSprite.DOFade(GetComponent<SpriteRenderer>(), 1f, 0.3f);
    }

    IEnumerator Injurd_Dododo()
    {
        CanInjurd = false;
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.08f);
            material.SetFloat("_FlashAmount", 1);
            yield return new WaitForSeconds(0.08f);
            material.SetFloat("_FlashAmount", 0);
        }

        // Damage stays blocked after the flash if this hit was fatal.
        if (Heath <= 0)
        {
            CanInjurd = false;
        }
        else
        {
            CanInjurd = true;
        }
    }

    IEnumerator Injurd_Dun_Dododo()
    {
        yield return new WaitForSeconds(0.08f);
        DunMaterial.SetFloat("_FlashAmount", 1);
        yield return new WaitForSeconds(0.08f);
        DunMaterial.SetFloat("_FlashAmount", 0);
    }

    /// <summary>
    /// Stopping the old countdown first keeps only one running. "On" adds 30 seconds to whatever
    /// remains, so two pickups give 60. The collider becomes a trigger, which is what routes
    /// contacts to OnTriggerEnter2D.
    /// </summary>
    public void doTank(bool on = true)
    {
        if (TakC != null)
        {
            StopCoroutine(TakC);
        }
        if (on)
        {
            transform.DOScale(new Vector3(3, 3, 3), 1f);
            CanInjurd = false;
            GetComponent<BoxCollider2D>().isTrigger = true;
            tank_Time += 30;

            Ctrl_Buff_UI.Instance.Add_Buff_UI(Buff_UI_Type.Juren);
            TankeTime = Ctrl_Buff_UI.Instance.Get_Text(Buff_UI_Type.Juren);

            TankeTime.text = "" + tank_Time;
            TakC = StartCoroutine(Time_Dount());
        }
        else
        {
            transform.DOScale(new Vector3(1, 1, 1), 0.5f);
            CanInjurd = true;
            GetComponent<BoxCollider2D>().isTrigger = false;
            Ctrl_Buff_UI.Instance.ReMove_Buff_UI(Buff_UI_Type.Juren);
            Is_Tank = false;
        }
    }

    /// <summary>
    /// Sets the remaining seconds to exactly time instead of adding 30.
    /// </summary>
    public void doTank(int time)
    {
        if (TakC != null)
        {
            StopCoroutine(TakC);
        }
        transform.DOScale(new Vector3(3, 3, 3), 1f);
        CanInjurd = false;
        GetComponent<BoxCollider2D>().isTrigger = true;
        tank_Time = time;
        Ctrl_Buff_UI.Instance.Add_Buff_UI(Buff_UI_Type.Juren);
        TankeTime = Ctrl_Buff_UI.Instance.Get_Text(Buff_UI_Type.Juren);

        TankeTime.text = "" + tank_Time;
        TakC = StartCoroutine(Time_Dount());
    }

    /// <summary>
    /// "On" adds 30 seconds of slowed time. "Off" restores normal time through Time_manger and
    /// resets Nor_mal_time to 1.
    /// </summary>
    public void doTime_Low(bool on = true)
    {
        if (shalou_c != null)
        {
            StopCoroutine(shalou_c);
        }

        if (on)
        {
            timeLow += 30;
            Time_manger.time_Manger.Time_Low(true);
            Ctrl_Buff_UI.Instance.Add_Buff_UI(Buff_UI_Type.ShaLou);


            Timelow_text = Ctrl_Buff_UI.Instance.Get_Text(Buff_UI_Type.ShaLou);
            Timelow_text.text = "" + timeLow;
            shalou_c = StartCoroutine(Time_ShaLou_Low());
        }
        else
        {
            Time_manger.time_Manger.ShaLou = false;
            Time_manger.time_Manger.Time_Normal();
            Time_manger.time_Manger.Nor_mal_time = 1;
            Ctrl_Buff_UI.Instance.ReMove_Buff_UI(Buff_UI_Type.ShaLou);
        }
    }


    /// <summary>
    /// Exact-time variant of doTime_Low.
    /// </summary>
    public void doTime_Low(int time)
    {
        if (shalou_c != null)
        {
            StopCoroutine(shalou_c);
        }
        timeLow = time;
        Time_manger.time_Manger.Time_Low(true);
        Ctrl_Buff_UI.Instance.Add_Buff_UI(Buff_UI_Type.ShaLou);


        Timelow_text = Ctrl_Buff_UI.Instance.Get_Text(Buff_UI_Type.ShaLou);
        Timelow_text.text = "" + timeLow;
        shalou_c = StartCoroutine(Time_ShaLou_Low());
    }

    /// <summary>
    /// The loop count is a snapshot of timeLow taken at the start; timeLow itself drops by one each
    /// second. For example, 30 gives up to 30 one-second ticks before the buff switches off and the
    /// counter is zeroed.
    /// </summary>
    IEnumerator Time_ShaLou_Low()
    {
        int timeAll = timeLow;
        for (int i = 0; i < timeAll; i++)
        {
            yield return new WaitForSeconds(1);
            timeLow -= 1;
            Timelow_text.text = "" + timeLow;
            if (timeLow <= 0)
            {
                doTime_Low(false);
                timeLow = 0;
                break;
            }
        }
        doTime_Low(false);
        timeLow = 0;
    }

    /// <summary>
    /// WuDi blocks damage in Injurd independently of CanInjurd, so another path re-enabling
    /// CanInjurd does not end this buff early.
    /// </summary>
    public void doNoJury_Time_Low(bool on = true)
    {
        if (nojury_c != null)
        {
            StopCoroutine(nojury_c);
        }

        if (on)
        {
            Nojury_tinme += 30;
            Ctrl_Buff_UI.Instance.Add_Buff_UI(Buff_UI_Type.Wudi);
            Nojury_Time = Ctrl_Buff_UI.Instance.Get_Text(Buff_UI_Type.Wudi);
            CanInjurd = false;
            WuDi = true;
            Nojury_Time.text = "" + Nojury_tinme;
            nojury_c = StartCoroutine(NoJure_Time_Low());
        }
        else
        {
            CanInjurd = true;
            WuDi = false;
            Ctrl_Buff_UI.Instance.ReMove_Buff_UI(Buff_UI_Type.Wudi);
        }
    }

    /// <summary>
    /// Exact-time variant of the Wudi buff.
    /// </summary>
    public void doNoJuryDudiTime_Low(int time)
    {
        if (nojury_c != null)
        {
            StopCoroutine(nojury_c);
        }
        Nojury_tinme = time;
        Ctrl_Buff_UI.Instance.Add_Buff_UI(Buff_UI_Type.Wudi);
        Nojury_Time = Ctrl_Buff_UI.Instance.Get_Text(Buff_UI_Type.Wudi);
        CanInjurd = false;
        WuDi = true;
        Nojury_Time.text = "" + Nojury_tinme;
        nojury_c = StartCoroutine(NoJure_Time_Low());
    }

    /// <summary>
    /// Countdown for tank mode, in the same pattern as Time_ShaLou_Low, driven by tank_Time.
    /// </summary>
    IEnumerator Time_Dount()
    {
        int timeAll = tank_Time;
        for (int i = 0; i < timeAll; i++)
        {
            yield return new WaitForSeconds(1);
            tank_Time -= 1;
            TankeTime.text = "" + tank_Time;
            if (tank_Time <= 0)
            {
                doTank(false);
            }
        }
        doTank(false);
    }

    IEnumerator NoJure_Time_Low()
    {
        int timeAll = Nojury_tinme;
        for (int i = 0; i < timeAll; i++)
        {
            yield return new WaitForSeconds(1);
            Nojury_tinme -= 1;
            Nojury_Time.text = "" + Nojury_tinme;
            if (Nojury_tinme <= 0)
            {
                doNoJury_Time_Low(false);
                break;
            }
        }
        doNoJury_Time_Low(false);
    }

    //碰撞坦克
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only while Is_Tank, touching a collider tagged "Emeny" deals 1 damage through its Enemy
        // component.
        if (Is_Tank)
        {
            if (collision.tag.Equals("Emeny"))
            {
                collision.GetComponent<Enemy>().Injurd(1, true);
            }
        }
    }


    /// <summary>
    /// A separate LingHun buff with its own counter (Time) and coroutine; num seconds are added
    /// when turning it on and ignored when turning it off.
    /// </summary>
    public void doNoJury_Time_Low(int num, bool on = true)
    {
        if (Nojury_Linghun != null)
        {
            StopCoroutine(Nojury_Linghun);
        }

        if (on)
        {
            Time += num;
            Ctrl_Buff_UI.Instance.Add_Buff_UI(Buff_UI_Type.LingHun);
            Nojury_Time_Ling = Ctrl_Buff_UI.Instance.Get_Text(Buff_UI_Type.LingHun);
            CanInjurd = false;
            WuDi = true;
            Nojury_Time_Ling.text = "" + Time;
            Nojury_Linghun = StartCoroutine(NoJure_Time_Low_Linghun());
        }
        else
        {
            CanInjurd = true;
            WuDi = false;
            Ctrl_Buff_UI.Instance.ReMove_Buff_UI(Buff_UI_Type.LingHun);
        }
    }

    IEnumerator NoJure_Time_Low_Linghun()
    {
        int timeAll = Time;
        for (int i = 0; i < timeAll; i++)
        {
            yield return new WaitForSeconds(1);
            Time -= 1;
            Nojury_Time_Ling.text = "" + Time;
            if (Time <= 0)
            {
                doNoJury_Time_Low(1, false);
                break;
            }
        }
        doNoJury_Time_Low(1, false);
    }

    /// <summary>
    /// Rebuilds the list from scratch, then stores each counter above zero under its buff type.
    /// Sanye and Devil depend only on Game_Manger flags and are stored with 0.
    /// </summary>
    public void SaveBuffData()
    {
        Scane_Mess.Instate.BuffdataList = new List<BuffData>();
        if (timeLow > 0)
        {
            Scane_Mess.Instate.SetBuffData(Buff_UI_Type.ShaLou, timeLow);
        }
        if (tank_Time > 0)
        {
            Scane_Mess.Instate.SetBuffData(Buff_UI_Type.Juren, tank_Time);
        }

        if (Nojury_tinme > 0)
        {
            Scane_Mess.Instate.SetBuffData(Buff_UI_Type.Wudi, Nojury_tinme);
        }

        if (Time > 0)
        {
            Scane_Mess.Instate.SetBuffData(Buff_UI_Type.LingHun, Time);
        }

        if (Game_Manger.game_Manger.Luck_Sanyecao)
        {
            // Sanye
            Scane_Mess.Instate.SetBuffData(Buff_UI_Type.Sanye, 0);
        }

        if (Game_Manger.game_Manger.Deviing)
        {
            // Devil
            Scane_Mess.Instate.SetBuffData(Buff_UI_Type.Devil, 0);
        }
    }
}
