/*
 * An enemy that follows the player by pathfinding, switches its animator between running and
 * attacking by distance, and mirrors itself to face the player. Start aims the pathfinding at the
 * player and registers the enemy with EnemyCtrl.InitData. Injurd lowers health, starts a material
 * flash and may report the hit to EnemyCtrl, and Injurd_Dododo hands death to EnemyCtrl.EnemyDie.
 * CanMove and aipath.enabled are switched off and back on together, and Update skips animation and
 * facing while CanMove is false.
 */
using Chronos;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChilunEnemy : MonoBehaviour, Enemy
{
    public int EnemyType = 1;
    public bool doThis;
    //基本数据
    public GameObject Playerobj;
    public bool CanMove = true;
    public int Now_Type = 1;
    public bool CanInjurd = true;
    public bool CandoAtt = true;
    public Timeline timeline;


    //动画
    public Animator animator;

    //寻路

    public Pathfinding.AIDestinationSetter AIdestination;
    public Pathfinding.AILerp aipath;

    //敌人武器
    public GameObject Chilunwuq;

    //材质
    public Material material;

    //血量
    public int DiePro { get; set; }
    public float speed { get; set; }
    public bool maoliangpro { get; set; }
    public int At { get; set; }
    public int Attack { get; set; }
    public int Heath { get; set; }
    public bool Is_Main_Ctiy;

    public int[] YinBiNum { get; set; }

    public int type;

    private void Awake()
    {
        // Attack is copied from At here, so a value given to At after Awake never reaches Attack,
        // which is what a weapon hit reads through the Enemy interface.
        Attack = At;
    }

    private void Start()
    {
        // One enemy in five spawns with Heath 2 and larger (0.9 against 0.69), the size
        // TrunToPlayer keeps.
        if (Random.Range(0,5)==0)
        {
            Heath = 2;
            gameObject.transform.DOScale(0.9f, 0.9f);
            size = 0.9f;
        }

        Playerobj = Player.Instace.Player_Obj;
        animator = GetComponent<Animator>();

        material = GetComponent<SpriteRenderer>().material;

        AIdestination.target = Playerobj.transform;

        EnemyCtrl.Instance.InitData(EnemyType,this,aipath);
    }

    float size = 0.69f; // 0.9 for the larger one
    public void Defat()
    {
        CanMove = true;
        aipath.enabled = true;
        Heath = 1;
    }

    public void Injurd(int Att,bool isCard)
    {
        // While CanInjurd is false a hit is dropped entirely: no damage, flash, knockback or
        // report.
        if (!CanInjurd)
        {
            return;
        }
        else
        {
            Heath -= Att;

            StartCoroutine(Injurd_Dododo());

            CanMove = false;
            aipath.enabled = false;
            // A card hit (isCard true) gets no knockback tween, so nothing here re-enables
            // movement; it stays stopped until Defat, Defet or CanMove_emeny runs.
            if (!isCard)
            {
                // The push goes against the facing: at size 0.69 facing right, localScale.x is
                // 0.69, so x drops by 0.69 over 0.3 s; facing left it is -0.69 and x rises by
                // 0.69.
                gameObject.transform.DOMoveX(gameObject.transform.position.x - 1f * gameObject.transform.localScale.x, 0.3f).OnComplete(() =>
                {

                    CanMove = true;
                    aipath.enabled = true;
                });
            }

            // Main-city enemies and model 1 still take the damage and knockback; they only skip
            // the EnemyInjure report.
            if (Is_Main_Ctiy)
            {
                return;
            }
            if (Game_Manger.game_Manger.Is_Model1)
            {
                return;
            }
            EnemyCtrl.Instance.EnemyInjure(DiePro, Att, transform.position);
        }
    }


    IEnumerator Injurd_Dododo()
    {
        yield return new WaitForSeconds(0.08f);
        material.SetFloat("_FlashAmount", 1f);
        yield return new WaitForSeconds(0.01f);
        material.SetFloat("_FlashAmount", 0);

        // Death is checked only after the 0.08 s delay and the 0.01 s flash, so a killing hit
        // still flashes first.
        if (Heath <= 0)
        {
            Destory_Enemy();
        }

    }

    public void  DO_True()
    {
        doThis = true;
    }

    // Update is called once per frame
    void Update()
    {
       if (aipath != null)
       {
           aipath.timede = timeline.deltaTime;
       }
        

        if (Playerobj == null)
             return;

        Playerobj = Player.Instace.Player_Obj;

        if (!CanMove)
            return;

        TrunToPlayer();

         // Within 5.08 units the attack animation plays, but only while CanInjurd is true;
         // otherwise the run animation plays even at close range.
         if (Vector3.Distance(gameObject.transform.position, Playerobj.transform.position) <= 5.08f&&CanInjurd)
         {
             animator.SetBool("Att", true);
             animator.SetBool("Run", false);
         }
         else
         {
             animator.SetBool("Run", true);
             animator.SetBool("Att", false);
         }
        
        
    }
  
    public void Att()
    {
        
        Player.Instace.Injurd(1);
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
        EnemyCtrl.Instance.EnemyDie(Is_Main_Ctiy,type,gameObject,YinBiNum,maoliangpro,DiePro);
    }


    public void Defet()
    {
        CanMove = true;
        aipath.enabled = true;
        // Defet also re-registers with EnemyCtrl and faces the player at once instead of waiting
        // for Update.
        EnemyCtrl.Instance.InitData(EnemyType, this, aipath);
        if (Playerobj == null)
        {
            Playerobj = Player.Instace.Player_Obj;
        }
        TrunToPlayer();
    }

    public void TrunToPlayer()
    {
        if (Playerobj!=null)
        {
            // Faces left only while CanInjurd; otherwise always faces right at its size.
            if (Playerobj.transform.position.x - gameObject.transform.position.x < 0&&CanInjurd)
            {
                gameObject.transform.localScale = new Vector3(-size, size, 1);
            }
            else
            {
                gameObject.transform.localScale = new Vector3(size, size, 1);
            }
        }
    }

}
