/*
 * Drives a shielded enemy that follows the player on an A* path once DO_True has set doThis. A
 * non-card hit taken while the enemy faces the player and the shield is up only uses up one of
 * Dun_num shield charges. When the charges reach zero, the shield sprite and its UI are hidden.
 * Other hits lower Heath, flash the sprite, pulse and fade the health bar and push the enemy back.
 * Card hits always reach Heath and cause no push. In range the enemy plays its attack animation
 * and stops moving and turning for one second. Defet restores the shield, 10 charges and 3 Heath
 * for reuse.
 */
using Chronos;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Pathfinding;

public class Dun_Enemy : MonoBehaviour,Enemy
{
    //是否开启追击
    public bool doThis;
    //玩家
    public GameObject Playerobj;
    //时间轴
    public Timeline timeline;
    public Animator animator;
    public Material material;
    public Material dunmat;

    /// <summary>
    /// back, boold and boold_huanchong are the health-bar images. They are shown at full alpha on
    /// each hit and then fade out.
    /// </summary>
    [Header("血ui")]
    public Image back;
    public Image boold;
    public Image boold_huanchong;
    [Header("????ui")]
    public Image[] dun;

    /// <summary>
    /// Dun is the shield object, and its sprite material flashes when a charge is used.
    /// </summary>
    public GameObject Dun;
    //可以移动
    public bool CanMove = true;
    //是否是主城里的水晶
    public bool Is_Main_Ctiy;
    //type
    public int type;
    ////Can ck_______Bool
    public bool CanInjurd = true;
    /// <summary>
    /// NowDun stays true until the shield's charges run out. It decides both whether hits are
    /// blocked and which way the push goes.
    /// </summary>
    public bool NowDun=true;

    [Header("??????????")]
    public int Dun_num=10;
    public bool CandoAtt = true;
    public bool Can_Trun = true;

    public int EnemyType = 1;

    public int DiePro { get; set; }
    public float speed { get; set; }
    public bool maoliangpro { get; set; }
    public int At { get; set; }
    public int Attack { get; set; }
    public int Heath { get; set; }
    public int[] YinBiNum { get; set; }


    public AIDestinationSetter AIdestination;
    public AILerp aipath;

    public GameObject maoliang;

