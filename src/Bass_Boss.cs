/*
 * Runs a boss that faces the player each frame and walks toward the player at speed units per
 * Chronos timeline second, but only while Canmove is true and it is farther than 1.7 units away.
 * Every 6 timeline seconds it picks one of two attacks, and both set Canmove false; it walks again
 * only after Can_Move sets it back. Injurd lowers Heath, shrinks the health and buffer bars and
 * flashes the material. A later health check calls Destory_Enemy, which counts the kill, saves the
 * boss as beaten, hides the bar and destroys the boss.
 */
using Chronos;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Bass_Boss : MonoBehaviour, Enemy
{
    public float speed = 3f;

    public GameObject player;
    public Material material;

    public Timeline timeline;
    public Animator animator;
    public GameObject XueTiao;
    public GameObject Huanchong;
    public bool Atting;

    public bool onedo;
    public GameObject[] Yinfus;

    public int Heath = 10;
    public bool Canmove = true;

    public float Timee;
    public bool isDie;

    public int DiePro { get; set; }
    public bool maoliangpro { get; set; }
    public int[] YinBiNum { get; set; }
    /// <summary>
    /// These are explicit interface members: code that reaches Heath or speed through Enemy reads
    /// these separate auto-properties, not the public Heath and speed fields this class uses.
    /// </summary>
    int Enemy.Heath { get; set; }
    float Enemy.speed { get; set; }
    void Start()
    {
        player = Player.Instace.Player_Obj;
        material = GetComponent<SpriteRenderer>().material;
        Attack = 1;
        animator = GetComponent<Animator>();
    }

    public int Attack { get ; set; }
    public int At { get; set; }

    // Update is called once per frame
    void Update()
    {
        Timee += timeline.deltaTime;

        if (player.transform.position.x - gameObject.transform.position.x < 0)
        {


            gameObject.transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            gameObject.transform.localScale = new Vector3(1, 1, 1);
        }

        // Timee adds up timeline.deltaTime, so the 6 second cycle follows the timeline's time
        // scale.
        if (Timee >= 6)
        {
            Timee = 0;

            // The integer roll runs from 0 to 9: 0 to 2 fires type 1 notes, 3 to 5 fires type 2
            // notes, and 6 to 9 sets the Att2 trigger, giving 30, 30 and 40 percent.
            int roll = Random.Range(0, 10);

            if (roll < 3)
            {
                Att_Two(1);
            }
            else if (roll < 6)
            {
                Att_Two(2);
            }
            else
            {
                Canmove = false;

                animator.SetTrigger("Att2");

            }
        }



        // The boss stops within 1.7 units, and while an attack holds it (Canmove), but the Run
        // flag stays set.
        if (Vector3.Distance(gameObject.transform.position, player.transform.position) <= 1.7f || !Canmove)
        {
            return;
        }

        animator.SetBool("Run", true);

        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, player.transform.position, timeline.deltaTime * speed);

    }

    IEnumerator Wait_Time_Stop()
    {
        yield return new WaitForSeconds(1);
        onedo = false;

        Atting = false;
    }
    public void Set_Atting()
    {

    }



    /// <summary>
    /// Health is checked only after the flash, about 0.09 s later in scaled time; isDie keeps
    /// overlapping hits from calling Destory_Enemy twice.
    /// </summary>
    IEnumerator Injurd_Dododo()
    {
        yield return new WaitForSeconds(0.08f);
        material.SetFloat("_FlashAmount", 1);
        yield return new WaitForSeconds(0.01f);
        material.SetFloat("_FlashAmount", 0);

        if (Heath <= 0 && !isDie)
        {

            Destory_Enemy();

        }
    }
    public void Injurd(int num, bool isCard)
    {

        this.Heath -= num;
        // 0.275 per health point, so 10 health gives a scale of 2.75 and 0 or less gives 0. The
        // buffer bar follows more slowly, over 0.5 s against 0.3 s.
        XueTiao.GetComponent<RectTransform>().DOScaleX(0.275f * Mathf.Max(this.Heath, 0), 0.3f);

        Huanchong.GetComponent<RectTransform>().DOScaleX(0.275f * Mathf.Max(this.Heath, 0), 0.5f);

        StartCoroutine(Injurd_Dododo());
    }

    public void Can_Move()
    {
        Canmove = true;
    }

    //直接删除敌人，
    public void Destory_Enemy()
    {

        Total.total.Emeny_num++;

        isDie = true;
        Ctrl_Creat.ctrl.ShowNextLouti();

        // The tiyinXC flag is written to the save only the first time this boss is beaten.
        BeatBosses beats = Save.Instance.load_BeatBosses();

        if (!beats.tiyinXC)
        {
            beats.tiyinXC = true;
            Save.Instance.Save_BeatBoos(beats);
        }

        XueTiao.transform.parent.DOScaleX(0, 0.5f).OnComplete(() =>
        {
            if (UI_View_Cotrl.Instace != null)
            {
                UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Normal);
           

            }


        });

        Destroy(gameObject);

    }






    /// <summary>
    /// Spawns four notes from Yinfus[0] to Yinfus[3], 1.4 units to the right, left, above and
    /// below, rotated 0, 120, 60 and 180 degrees. Each gets the given type and is parented to the
    /// boss, so they move with it; Yinfus needs at least four entries.
    /// </summary>
    public void Att_Two(int type)
    {
        animator.SetTrigger("Att");
        Canmove = false;
        GameObject rightNote = Instantiate(Yinfus[0], gameObject.transform.position + new Vector3(1.4f, 0, 0), Quaternion.Euler(0, 0, 0));

        rightNote.GetComponent<Move_Yinfu>().type = type;

        rightNote.transform.parent = gameObject.transform;

        //左边的
        GameObject leftNote = Instantiate(Yinfus[1], gameObject.transform.position + new Vector3(-1.4f, 0, 0), Quaternion.Euler(0, 0, 120));

        leftNote.GetComponent<Move_Yinfu>().type = type;

        leftNote.transform.parent = gameObject.transform;

        //上面的
        GameObject topNote = Instantiate(Yinfus[2], gameObject.transform.position + new Vector3(0, 1.4f, 0), Quaternion.Euler(0, 0, 60));
        topNote.GetComponent<Move_Yinfu>().type = type;

        topNote.transform.parent = gameObject.transform;

        GameObject bottomNote = Instantiate(Yinfus[3], gameObject.transform.position + new Vector3(0, -1.4f, 0), Quaternion.Euler(0, 0, 180));

        bottomNote.GetComponent<Move_Yinfu>().type = type;

        bottomNote.transform.parent = gameObject.transform;


    }



    public void Att_Do()
    {
        StartCoroutine(Wait_DDDD());
    }


    /// <summary>
    /// Spawns three type 3 notes from Yinfus[0], 1.4 units to the right, one per second; unlike
    /// Att_Two, they are not parented to the boss.
    /// </summary>
    IEnumerator Wait_DDDD()
    {
        for (int i = 0; i < 3; i++)
        {
            GameObject note = Instantiate(Yinfus[0], gameObject.transform.position + new Vector3(1.4f, 0, 0), Quaternion.Euler(0, 0, 0));

            note.GetComponent<Move_Yinfu>().type = 3;

            yield return new WaitForSeconds(1);

        }


    }

    public void Defet()
    {
       
    }
}
