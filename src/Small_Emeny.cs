/*
 * A chasing melee enemy that paths toward the player with the A* destination setter, faces the
 * player while it may move, and hurts the player by 1 and dies when it touches the player. Injurd
 * lowers Heath, flashes the sprite, knocks the enemy back unless the hit came from a card, and may
 * drop a card. Death is checked after the flash and handed to EnemyCtrl. Defat and Defet reset
 * movement, and Defet also restarts the pathing components and registers the enemy with EnemyCtrl
 * again.
 */
using UnityEngine;
using System.Collections;
using Pathfinding;
using DG.Tweening;
using System.Collections.Generic;

public class Small_Emeny : MonoBehaviour, Enemy
{
    public bool doThis;
    public GameObject Playerobj;
    public Chronos.Timeline timeline;

    public Animator animator;

    public Material material;
    public bool Is_Main_Ctiy;
    public bool CanMove = true;
    public int Now_Type = 1;
    public int type;
    public AIDestinationSetter AIdestination;
    public AILerp aipath;
    public int DiePro { get;set; } 
    public int EnemyType = 1;
    public bool CandoAtt = true;
    public bool CanInjurd=true;
    public float speed { get; set; }
    public bool maoliangpro { get; set; }
    public int  At  { get ; set; }
    public int Attack { get; set; }

    public int Heath { get; set; }

    public int[] YinBiNum { get ; set; }

    void Awake()
    {
        // Attack copies At only once, here; later changes to At do not reach Attack.
        Attack = At ;
    }
    void Start()
    {
        // One spawn in five (Random.Range(0,5) is 0..4) gets Heath 2 and tweens its scale to 0.9
        // over 0.9 s, the size Update keeps.
        if (Random.Range(0, 5) == 0)
        {
            Heath = 2;
            gameObject.transform.DOScale(0.9f, 0.9f);
            size = 0.9f;
        }
        Playerobj = Player.Instace.Player_Obj ;
        animator = GetComponent<Animator>();
        material = GetComponent<SpriteRenderer>().material;
        AIdestination.target = Playerobj.transform;
        EnemyCtrl.Instance.InitData(EnemyType, this, aipath);

    }
    float size = 0.69f; // 0.9 for the larger one
    public void Defat()
    {
        CanMove = true;
        Heath = 1;
        aipath.enabled = true;
    }
    public void Injurd(int Att ,bool isCard)
    {
        if (!CanInjurd)
        {
            return;
        }
        // Heath can fall below zero; the death check in Injurd_Dododo uses <= 0.
        Heath -= Att;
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
        // Movement and pathing stop on every hit. A hit without isCard slides the enemy by its X
        // scale, opposite its sign (0.69 units at the default size), over 0.3 s and then resumes
        // them; a card hit leaves them off here.
        CanMove = false;
        aipath.enabled = false;
        if (!isCard)
        {
            gameObject.transform.DOMoveX(gameObject.transform.position.x - 1 * gameObject.transform.localScale.x, 0.3f).OnComplete(() =>
                {
                    CanMove = true;
                    aipath.enabled = true;
                });
        }
        if (Is_Main_Ctiy)
        {
            return;
        }

        if (Game_Manger.game_Manger.Is_Model1)
        {
            return;
        }
        // A card drops only when no new card is pending, outside the main city and not in Model1;
        // Random.Range(0, 15) < 1 gives 1 in 15 odds, and the drop is skipped when Get_Luck
        // returns true.
        if (Card_Manger.Instance.New_Cardslist.Count == 0)
        {
            if (Random.Range(0, 15) < 1)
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
    IEnumerator Injurd_Dododo()
    {
        yield return new WaitForSeconds(.08f);
        material.SetFloat("_FlashAmount", 1f);
        yield return new WaitForSeconds(1f / 100);
        material.SetFloat("_FlashAmount", 0f);
        // Death waits until the flash ends, about 0.09 s after the hit.
        if (Heath <= 0)
        {
            Destory_Enemy();
        }
    }
    public void DO_True()
    {
        doThis = true;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name.Contains("Player"))
        {
            Player.Instace.Injurd(1);
            Destory_Enemy();
        }
    }
    void Update()
    {
        if (aipath != null)
        {
            // The pathing step uses the Chronos timeline's delta, so movement follows that
            // timeline's time scale.
            aipath.timede = timeline.deltaTime;
        }
        if (Playerobj == null)
        {
            return;
        }
        if (!CanMove)
        {
            return;
        }
        Playerobj = Player.Instace.Player_Obj;
        // The X scale is flipped toward the player using size; while CanInjurd is false the enemy
        // always faces right.
        if (((Playerobj.transform.position.x - gameObject.transform.position.x) < 0) && CanInjurd)
            gameObject.transform.localScale = new Vector3(-size, size, 1);
        else
            gameObject.transform.localScale = new Vector3(size, size, 1);
        animator.SetBool("Run", true);
    }
    IEnumerator Wait_Time()
    {
        yield return new WaitForSeconds(1);
        CandoAtt = true;
    }

    public void CanMove_emeny()
    {
        CanMove = true;
        aipath.enabled = true;
    }

    public void Destory_Enemy()
    {
        EnemyCtrl.Instance.EnemyDie(Is_Main_Ctiy, type, gameObject, YinBiNum, maoliangpro, DiePro);
    }

    public void Defet()
    {
        CanMove = true;

        // Turning each component off and on restarts it before EnemyCtrl initialises this enemy
        // again.
        aipath.enabled = false;
        aipath.enabled = true;
        AIdestination.enabled = false;
        AIdestination.enabled = true;
        EnemyCtrl.Instance.InitData(EnemyType, this, aipath);

        if (Playerobj == null)
        {
            Playerobj = Player.Instace.Player_Obj;
        }
        TrunToPlayer();
    }

    public void TrunToPlayer()
    {
        if (Playerobj != null)
        {
            if (((Playerobj.transform.position.x - gameObject.transform.position.x) < 0) && CanInjurd)
                gameObject.transform.localScale = new Vector3(-0.83f, 0.9f, 1);
            else
                gameObject.transform.localScale = new Vector3(0.83f, 0.9f, 1);
        }

    }
}
