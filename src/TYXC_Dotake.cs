/*
 * Plays a boss cutscene: the panel scales in, typewriter dialogue lines play one after another,
 * and the panel scales out again. Each line is started from the OnComplete of the line before.
 * Show plays the pre-fight lines and hands over to the card UI. Show_Die plays the defeat lines
 * and swaps the boss sprite. Both end in Hide, which calls Time_End(false, false) and moves the
 * TYXC boss. The skip button kills the running tweens and calls Hide directly, so skipping
 * Show_Die never disables the boss or sets the die sprite.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

//小丑拿提琴界面
public class TYXC_Dotake : MonoBehaviour
{
    public Button TiaoGuoBTn;
    public Text TYXC_Take_Text;
    /// <summary>
    /// Boss renderer; at the end of Show_Die its Bass_Boss and Animator components are switched off
    /// and its sprite becomes die.
    /// </summary>
    public SpriteRenderer sprite;
    public Sprite die;
    /// <summary>
    /// Hidden when Show_Die starts and shown again once the third line, the ellipsis, has been
    /// typed.
    /// </summary>
    public GameObject touxiang;
    
    
    #region UI界面显示与隐藏

    public  void Show()
    {
        // Time_End is called with true before the scale-in, and Hide calls it with false after the
        // scale-out, so the two calls bracket the whole dialogue.
        Time_manger.time_Manger.Time_End(true, false);
        gameObject.transform.DOScale(new Vector3(1f, 1f, 1), 0.3f).OnComplete(() => {
            // Emptied first so DOText types the first line from blank rather than from whatever
            // the text held.
            TYXC_Take_Text.text = "";
            TYXC_Take_Text.DOText("这座城堡还会认同我吗?", 2f).OnComplete(() => {
                // Each step queues a zero-length DOText to an empty string and then types the next
                // sentence. Only the nested OnComplete starts the next step, so the durations add
                // up to 20.5 s of typing after the 0.3 s scale-in.
                TYXC_Take_Text.DOText("", 0f).OnComplete(() => {
                    TYXC_Take_Text.DOText("", 0f);
                    TYXC_Take_Text.DOText("但我再也没有资格拿起那把提琴了", 2.5f).OnComplete(() => {
                        TYXC_Take_Text.DOText("", 0f);
                        TYXC_Take_Text.DOText("不！不！我讨厌那琴声！", 2.5f).OnComplete(() => {
                            TYXC_Take_Text.DOText("", 0f);
                            TYXC_Take_Text.DOText("我讨厌这座无法让我安身的城堡！", 2.5f).OnComplete(() => {
                                TYXC_Take_Text.DOText("我讨厌这座无法让我安身的城堡！", 2.5f).OnComplete(() => {
                                    TYXC_Take_Text.DOText("", 0f);
                                    TYXC_Take_Text.DOText("这座城堡只属于小丑", 2.5f).OnComplete(() => {
                                        TYXC_Take_Text.DOText("", 0f);
                                        TYXC_Take_Text.DOText("不属于一个自作高清的提琴手", 2.5f).OnComplete(() => {
                                            TYXC_Take_Text.DOText("", 0f);
                                            TYXC_Take_Text.DOText("现在请看好我的表演吧！", 1.5f).OnComplete(() => {
                                                TYXC_Take_Text.DOText("", 0f);
                                                TYXC_Take_Text.DOText("这会是我献给这座城堡最后的乐谱", 2f).OnComplete(() => {
                                                    // The null check lets the cutscene end even without
                                                    // a UI_View_Cotrl; the card-only view is set before
                                                    // Hide begins scaling out.
                                                    if (UI_View_Cotrl.Instace != null)
                                                    {
                                                        UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Only_Card_Ui);
                                                    }
                                                    Hide();
                                                });
                                            });
                                        });
                                    });
                                });
                            });
                        });
                    });
                });
            });
        });
    }

    /// <summary>
    /// 提琴死亡
    /// </summary>
    public void Show_Die()
    {
        touxiang.SetActive(false);
        gameObject.transform.DOScale(new Vector3(1f, 1f, 1), 0.3f).OnComplete(() => {
            TYXC_Take_Text.text = "";
            TYXC_Take_Text.DOText("", 0f);
            TYXC_Take_Text.DOText("从前有把孤独的提琴陪伴着你...", 3f).OnComplete(() => {
                TYXC_Take_Text.DOText("", 0f);
                TYXC_Take_Text.DOText("但你却抛弃了他", 2.5f).OnComplete(() => {
                    TYXC_Take_Text.DOText("", 0f);
                    TYXC_Take_Text.DOText("...", 2f).OnComplete(() => {
                        touxiang.SetActive(true);
                        TYXC_Take_Text.DOText("", 0f);
                        TYXC_Take_Text.DOText("我的提琴？我的提琴在哪...", 3f).OnComplete(() => {
                            TYXC_Take_Text.DOText("", 0f);
                            TYXC_Take_Text.DOText("...我听到了这座城堡哭泣的声音", 3f).OnComplete(() => {
                                TYXC_Take_Text.DOText("", 0f);
                                TYXC_Take_Text.DOText("...答应我，你会让这座城堡再次响起悠扬的琴声", 3f).OnComplete(() => {
                                    TYXC_Take_Text.DOText("", 0f);
                                    TYXC_Take_Text.DOText("...", 1.5f).OnComplete(() => {
                                        // Hide's 0.3 s scale-out runs while the boss is switched
                                        // off here. The Animator is disabled before the sprite is
                                        // set, so no animation clip can replace the die sprite.
                                        Hide();
                                        sprite.gameObject.GetComponent<Bass_Boss>().enabled = false;
                                        sprite.gameObject.GetComponent<Animator>().enabled = false;
                                        sprite.sprite = die;
                                    });
                                });
                            });
                        });
                    });
                });
            });
        });
    }
    
    public void Hide()
    {
        // The BossRoom lookup happens only when the scale-out completes, so a BossRoom must exist
        // in the scene at that moment.
        gameObject.transform.DOScale(new Vector3(0f, 0f, 0), 0.3f).OnComplete(() => {
            Time_manger.time_Manger.Time_End(false, false);
            FindObjectOfType<BossRoom>().BoosNowMove(Boos_Type.TYXC);
        });
    }


    #endregion
    // Start is called before the first frame update
    void Start()
    {
        
        // The skip button kills the scale-in and the running DOText chain, so their remaining
        // callbacks never call Hide and Set_Type again.
        TiaoGuoBTn.onClick.AddListener((()=>
        {
            gameObject.transform.DOKill();
            TYXC_Take_Text.DOKill();
            //至少获得卡牌UI
            if (UI_View_Cotrl.Instace != null)
            {
                UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Only_Card_Ui);
            }
            
            // Hide starts a fresh scale tween after the DOKill calls above, so it is not cancelled
            // by them.
            Hide();
        }));
    }

    // Update is called once per frame
    void Update()
    {
        
        
    }
}