    private void Awake()
    {
        //初始化数据
        Attack = At;
    }
    private void Start()
    {
        //初始化数据
        Playerobj = Player.Instace.Player_Obj;
        //初始化组件
        animator = GetComponent<Animator>();
        material = GetComponent<SpriteRenderer>().material;
        // Each material is read from its SpriteRenderer so that the two flash effects can be set
        // on their own.
        dunmat= Dun.GetComponent<SpriteRenderer>().material;

        AIdestination.target = Playerobj.transform;

        EnemyCtrl.Instance.InitData(EnemyType, this, aipath);
    }
    //------------------------------------------------------CK
    public void Injurd(int Att,bool isCard)
    {
        if (!CanInjurd)
        {
            return;
        }

        // Card hits skip both the shield check and the push. They only lower Heath and start the
        // feedback, which also checks for death.
        if (isCard)
        {
            //减去受到的伤害；
            Heath -= Att;
            //播放反馈
            StartCoroutine(Injurd_Dododo());
            return;
        }
        //判断盾的伤害
        if (((gameObject.transform.localScale.x > 0) && (Playerobj.transform.position.x - transform.position.x > 0)) || ((gameObject.transform.localScale.x < 0) && (Playerobj.transform.position.x - transform.position.x < 0))) 
        {
            if (NowDun)
            {
                // The coroutine starts before Dun_num is lowered, but it reads Dun_num only after
                // about 0.13 s. For example, with 1 charge left it sees 0 and removes the shield.
                StartCoroutine(Injurd_Dun());
                Dun_num--;
                return;
            }
        }

        //减去受到的伤害；
        Heath -= Att;

        //播放反馈
        StartCoroutine(Injurd_Dododo());

        //击退效果----------------
        CanMove = false;
        // Pathing and movement stay off until one of the push tweens below finishes.
        aipath.enabled = false;
        //牌的击退
        if (!isCard&&NowDun)
        {
            // With the shield still up, this hit came from behind, and the push is +localScale.x.
            // For example, facing right (0.83) with the player on the left, the enemy moves 0.83
            // units right, away from the player.
            gameObject.transform.DOMoveX(gameObject.transform.position.x + 1 * gameObject.transform.localScale.x, 0.3f).OnComplete(() =>{
                CanMove = true;
                aipath.enabled = true;
            });
        }

        if (!isCard && !NowDun)
        {
            // Without a shield the push is -localScale.x, so facing right at x 5 moves the enemy
            // to x 4.17 over 0.3 s.
            gameObject.transform.DOMoveX(gameObject.transform.position.x - 1 * gameObject.transform.localScale.x, 0.3f).OnComplete(() =>
            {
                CanMove = true;
                aipath.enabled = true;
            });
        }

        //----------------------
    }
    IEnumerator Injurd_Dododo()
    {
        //受到伤害的反馈
        back.GetComponent<Image>().DOFade(1f, 0.01f);
        boold_huanchong.GetComponent<Image>().DOFade(1f, 0.01f);
        boold.GetComponent<Image>().DOFade(1f, 0.01f);
        //阳光效果
        yield return new WaitForSeconds(0.08f);
        material.SetFloat("_FlashAmount", 1);
        //--------------
        yield return new WaitForSeconds(0.01f);
        material.SetFloat("_FlashAmount", 0);
        //来一个ui波动
        boold.GetComponent<RectTransform>().DOScaleX(boold.GetComponent<RectTransform>().localScale.x + (150f / 50000), 0.1f);
        boold_huanchong.GetComponent<RectTransform>().DOScaleX(boold_huanchong.GetComponent<RectTransform>().localScale.x + (150f / 50000), 0.2f).OnComplete(()=> {
            //淡出
            boold.GetComponent<Image>().DOFade(1f, 0f);
            boold_huanchong.GetComponent<Image>().DOFade(1f, 0f);
            back.GetComponent<Image>().DOFade(1f, 0f);
            // After the alpha snaps back to full, all three images fade to nothing over 5 s.
            boold.GetComponent<Image>().DOFade(0f, 5f);
            boold_huanchong.GetComponent<Image>().DOFade(0f, 5f);
            back.GetComponent<Image>().DOFade(0f, 5f);
        });

        // Death is checked after the flash and only on this path, which is reached by card hits
        // and by hits that get past the shield.
        if (Heath <= 0)
        {
            Destory_Enemy();
        }
    }
    /// <summary>
    /// dun needs at least three entries. It follows the same show, flash, pulse and fade order as
    /// the health bar, with a pulse of 30/50000 = 0.0006 and a 6 s fade.
    /// </summary>
    IEnumerator Injurd_Dun()
    {
        //淡入
        dun[0].GetComponent<Image>().DOFade(1f, 0.01f);
        dun[1].GetComponent<Image>().DOFade(1f, 0.01f);
        dun[2].GetComponent<Image>().DOFade(1f, 0.01f);
        //阳光效果
        yield return new WaitForSeconds(0.08f);
        dunmat.SetFloat("_FlashAmount", 1);
        //--------------
        yield return new WaitForSeconds(0.05f);
        dunmat.SetFloat("_FlashAmount", 0);

        //来一个ui波动
        dun[2].GetComponent<RectTransform>().DOScaleX(dun[2].GetComponent<RectTransform>().localScale.x + (30f / 50000), 0.1f);
       
        dun[1].GetComponent<RectTransform>().DOScaleX(dun[1].GetComponent<RectTransform>().localScale.x + (30f / 50000), 0.2f).OnComplete(() => {
            //淡出
            dun[2].GetComponent<Image>().DOFade(1f, 0f);
            dun[1].GetComponent<Image>().DOFade(1f, 0f);
            dun[0].GetComponent<Image>().DOFade(1f, 0f);
            dun[2].GetComponent<Image>().DOFade(0f, 6f);
            dun[1].GetComponent<Image>().DOFade(0f, 6f);
            dun[0].GetComponent<Image>().DOFade(0f, 6f);
        });

        // Once the charges are gone, NowDun turns false, so later hits from the front lower Heath
        // and push with -localScale.x.
        if (Dun_num <= 0)
        {
            NowDun = false;
            dun[0].gameObject.SetActive(false);
            dun[1].gameObject.SetActive(false);
            dun[2].gameObject.SetActive(false);
            Dun.gameObject.SetActive(false);
        }
    }
    //触发追击
    public void DO_True()
    {
        doThis = true;
    }
    private void Update()
    {
        //控制ai的速度
        if (aipath != null)
        {
            aipath.timede = timeline.deltaTime;
        }
        //如果player都是null 不进行更新
        if (Playerobj==null)
        {
            return;
        }

        //追击
        if (!doThis)
        {
            return;
        }
        //判断is can move ture false
        if (!CanMove)
        {
            return;
        }
        //转向
        if (Playerobj.transform.position.x - gameObject.transform.position.x < 0 && CanInjurd && Can_Trun)
        {
            gameObject.transform.localScale = new Vector3(-0.83f, 0.9f, 1f);
        }
        else if (Playerobj.transform.position.x - gameObject.transform.position.x >= 0 && CanInjurd && Can_Trun)
        {
            gameObject.transform.localScale = new Vector3(0.83f, 0.9f, 1f);
        }

        //判断是否该组团开始攻击
        if (Vector3.Distance(gameObject.transform.position, Playerobj.transform.position) <= 5.08f && CanInjurd)
        {
            if (CandoAtt)
            {
                CandoAtt = false;
                animator.SetTrigger("Att");
                StartCoroutine(Wait_Time());
                //停止移动
                Can_Trun = false;
                CanMove = false;
                aipath.enabled = false;
            }
            return;
        }
        //attack
    }
    /// <summary>
    /// One second after the attack starts, this restores attacking, turning, movement and pathing
    /// together.
    /// </summary>
    IEnumerator Wait_Time()
    {
        yield return new WaitForSeconds(1f);
        CandoAtt = true;
        Can_Trun = true;
        //开始移动
        CanMove = true;
        aipath.enabled = true;
    }
    public void CanMove_emeny()
    {
        CanMove = true;
        aipath.enabled = true;
    }
    public void Can_Trun_Set_True()
    {
        Can_Trun = true;
    }
    public void Destory_Enemy()
    {
        //销毁敌人
        EnemyCtrl.Instance.EnemyDie(Is_Main_Ctiy, type, gameObject, YinBiNum, maoliangpro,DiePro);
    }
    public void TrunToPlayer()
    {
        if (Playerobj != null)
        {
            if (Playerobj.transform.position.x - gameObject.transform.position.x < 0 && CanInjurd)
            {
                gameObject.transform.localScale = new Vector3(-0.83f, 0.9f, 1f);
            }
            else
            {
                gameObject.transform.localScale = new Vector3(0.83f, 0.9f, 1f);
            }
        }
    }

    /// <summary>
    /// Resets the shield, its UI, the 10 charges and 3 Heath. Turning aipath off and back on makes
    /// Unity run its disable and enable callbacks.
    /// </summary>
    public void Defet()
    {
        Dun.gameObject.SetActive(true);
        NowDun = true;
        dun[0].gameObject.SetActive(true);
        dun[1].gameObject.SetActive(true);
        dun[2].gameObject.SetActive(true);
        CanMove = true;
        aipath.enabled = false;
        aipath.enabled = true;
        AIdestination.enabled = true;
        Dun_num = 10;
        // Heath is set to 3 here, whatever value it had before.
        Heath = 3;
        CanMove = true;
        //初始化数据
        EnemyCtrl.Instance.InitData(EnemyType, this, aipath);
        //初始化数据
        if (Playerobj == null)
        {
            Playerobj = Player.Instace.Player_Obj;
        }

        TrunToPlayer();
    }
}
