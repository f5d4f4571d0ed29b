/*
 * Drives a cow enemy that follows the player on an A* path, with its pathing step taken from the
 * Chronos timeline's deltaTime each frame. Within 5.1 units it stops, waits one second, turns its
 * box collider into a trigger and dashes to where the player stood. Touching the player during
 * that dash damages them, and the collider turns solid again one second after the dash. CanMove
 * and aipath.enabled are switched together, so either both movement and pathing run or neither
 * does. Hits lower Heath, flash the sprite, push the cow back and report to EnemyCtrl, and death
 * is checked once the flash ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Chronos;
using DG.Tweening;
using Pathfinding;

public class Cow : MonoBehaviour,Enemy
{
    //是否开启追击
    public bool doThis;
    //玩家
    public GameObject Playerobj;
    //时间轴
    public Timeline timeline;
    public Animator animator;
    private Material material;

    /// <summary>
    /// 奶牛的单独参数
    /// </summary>
    /// 
    //碰撞体
    public BoxCollider2D boxcoll;
    //是否是主城里的水晶
    public bool Is_Main_Ctiy;
    //type
    public int type;
    private float defaultspeed;
    //Can ck_______Bool
    public bool CanMove=true;
    public int Now_Type=1;
    public bool CanInjurd=true;
    public bool CandoAtt=true;
    public bool IsAtt;
    //奶牛的移动速度
    public float NowSpeed;

    public int DiePro { get; set; }
    public float speed { get; set; }
    public bool maoliangpro { get; set; }
    public int At { get; set; }
    public int Attack { get; set; }
    public int Heath { get; set; }
    public int[] YinBiNum { get; set; }

    public int EnemyType = 1;

    public AIDestinationSetter AIdestination;
    public AILerp aipath;

    private void Awake()
    {
        //初始化数据
        Attack = At;
        defaultspeed = speed;
    }
    private void Start()
    {
        //初始化数据
        Playerobj = Player.Instace.Player_Obj;
        //初始化组件
        timeline = GetComponent<Timeline>();
        animator = GetComponent<Animator>();
        // Run stays on while chasing; it is cleared when an attack begins and set again in
        // Wait_Time.
        animator.SetBool("Run", true);
        material = GetComponent<SpriteRenderer>().material;

        // The path target is the player's transform, so the route follows the player as they move.
        AIdestination.target = Playerobj.transform;

        EnemyCtrl.Instance.InitData(EnemyType, this,aipath);
    }
    //------------------------------------------------------CK
    public void Injurd(int Att,bool isCard)
    {
        // CanInjurd is the only gate here, so every hit that gets through lowers Heath.
        if (!CanInjurd)
        {
            return;
        }
        //减去受到的伤害；
        Heath -= Att;

        //播放反馈
        StartCoroutine(Injurd_Dododo());

        //击退效果----------------
        CanMove = false;
        // Movement and pathing stay off until the push tween finishes. The push moves x by
        // -localScale.x; for example, x 10 facing right (scale 0.83) ends at 9.17 after 0.3 s. A
        // card hit skips the tween, so this method does not turn movement back on after it.
        aipath.enabled = false;
        //牌的击退
        if(!isCard)
                gameObject.transform.DOMoveX(gameObject.transform.position.x - 1 * gameObject.transform.localScale.x, 0.3f).OnComplete(() =>
                {
                    CanMove = true;
                    aipath.enabled = true;
                });
        // EnemyCtrl gets the drop value, the damage and the hit position, whether or not this hit
        // kills.
        EnemyCtrl.Instance.EnemyInjure(DiePro,Att,transform.position);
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

        // Death is checked about 0.09 s after the hit, once the flash has been cleared.
        if (Heath <= 0)
        {
            Destory_Enemy();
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

        //判断is can move ture false
        if (!CanMove)
        {
            return;
        }
        //转向
        TrunToPlayer();
        //判断是否该组团开始攻击
        if (Vector3.Distance(gameObject.transform.position, Playerobj.transform.position)<=5.1f&&CanInjurd)
        {
            // CandoAtt makes the attack start only once per cycle. While the player stays in
            // range, Update returns before any further steps.
            if (CandoAtt)
            {
                animator.SetBool("Run", false);
                CandoAtt = false;
                StartCoroutine(Wait_Time_one());
                //停止移动
                CanMove = false;
                aipath.enabled = false;
            }
            return;
        }
        //attack
    }
    /// <summary>
    /// This is the last step of the attack. It restores the solid collider, the ability to attack,
    /// Run and pathing.
    /// </summary>
    IEnumerator Wait_Time()
    {
        yield return new WaitForSeconds(1f);
        boxcoll.isTrigger = false;
        CandoAtt = true;
        CanInjurd = true;
        animator.SetBool("Run", true);
        //开始移动
        CanMove = true;
        aipath.enabled = true;
    }
    /// <summary>
    /// This is the first step of the attack. After one second the collider becomes a trigger so
    /// that OnTriggerEnter2D fires on contact, and then the dash begins.
    /// </summary>
    IEnumerator Wait_Time_one()
    {
        yield return new WaitForSeconds(1f);
        boxcoll.isTrigger = true;
        animator.SetTrigger("Att");
        // The dash target is the player's position when the tween starts, so a player who moves
        // away is not followed.
        transform.DOMove(Playerobj.transform.position, 0.5f).OnComplete(() =>
        {
            StartCoroutine(Wait_Time());

        });
    }
    public void CanMove_emeny()
    {
        CanMove = true;
        aipath.enabled = true;
    }
    public void Destory_Enemy()
    {
        //销毁敌人
        EnemyCtrl.Instance.EnemyDie(Is_Main_Ctiy,type,gameObject,YinBiNum, maoliangpro,DiePro);
        //---------------
    }

    //和玩家接触 造成伤害
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // This fires only while a collider involved is a trigger, as during the dash. The damage
        // is the Attack value that Awake copied from At.
        if (collision.tag.Equals("Player"))
        {
            if(collision.GetComponent<Player>()!=null)
                collision.gameObject.GetComponent<Player>().Injurd(gameObject.GetComponent<Enemy>().Attack);
        }
    }

    /// <summary>
    /// Resets the cow for reuse by turning movement back on, running EnemyCtrl setup again and
    /// getting the player again if the reference is gone.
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

    /// <summary>
    /// Uses a negative x scale to mirror the sprite. While CanInjurd is false the cow always faces
    /// right.
    /// </summary>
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
}
