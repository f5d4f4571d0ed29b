/*
 * An enemy that paths toward the player, always faces the player, and attacks on a cycle timed by
 * the Chronos timeline. After 2 seconds it sets its Att trigger, it can attack again once 6
 * seconds pass, and the cycle restarts at End_Time, which is rolled again as 7, 8 or 9 seconds.
 * Creat_Att spawns the Pense prefab, and Exit_Do moves the enemy to a random child point of a
 * scene object found by name. Hits lower Heath, flash the sprite and may drop a card; death is
 * handed to EnemyCtrl after the flash.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using Pathfinding;
using System.Collections.Generic;

public class venom : MonoBehaviour, Enemy
{
    public bool doThis;
    public GameObject Playerobj;
    public Chronos.Timeline timeline;
    public Animator animator;
    public Material material;
    public bool CanMove = true;
    public int Now_Type = 1;
    public bool Is_Main_Ctiy;
    public int type;
    public bool CandoAtt = true;
    public float Time_time;
    public int End_Time = 5;
    public AIDestinationSetter AIdestination;
    public AILerp aipath;
    public bool  CanAtt = true;
    public int EnemyType = 1;
    public Transform[] trs;
    public GameObject Over;
    public GameObject Pense;
    public int  DiePro { get; set; }
    public bool CanInjurd=true;

    public float speed { get; set; }
    public bool maoliangpro { get; set; }
    public int At { get; set; }
    public int Attack { get; set; }

    public int Heath { get; set; }

    public int[] YinBiNum { get; set; }
    int attackCount = 0;
    void Awake()
    {
        Attack = At;
    }
    void Start()
    {
        Playerobj = Player.Instace.Player_Obj;
        animator = GetComponent<Animator>();
        material = GetComponent<SpriteRenderer>().material;
        Transform points = GameObject.Find("毒液移动点选择").transform;
        trs = new Transform[points.gameObject.transform.childCount];
        for (int i = 0; i < points.gameObject.transform.childCount; i++)
        {
            trs[i] = points.GetChild(i);
        }
        AIdestination.target = Playerobj.transform;
        EnemyCtrl.Instance.InitData(EnemyType, this, aipath);

    }

    public void Injurd(int Att ,bool isCard)
    {
        if (!CanInjurd)
        {
            return;
        }
        Heath -= Att;
        // There is no knockback here: CanMove is set false, and only CanMove_emeny or Defet set it
        // back.
        StartCoroutine(Injurd_Dododo());
        CanMove = false ;
        if (!Is_Main_Ctiy)
        {
            if (Card_Manger.Instance.New_Cardslist.Count == 0&&!Game_Manger.game_Manger.Is_Model1)
            {
                
                int Ran_Num = 0; 
                // The drop chance is Ran_Num in 10, so 1 in 10 normally and 2 in 10 with
                // Luck_Sanyecao; it applies only when no new card is pending, outside the main
                // city and not in Model1.
                if (Game_Manger.game_Manger.Luck_Sanyecao)
                {
                    Ran_Num = 2;
                }
                else
                {
                    Ran_Num = 1; 
                }
                if (Random.Range(0, 10) < Ran_Num)
                {
                    List<Cards_Type> can_card_list = Scane_Mess.Instate.Can_card_list;
                    Card_Ctrl card_type = can_card_list[Random.Range(0, can_card_list.Count)].card_type;
                    if (!Game_Manger.game_Manger.Get_Luck(card_type))
                    {
                        Card_Manger.Instance.Add_New_Card(gameObject, card_type);
                    }
                }
            }
        }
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
    }

    void Update()
    {
        if (aipath != null)
        {
            aipath.timede = timeline.deltaTime;
        }
        if (Playerobj == null)
        {
            return;
        }
        Playerobj = Player.Instace.Player_Obj;
        // The X scale is flipped toward the player; while CanInjurd is false the enemy faces
        // right.
        if (((Playerobj.transform.position.x - gameObject.transform.position.x) < 0) && CanInjurd)
            gameObject.transform.localScale = new Vector3(-0.83f, 0.9f, 1);
        else
            gameObject.transform.localScale = new Vector3(0.83f, 0.9f, 1);
        // Time_time runs on the timeline's delta, so the whole attack cycle follows that
        // timeline's time scale.
        Time_time += timeline.deltaTime;
        // attackCount only grows once per cycle while CanAtt stays false until 6 s, so its <= 6 cap is
        // rarely reached.
        if (Time_time >= 2 && CanAtt && attackCount <= 6)
        {
            CanAtt = false;
            animator.SetTrigger("Att");
            attackCount++;

        }
        if (Time_time >= 6)
        {
            CanAtt = true;
        }
        // An End_Time of 7 to 9 is always past 6, so from the second cycle on CanAtt is restored
        // before each reset. The first End_Time of 5 resets before 6 s, so in that cycle CanAtt
        // stays false until Exit_Do runs.
        if (Time_time >= End_Time)
        {
            attackCount = 0;
            Time_time = 0;
            End_Time = Random.Range(7, 10);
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
    public void Creat_Att()
    {
        Instantiate(Pense, transform.position, Quaternion.identity);
    }
    public void Exit_Do()
    {
        // Teleports to one of the points gathered in Start and allows the next attack.
        transform.position = trs[Random.Range(0, trs.Length)].position;
        CanAtt = true;
    }
    public void Destory_Enemy()
    {
        EnemyCtrl.Instance.EnemyDie(Is_Main_Ctiy, type, gameObject, YinBiNum, maoliangpro, DiePro);
    }

    public void Defet()
    {
        CanMove = true;
        aipath.enabled = true;
        // Defet turns pathing back on and initialises this enemy with EnemyCtrl again, but leaves
        // the attack timer and attackCount as they are.
        EnemyCtrl.Instance.InitData(EnemyType, this, aipath);

        if (Playerobj == null)
        {
            Playerobj = Player.Instace.Player_Obj;
        }
    }

}
