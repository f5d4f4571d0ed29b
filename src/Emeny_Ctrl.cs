/*
 * Drives an enemy that follows the player on an A* path once DO_True has set doThis, and starts
 * its attack animation within 5.08 units. A hit lowers Heath, flashes the sprite and, unless it is
 * a card hit, pushes the enemy back one scale width. At Heath 2 or 1 the enemy falls asleep for
 * three seconds. While asleep it cannot be hurt, does not path, and Update does nothing after the
 * pathing step. At Heath 0 or below it adds one to Total.total.Emeny_num and hands itself to
 * EnemyCtrl. After an attack only CandoAtt comes back by itself; CanMove has to be set again
 * elsewhere.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Chronos;
using DG.Tweening;
using UnityEngine.SocialPlatforms;
using Pathfinding;

public class Emeny_Ctrl : MonoBehaviour,Enemy
{
    //是否开启追击
    public bool doThis;
    //玩家
    public GameObject Playerobj;
    //时间轴
    public Timeline timeline;
    public Animator animator;
    public Material material;

    //速度减慢
    public bool Speed;

    //是否是主城里的水晶
    public bool Is_Main_Ctiy;
    //type
    public int type;
    //Can ck_______Bool
    public bool CanMove = true;
    public int Now_Type = 1;
    public bool CanInjurd = true;
    public bool CandoAtt = true;
    //-------------------------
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
        AIdestination.target = Playerobj.transform;
        EnemyCtrl.Instance.InitData(EnemyType, this, aipath);
    }
    //------------------------------------------------------CK
    public void Injurd(int Att,bool isCard)
    {
        // This also rejects hits while the enemy sleeps, because sleep clears CanInjurd.
        if (!CanInjurd)
        {
            return;
        }
        //减去受到的伤害；
        Heath -= Att;

        //播放反馈
        if (gameObject.activeSelf)
        {
            try
            {
                StartCoroutine(Injurd_Dododo());
            }
            catch
            {

            }
           
        }

        //击退效果----------------
        //牌的击退
        if (!isCard)
            {
                // The push moves x by -localScale.x; for example, x 3 facing right (scale 1) ends
                // at x 2 after 0.3 s.
                CanMove = false;
                aipath.enabled = false;
                // Card damage has no knockback and leaves the enemy moving. Only CanMove is
                // restored here; aipath stays disabled until something else, such as
                // CanMove_emeny, Defet or Wait_Sleep_No, enables it.
                gameObject.transform.DOMoveX(gameObject.transform.position.x - 1 * gameObject.transform.localScale.x, 0.3f).OnComplete(() =>
                {
                    CanMove = true;
                });
            }


        //----------------------
    }
    IEnumerator Injurd_Dododo()
    {
        //受到伤害的反馈
        //白光效果
        yield return new WaitForSeconds(0.08f);
        material.SetFloat("_FlashAmount", 1);
        //--------------
        yield return new WaitForSeconds(0.01f);
        material.SetFloat("_FlashAmount", 0);

        // For example, Heath 1 hit for 2 gives -1, so the kill counter goes up and the enemy is
        // removed. Heath 0 or below matches neither sleep check below.
        if (Heath <= 0)
        {
            Total.total.Emeny_num++;
            Destory_Enemy();
        }

        //sleep。。。。
        #region
        if (Heath == 2)
        {
            animator.SetTrigger("Sleep");
            StartCoroutine(Wait_Sleep_No());
            Speed = true;
            aipath.enabled = false;
            CanInjurd = false;
        }
        if (Heath == 1)
        {
            animator.SetTrigger("Sleep");
            StartCoroutine(Wait_Sleep_No());
            Speed = true;
            aipath.enabled = false;
            CanInjurd = false;
        }
        #endregion
        //-----------------------------------
    }
    /// <summary>
    /// After three seconds this undoes sleep: Run is triggered, Speed is cleared and hits and
    /// pathing are allowed again.
    /// </summary>
    IEnumerator Wait_Sleep_No()
    {
        yield return new WaitForSeconds(3f);
        animator.SetTrigger("Run");
        Speed = false;
        CanInjurd = true;
        aipath.enabled = true;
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
        if (Playerobj == null)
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
        // Turning and attack checks are skipped while asleep, so the enemy keeps its last facing.
        if (Speed)
        {
            return;
        }
        //转向
        if (Playerobj.transform.position.x - gameObject.transform.position.x < 0 && CanInjurd)
        {
            gameObject.transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        else
        {
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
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
                CanMove = false;
                aipath.enabled = false;
            }
            return;
        }
        //attack
    }
    /// <summary>
    /// This only allows the next attack after one second. Movement is left as it is.
    /// </summary>
    IEnumerator Wait_Time()
    {
        yield return new WaitForSeconds(1f);
        CandoAtt = true;
    }
    public void CanMove_emeny()
    {
        CanMove = true;
        aipath.enabled = true;
    }
    public void Destory_Enemy()
    {
        //销毁敌人
        EnemyCtrl.Instance.EnemyDie(Is_Main_Ctiy, type, gameObject, YinBiNum, maoliangpro,DiePro);
    }
    /// <summary>
    /// Turns the enemy with a full ±1 x scale. While CanInjurd is false, as during sleep, it faces
    /// right.
    /// </summary>
    public void TrunToPlayer()
    {
        if (Playerobj != null)
        {
            if (Playerobj.transform.position.x - gameObject.transform.position.x < 0 && CanInjurd)
            {
                gameObject.transform.localScale = new Vector3(-1f, 1f, 1f);
            }
            else
            {
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }
    }

    /// <summary>
    /// Prepares the enemy for reuse by turning movement and pathing on, running EnemyCtrl setup
    /// again and getting the player again if the reference is gone. Heath and Speed are left as
    /// they are.
    /// </summary>
    public void Defet()
    {
        CanMove = true;
        aipath.enabled = true;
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
