/*
 * A ranged enemy that waits, walks to a random child point of the scene's FashiPosObj, and then
 * fires its attack animation. When hit and still alive, it teleports to another of those points.
 * Update runs a timer: after 4 seconds it picks a point and turns pathing on, and within 5.08
 * units of that point it stops and sets the Att trigger. Creat_Fire spawns three pooled
 * projectiles aimed at the player. Defet resets the timer, the flags and the point list so the
 * enemy can be reused.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using Pathfinding;

public class mage_Enemy : MonoBehaviour, Enemy
{
    public bool doThis;
    public GameObject Playerobj;
    public Chronos.Timeline timeline;
    public Animator animator;
    public Material material;
    public GameObject all_pos;
    public Transform[] trs;
    public Transform Creat_pos;
    public AIDestinationSetter AIdestination;
    public AILerp aipath;
    public GameObject Fire;
    public bool Now_move;
    public float time;
    public int Move_type;
    bool is_true;
    public bool CanMove = true;
    public int Now_Type = 1;
    public bool Is_Main_Ctiy;
    public int type;
    public int DiePro { get; set; }
    public int EnemyType = 1;
    public bool CandoAtt = true;
    public bool CanInjurd=true;

    public float speed { get; set; }
    public bool maoliangpro { get; set; }
    public int At { get; set; }
    public int Attack { get; set; }

    public int Heath { get; set; }

    public int[] YinBiNum { get; set; }

    void Awake()
    {
        Attack = At;
    }
    void Start()
    {
        all_pos = Ctrl_Creat.ctrl.FashiPosObj;
        Playerobj = Player.Instace.Player_Obj;
        animator = GetComponent<Animator>();
        material = GetComponent<SpriteRenderer>().material;
        trs = new Transform[all_pos.transform.childCount];
        for (int i = 0; i < trs.Length; i++)
        {
            trs[i] = all_pos.transform.GetChild(i);
        }
        EnemyCtrl.Instance.InitData(EnemyType, this, aipath);

    }

    public void Injurd(int Att, bool isCard)
    {
        if (!CanInjurd)
        {
            return;
        }
        // From a hit until its teleport fade ends, further hits are ignored, so hits close together
        // cause one teleport, or one death.
        if (iszhuanyi)
        {
            return;
        }
        // Heath drops by the full Att, and iszhuanyi then stays true until the teleport finishes
        // or Defet clears it.
        Heath -= Att;
        iszhuanyi = true;
        StartCoroutine(Injurd_Dododo());
        CanMove = false;
        if (!isCard)
        {
            // Knockback slides the enemy by its X scale, opposite its sign (0.83 units at scale
            // ±0.83), over 0.3 s; only CanMove is restored, and pathing is left as it was.
            gameObject.transform.DOMoveX(gameObject.transform.position.x - 1 * gameObject.transform.localScale.x, 0.3f).OnComplete(() =>
                {
                    CanMove = true;
                });
        }
    }

    public void Defet()
    {
        CanMove = true;

        aipath.enabled = false;
        aipath.enabled = true;
        // Clearing the target and toggling both components restarts pathing before a new random
        // point is set below.
        AIdestination.target = null;
        AIdestination.enabled = false;
        AIdestination.enabled = true;
        EnemyCtrl.Instance.InitData(EnemyType, this, aipath);

        if (Playerobj == null)
        {
            Playerobj = Player.Instace.Player_Obj;
        }
        Now_move = false;
        is_true = false;
        iszhuanyi = false;
        time = 0;
        all_pos = Ctrl_Creat.ctrl.FashiPosObj;
        trs = new Transform[all_pos.transform.childCount];
        for (int i = 0; i < trs.Length; i++)
        {
            trs[i] = all_pos.transform.GetChild(i);
        }
        AIdestination.target = trs[Random.Range(0, trs.Length)];
    }

    IEnumerator Injurd_Dododo()
    {
        yield return new WaitForSeconds(.08f);
        material.SetFloat("_FlashAmount", 1f);
        yield return new WaitForSeconds( 1f / 100);
        material.SetFloat("_FlashAmount", 0f);
        if (Heath <= 0)
        {
            Destory_Enemy();
        }
        else
        {
            // A survivor fades out over 0.3 s, jumps to a random point, and fades back in over 0.1
            // s; iszhuanyi is cleared as soon as the jump is made.
            iszhuanyi = true;
            GetComponent<SpriteRenderer>().DOFade(0, 0.3f).OnComplete(() =>
            {
                transform.position = trs[Random.Range(0, trs.Length)].position;
                transform.GetComponent<SpriteRenderer>().DOFade(1, 0.1f);
                iszhuanyi = false;
            });
        }
    }
    public bool iszhuanyi;
    public void DO_True()
    {
        doThis = true;
    }

    void Update()
    {
        if (aipath != null)
        {
            aipath.timede = timeline.deltaTime;
        }
        // While idle the enemy faces the player, and while walking it faces the chosen point,
        // using a fixed 0.83 by 0.9 scale.
        if (!Now_move)
        {
            if (((Playerobj.transform.position.x - gameObject.transform.position.x) < 0))
                gameObject.transform.localScale = new Vector3(-0.83f, 0.9f, 1);
            else
                gameObject.transform.localScale = new Vector3(0.83f, 0.9f, 1);
        }
        else
        {
            if (((trs[Move_type].position.x - gameObject.transform.position.x) < 0))
                gameObject.transform.localScale = new Vector3(-0.83f, 0.9f, 1);
            else
                gameObject.transform.localScale = new Vector3(0.83f, 0.9f, 1);
        }
        if (Now_move)
        {
            // Arrival means within 5.08 units of the point; stopping resets time so the next move
            // starts 4 s later, and turns pathing off.
            if (Vector3.Distance(trs[Move_type].position, gameObject.transform.position) <= 5.08f)
            {
                Now_move = false;
                time = 0f;
                is_true = false;
                animator.SetTrigger("Att");
                StartCoroutine(Wait_Time());
                aipath.enabled = false;
            }
        }
        // time uses Time.deltaTime, so the 4 s wait ignores the Chronos time scale that pathing
        // follows.
        time += Time.deltaTime;
        if (time >= 4f)
        {
            Now_move = true;
            // is_true makes the point be picked only once per move, while Now_move is set every
            // frame after 4 s until arrival.
            if (!is_true)
            {
                Move_type = Random.Range(0, trs.Length);
                is_true = true;
                AIdestination.target = trs[Move_type];
                aipath.enabled = true;
            }
        }
    }
    IEnumerator Wait_Time()
    {
        yield return new WaitForSeconds(1);
        CandoAtt = true;
    }


    public void CanMove_emeny()
    {
        CanMove = true;
    }
    public void Creat_Fire()
    {
        GameObject fire = PoolManger.Release(Fire, gameObject.transform.position, Quaternion.identity);
        GameObject fireUp = PoolManger.Release(Fire, gameObject.transform.position, Quaternion.identity);
        GameObject fireDown = PoolManger.Release(Fire, gameObject.transform.position, Quaternion.identity);
        Vector2 dir = Playerobj.transform.position - base.transform.position;
        // Atan2 gives the angle from +X, and subtracting 90 turns the sprite's up axis toward the
        // player: a player straight to the right gives 0 - 90 = -90. The other two shots start 1
        // unit above and below, at ±10 degrees.
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg - 90;
        fire.transform.rotation = Quaternion.AngleAxis(angle, base.transform.forward);
        fire.transform.position = Creat_pos.position;

        fireUp.transform.rotation = Quaternion.AngleAxis(angle + 10, base.transform.forward);
        fireUp.transform.position = Creat_pos.position + new Vector3(0, 1, 0);

        fireDown.transform.rotation = Quaternion.AngleAxis(angle - 10, base.transform.forward);
        fireDown.transform.position = Creat_pos.position + new Vector3(0, -1, 0);
    }

    public void Destory_Enemy()
    {
        EnemyCtrl.Instance.EnemyDie(Is_Main_Ctiy, type, gameObject, YinBiNum, maoliangpro, DiePro);
    }
}
