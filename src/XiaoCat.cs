/*
 * Controls a cat character that either follows the player or wanders among waypoints while playing
 * random idle animations. The static gensui flag picks the mode each frame: when set, Update
 * steers the cat to a point just beside the player and switches between running and standing.
 * Otherwise Update cycles through a timer loop: a random animation or a run to a random allRunPos
 * entry, then a rest, then a new pick. Trigger enter and exit with an object named "Player" show
 * and hide the text and image prompt, except while the cat is following. dropMoaliang is a static
 * level-gated random roll.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class XiaoCat : MonoBehaviour
{
    public int animType;
    public Transform[] allRunPos;
    public Animator animator;

    public GameObject text;
    public GameObject image;
    public GameObject Player;

    public float time;
    public float time2;
    public bool isjingzhi;
    public int sj;
    /// <summary>
    /// Static, so one value is shared by every cat; XiaomiaomiaoPanel sets it, and while it is true
    /// Update never reaches the wandering logic.
    /// </summary>
    public static bool gensui;

    public bool isNowRun;
    /// <summary>
    /// Index into allRunPos, chosen in cases 4 and 5 with Random.Range(0, Length); the int overload
    /// excludes the upper bound, so the index is valid whenever the array is non-empty.
    /// </summary>
    public int sjPos;
    public bool jz;

    public RectTransform food_Text;

    public float speed;

    private void Start()
    {
    }

    private void Awake()
    {
        // Only the GameObject of the found Player component is kept; Update reads its position for
        // facing, steering and the stop distance.
        Player = FindObjectOfType<Player>().gameObject;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Exact name match, so an object named "Player(Clone)" would not show the prompt.
        if (collision.name.Equals("Player"))
        {
            // While following, the prompt stays hidden; exit still hides it.
            if (gensui)
            {
                return;
            }
            
            text.gameObject.SetActive(true);
            image.gameObject.SetActive(true);
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name.Equals("Player"))
        {
            text.gameObject.SetActive(false);
            image.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        if (gensui)
        {
            Player_main_Ctiy.Xiaomiaomiao = false;
            // Faces the player: a negative x scale when the player is to the left.
            if (Player.transform.position.x - gameObject.transform.position.x < 0)
            {
                gameObject.transform.localScale = new Vector3(-1, 1, 1);
            }
            else
            {
                gameObject.transform.localScale = new Vector3(1, 1, 1);
            }

            speed = 3.5f;
            if (jz == false)
            {
                // The target is offset (0.4, 0.05) from the player. Each frame moves at most
                // deltaTime * 3.5, about 0.058 units at 60 fps.
                gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position,
                    Player.gameObject.transform.position+new Vector3(0.4f, 0.05f), Time.deltaTime * speed);
                animator.SetBool("run", true);
                animator.SetBool("yaotou", false);
                animator.SetBool("tian", false);
                animator.SetBool("wan", false);
                animator.SetBool("jingzhi", false);
            }

            // The offset target lies about 0.403 from the player, inside this 0.5 threshold, so
            // the cat can come to rest. jz then stops movement until the player is more than 0.5
            // away, which clears jz and resumes running on the next frame.
            if (Vector3.Distance(gameObject.transform.position, Player.transform.position) <= 0.5f)
            {
                jz = true;
                animator.SetBool("run", false);
                animator.SetBool("yaotou", false);
                animator.SetBool("tian", false);
                animator.SetBool("wan", false);
                animator.SetBool("jingzhi", true);
            }
            else
            {
                jz = false;
            }

            // Follow mode skips all the wandering and timer logic below.
            return;
        }


        if (isNowRun)
        {
            // The food_Text x scale takes the same sign as the cat's.
            if (allRunPos[sjPos].position.x < transform.position.x)
            {
                transform.localScale = new Vector3(-1, transform.localScale.y, 1);
                food_Text.localScale = new Vector3(-0.0156f, 0.0156f, 0);
            }
            else
            {
                transform.localScale = new Vector3(1, transform.localScale.y, 1);
                food_Text.localScale = new Vector3(0.0156f, 0.0156f, 0);
            }

            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position,
                allRunPos[sjPos].position, Time.deltaTime * speed);
            // On arrival, time is set to 4 and isjingzhi to true, so the next frame's idle branch
            // goes straight into the rest step.
            if (Vector3.Distance(allRunPos[sjPos].position, gameObject.transform.position) <= 0.5)
            {
                animator.SetBool("run", false);
                animator.SetBool("yaotou", false);
                animator.SetBool("tian", false);
                animator.SetBool("wan", false);
                animator.SetBool("jingzhi", true);

                isNowRun = false;
                time = 4;
                isjingzhi = true;
            }
        }
        else
        {
            // While not running, the timer only fires a new step once it reaches 4.
            time += Time.deltaTime;
            if (time >= 4)
            {
                // The int Range gives 1 to 5: values 1 to 3 pick an animation, and 4 or 5 start a
                // run, so a run has a 2 in 5 chance.
                sj = UnityEngine.Random.Range(1, 6);
                // The rest step. Setting time to -2 means the next pick comes 6 seconds later,
                // because the timer must climb from -2 to 4.
                if (isjingzhi)
                {
                    animator.SetBool("jingzhi", true);
                    animator.SetBool("yaotou", false);
                    animator.SetBool("tian", false);
                    animator.SetBool("wan", false);
                    isjingzhi = false;
                    time = -2;
                    return;
                }

                switch (sj)
                {
                    case 1:
                        animator.SetBool("yaotou", true);
                        animator.SetBool("tian", false);
                        animator.SetBool("wan", false);
                        animator.SetBool("jingzhi", false);
                        break;
                    case 2:
                        animator.SetBool("yaotou", false);
                        animator.SetBool("tian", true);
                        animator.SetBool("wan", false);
                        animator.SetBool("jingzhi", false);
                        break;
                    case 3:
                        animator.SetBool("yaotou", false);
                        animator.SetBool("tian", false);
                        animator.SetBool("wan", true);
                        animator.SetBool("jingzhi", false);
                        break;
                    case 4:
                        sjPos = UnityEngine.Random.Range(0, allRunPos.Length);
                        animator.SetBool("run", true);
                        animator.SetBool("yaotou", false);
                        animator.SetBool("tian", false);
                        animator.SetBool("wan", false);
                        animator.SetBool("jingzhi", false);
                        isNowRun = true;
                        break;
                    case 5:
                        sjPos = UnityEngine.Random.Range(0, allRunPos.Length);
                        animator.SetBool("run", true);
                        animator.SetBool("yaotou", false);
                        animator.SetBool("tian", false);
                        animator.SetBool("wan", false);
                        animator.SetBool("jingzhi", false);
                        isNowRun = true;
                        break;
                }

                // After an animation pick, the timer restarts at 0, so 4 seconds later the rest
                // step runs. After a run pick, the timer is left alone until arrival sets it to 4.
                if (isNowRun == false)
                {
                    time = 0f;
                }

                // Guarantees that every pick is followed by a rest step before the next pick.
                isjingzhi = true;
            }
        }
    }

    public void jingzhi()
    {
    }

    public void run()
    {
    }

    /// <summary>
    /// Returns true only above level 8, and then with a 1 in 25 chance: Range(0,25) yields 0 to 24,
    /// and only 0 passes.
    /// </summary>
    public static bool dropMoaliang(){
        if(Game_Manger.game_Manger.Now_Level>8){
            if(UnityEngine.Random.Range(0,25)<1){
                return true;
            }else{
                return false;
            }
        }else{
            return false;
        }
        
    }
}
