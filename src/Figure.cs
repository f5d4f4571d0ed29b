/*
 * Makes an object wander among the children of all_pos, pausing at each one, and shows a prompt
 * when the player is near. After 4 seconds of accumulated time, it picks a random point, moves
 * toward it at speed, and stops within 1 unit for a random 0 to 9 seconds before picking again.
 * is_true, wait_bool and CanMove link Update and the Wait coroutine so that each arrival causes
 * exactly one pause. The trigger handlers fade the sprite and text in or out and set Is_Can_Take.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Figure : MonoBehaviour
{
    public bool doThis;
    public GameObject Playerobj;
    public Animator animator;
    public bool CanMove = true;
    public float speed = 2;
    public GameObject all_pos;
    public Transform[] trs;
    public int Move_type;
    /// <summary>
    /// Being static, this value is shared by every Figure, and while it is true all of them skip
    /// Update.
    /// </summary>
    public static bool Takeing;
    public GameObject game_Text;
    public bool is_true;
    public bool Now_move;
    public float time;
    public bool Is_Can_Take;
    public bool wait_bool;
    public RectTransform take_Take_obj;
    public SpriteRenderer sprite;
    void Start()
    {
        Playerobj =  Player.Instace.Player_Obj;
        animator = GetComponent<Animator>();
        // The points are captured once, so children added to all_pos later are not visited.
        trs = new Transform[all_pos.transform.childCount];
        for (int i = 0; i < trs.Length; i++)
        {
            trs[i] = all_pos.transform.GetChild(i);
        }
    }
    void Update()
    {
        if (Takeing)
        {
            return;
        }
        if (!CanMove)
        {
            return;
        }
        if (trs.Length ==0)
        {
            return;
        }
        if (trs[Move_type].transform.position.x  - gameObject.transform.position.x < 0)
        {
            gameObject.transform.localScale = new Vector3(-1, 1, 1);
            // Only the sign of these scales follows the facing; their sizes stay fixed.
            game_Text.transform.localScale = new Vector3(-0.001343946f, 0.001493273f, 0);
            take_Take_obj.localScale = new Vector3(-0.01877663f, 0.01877663f, 0);
        }
        else
        {
            game_Text.transform.localScale = new Vector3(0.001343946f, 0.001493273f, 0);
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            take_Take_obj.localScale = new Vector3(0.01877663f, 0.01877663f, 0);
        }
        // Arriving within 1 unit starts one random pause; wait_bool stays set until the next
        // target is picked, so this fires once per arrival.
        if (Now_move && Vector3.Distance(trs[Move_type].position, gameObject.transform.position) <= 1 &&!wait_bool)
        {
            CanMove = false;
            StartCoroutine(Wait());
            wait_bool = true;
            CanMove = false;
        }
        // time is never reset, so once it reaches 4 the movement branch runs every frame, and only
        // CanMove stops it.
        time += Time.deltaTime;
        if (time >= 4)
        {
            Now_move = true;
            if (!is_true)
            {
                // The integer Random.Range excludes its upper bound, giving 0 to Length-1. The
                // same point can be picked again, which at once starts another pause.
                Move_type = Random.Range(0, trs.Length);
                is_true = true;
                wait_bool = false;
            }
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, trs[Move_type].position, Time.deltaTime * speed);
        }
    }
    IEnumerator Wait()
    {
        // The integer range gives 0 to 9 whole seconds; 0 ends the pause on the next frame.
        int seconds = Random.Range(0, 10);
        yield return new WaitForSeconds(seconds);
        // Clearing is_true lets the next Update choose a new target.
        is_true = false;
        CanMove = true;
        seconds = 0;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            sprite.DOFade(0.8f, 0.4f);
            game_Text.GetComponent<Text>().DOFade(0.9f, 0.2f);
            Is_Can_Take = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            sprite.DOFade(0f, 0.2f);
            game_Text.GetComponent<Text>().DOFade(0f, 0.2f);
            Is_Can_Take = false;
        }
    }
}
