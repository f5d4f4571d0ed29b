/*
 * Runs an enemy that paths toward the player with the A* destination setter and AILerp, faces the
 * player, and stops to fire the "Att" trigger when within 5.07 units, resuming after one second.
 * Injurd lowers Heath, tweens the XueTiao and Huanchong widths, and flashes the sprite material.
 * At zero health Destory_Enemy records the kill and the boss flag in the save, marks the
 * Fall_manger fight as over, opens the next stairs, drops a key and destroys the object. Awake
 * runs before Start, so player is set before Start uses it as the path target.
 */
using Chronos;
using DG.Tweening;
using Pathfinding;
using System.Collections;
using UnityEngine;
public class Fallknight : MonoBehaviour, Enemy

{
    public GameObject player;
    public Material material;
    public Timeline timeline;
    public int Attack { get; set; }
    public int At { get; set; }

    /// <summary>
    /// These auto-properties are separate from the public speed and Heath fields; Injurd and the
    /// death check use the fields.
    /// </summary>
    int Enemy.Heath { get; set; }
    float Enemy.speed { get; set; }
    public int DiePro { get; set; }
    public float speed = 3;
    public int Heath = 12;
    public bool maoliangpro { get; set; }
    public Animator animator;
    public GameObject XueTiao;
    public GameObject Huanchong;
    public bool Atting;
    public AIDestinationSetter AIdestination;
    public AILerp aipath;
    public int[] YinBiNum { get; set; }
    public bool onedo;
    private void Start()
    {
        material = GetComponent<SpriteRenderer>().material;

        Attack = 1;
        animator = GetComponent<Animator>();

        AIdestination.enabled = true;
        AIdestination.target = player.transform;
        aipath.enabled = true;
    }
    void Awake()
    {
        player = Player.Instace.gameObject;
    }
    private void Update()
    {
        if (aipath != null)
        {
            // This sits above the Atting check, so the timeline's delta is still passed on while
            // an attack is under way.
            aipath.timede = timeline.deltaTime;
        }
        if (Atting)
        {
            return;
        }
        // A negative difference means the player is to the left, so the x scale of -1 mirrors the
        // knight toward them.
        if (player.transform.position.x - gameObject.transform.position.x < 0)
        {
            gameObject.transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
        if (Vector3.Distance(gameObject.transform.position,player.transform.position) <= 5.07f)
        {
            // onedo allows only one attack per approach, until Wait_Time_Stop clears it one second
            // later.
            if (!onedo)
            {
                onedo = true;
                Atting = true;
                aipath.enabled = false;
                animator.SetTrigger("Att");
                StartCoroutine(Wait_Time_Stop());
            }
            // Returning here keeps "Run" from being set while the player is in range.
            return;
        }

        animator.SetBool("Run", true);
    }

    IEnumerator Wait_Time_Stop()
    {
        // WaitForSeconds uses Unity's scaled time, not the Chronos timeline.
        yield return new WaitForSeconds(1);
        onedo = false;
        Atting = false;
        aipath.enabled = true;
    }

    public void Set_Atting()
    {

    }
    IEnumerator Injurd_Dododo()
    {
        // The death check runs before the flash, so the killing hit triggers Destory_Enemy right
        // away.
        if (Heath <= 0)
        {
            Destory_Enemy();
        }
        yield return new WaitForSeconds(0.08f);
        material.SetFloat("_FlashAmount", 1);
        yield return new WaitForSeconds(0.01f);
        material.SetFloat("_FlashAmount", 0);
    }
    public void Injurd(int num, bool isCard)
    {
        // A knight already struck down takes no more hits, so it is destroyed once.
        if (Heath <= 0)
        {
            return;
        }
        Heath -= num;
        // The bar width is 0.183 per health point; at the starting 12 health that is 2.196, and it
        // stays at 0 from 0 health down.
        XueTiao.GetComponent<RectTransform>().DOScaleX(0.183f * Mathf.Max(Heath, 0), 0.3f);
        // Huanchong shrinks to the same width as XueTiao, but over 0.5 s instead of 0.3 s, so it
        // trails behind.
        Huanchong.GetComponent<RectTransform>().DOScaleX(0.183f * Mathf.Max(Heath, 0), 0.5f);
        StartCoroutine(Injurd_Dododo());
    }

    public void Destory_Enemy()
    {
        Total.total.Emeny_num += 1;
        BeatBosses beat = Save.Instance.load_BeatBosses();
        // The flag is written to the save only on the first kill.
        if (!beat.duoluoQS)
        {
            beat.duoluoQS = true;
            Save.Instance.Save_BeatBoos(beat);
        }
        // Each FindObjectOfType call searches the scene separately.
        FindObjectOfType<Fall_manger>().Now_fall = true;
        FindObjectOfType<Fall_manger>().Fall_Die = true;
        // The view goes back to Normal only after the parent's 0.5 s shrink finishes, and only if
        // a UI_View_Cotrl instance exists.
        XueTiao.transform.parent.DOScaleX(0, 0.5f).OnComplete(() =>
        {
            if (UI_View_Cotrl.Instace != null)
            {
                UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Normal);
            }
        });
        Save.Instance.save_DiXiashi_Key(1);
        Ctrl_Creat.ctrl.ShowNextLouti();
        Ctrl_Creat.ctrl.DropYaoshi();
        Destroy(gameObject);
    }
    public void Defet()
    {

    }    
}
