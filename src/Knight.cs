/*
 * Friendly knight character that makes idle remarks and reacts when the player comes near. Start
 * finds the Player object and gathers the children of all_pos, in order, into trs. Every 10
 * seconds Update has an even chance of showing one of six lines through smalltake. The 2D trigger
 * fades the knight's sprite and a text in when the Player tag enters, and sets Is_Can_Take.
 * Leaving fades them out and clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class Knight : MonoBehaviour
{
    public bool doThis;
    
    // Start is called before the first frame update

    public bool CanMove = true; //是否能走动
    /// <summary>
    /// Movement speed, default 2.
    /// </summary>
    public float speed = 2;//行动速度

    public GameObject Player; //玩家
    public Animator animator; //动画
    public GameObject all_pos; //所有的位置
    public Transform[] trs; //4个方位的点
    public int Move_type = 0; //当前动画状态 默认是0
    /// <summary>
    /// Static, so every Knight instance shares one value.
    /// </summary>
    public static bool Takeing; //是否开始战斗
    public bool time_ctrl_bool = true; //是否需要计时
    public small_Take smalltake;
    public bool is_true;

    public bool Now_move; //当前状态是否是移动状态
    public float time; //计时器
    public bool Is_Can_Take; //是否可以战斗
    public bool Now_Move; //是否开始移动
    public bool wait_bool; //等待状态

    public bool Move; //移动状态

    void Start()
    {
        Player = FindObjectOfType<Player>().gameObject;
        animator = gameObject.GetComponent<Animator>();
        // The array size follows all_pos's child count, so trs holds every child, not a fixed
        // four.
        trs = new Transform[all_pos.transform.childCount];
        for (int i = 0; i < trs.Length; i++)
        {
            trs[i] = all_pos.transform.GetChild(i);
        }
        
    }

    public float take_Time;
    public GameObject samell_Take;
    public SpriteRenderer sprite;
    public Text tttt;

    // Update is called once per frame
    void Update()
    {
        
        // take_Time collects seconds and is reset to 0 at each 10-second check, whether or not a
        // line is shown.
        take_Time += Time.deltaTime;

        if (take_Time>=10)
        {
            take_Time = 0;

            // Random.Range with int arguments excludes the upper bound, so roll is 0 to 9 and
            // values below 5 give a 50% chance.
            int roll = Random.Range(0, 10);
            if (roll<5)
            {
                
                // index is 0 to 5, matching the six cases below.
                int index = Random.Range(0, 6);

                switch (index) {
                    case 0:
                        {
                            smalltake.Take_Smting(new string[] { "一个好的骑士", "要有一套强大的卡组" });
                        } break;
                    case 1:
                        {
                            smalltake.Take_Smting(new string[] { "冲冲冲", "为了更高的层次" });
                        }
                        break;
                    case 2:
                        {
                            smalltake.Take_Smting(new string[] { "你真是一个优秀的骑士" });
                        }
                        break;
                    case 3:
                        {
                            smalltake.Take_Smting(new string[] { "得分真高啊" });
                        }
                        break;
                    case 4:
                        {
                            smalltake.Take_Smting(new string[] { "我的剑好久没有磨炼了" });
                        }
                        break;
                    case 5:
                        {
                            smalltake.Take_Smting(new string[] { "或许应该把剑插到火堆里试试" });
                        }
                        break;
                }

            }
        }
    }


    IEnumerator Wait() {
     
            // Whole seconds 0, 1 or 2, because the int overload of Random.Range is used.
            int seconds = Random.Range(0,3);
            yield return new WaitForSeconds(seconds);
            //开启
            is_true = false;
            CanMove = true;
            this.time = 0;
    }

    
   
    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only the Player tag reacts: the sprite fades to 0.8 over 1s and tttt over 0.6s.
        if (collision.tag.Equals("Player"))
        {
            sprite.DOFade(0.8f,1);
            this.Is_Can_Take = true;
            tttt.DOFade(0.8f,0.6f);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            // The fade out takes 0.2s, faster than the fade in.
            sprite.DOFade(0f, 0.2f);
            tttt.DOFade(0f, 0.2f);
            this.Is_Can_Take = false;
        }
    }

}
