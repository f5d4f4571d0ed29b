/*
 * Shows a paged boss gallery card. On start it reads the beaten bosses from the save, sets how
 * many entries are unlocked and wires the page buttons. Each page turn plays a fade-and-tilt
 * animation and then calls updateView with the new page. Paging cycles through the unlocked boss
 * pages plus one placeholder page, held as index -1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class BossTujianManger : MonoBehaviour
{
    public Image touXimage;
    public Text nameText;
    public Text conText;
    public Sprite[] toux;
    public GameObject ZhuCard;
    /// <summary>
    /// Current page: -1 for the placeholder, otherwise a boss entry from 0 up to jiesuoNum - 1.
    /// </summary>
    public int index;

    public Button nextYe;
    public Button shangYe;
    /// <summary>
    /// Number of unlocked boss entries, from 0 to 2, which bounds the page cycle.
    /// </summary>
    public int jiesuoNum;
    private BeatBosses beatBosses;

    public Button Close;
    void Awake()
    {
        
        
    }

    // Start is called before the first frame update
    void Start()
    {
        //开始的时候读取文件,看看图鉴要显示什么东西
        beatBosses = Save.Instance.load_BeatBosses();
        if (beatBosses.duoluoQS)
        {
            updateView(0);
            jiesuoNum = 1;
        }else {
            updateView(-1);
            jiesuoNum = 0;
        }
        // Setting 2 here does not change the page already shown above.
        if (beatBosses.tiyinXC)
        {
            jiesuoNum = 2;
        }

        // Previous page: with two unlocked, index steps 1 to 0 to -1 and then wraps to 1. With
        // none unlocked the card still animates but the page stays.
        shangYe.onClick.AddListener(delegate {
            ZhuCardAnim();
            if (index<= jiesuoNum)
            {
                if (index == 0)
                {
                    if (jiesuoNum==0)
                    {
                        return;
                    }
                    updateView(-2);
                    index = -1;
                }
                else if (index == -1)
                {
                    index = jiesuoNum - 1;
                    updateView(index);
                }
                else
                {
                    index--;
                    updateView(index);
                }
               
            }

            
            
            
        });
        // Next page: with two unlocked, index steps 0 to 1, then to -1 for the placeholder, then
        // back to 0.
        nextYe.onClick.AddListener(delegate {
            ZhuCardAnim();
            if (index <= jiesuoNum)
            {
                if (jiesuoNum == 0)
                {
                    return;
                }
                if (index == jiesuoNum - 1)
                {
                    updateView(-2);
                    index = -1;
                }
                else
                {
                    index++;
                    updateView(index);
                }

            }
            
        });

        Close.onClick.AddListener(delegate
        {
            this.gameObject.SetActive(false);
        });


    }

    public void ZhuCardAnim() {
        touXimage.DOFade(0, 0.2f);
        nameText.DOFade(0, 0.2f);
        conText.DOFade(0, 0.2f);
        // The card tilts and fades out over 0.2 s, then rotates back and fades in once the tilt
        // completes.
        ZhuCard.transform.DORotate(new Vector3(0, 0, 11.263f), 0.2f).OnComplete(()=> {
            ZhuCard.transform.DORotate(new Vector3(0, 0, 0f), 0.2f);
            touXimage.DOFade(1, 0.2f);
            nameText.DOFade(1, 0.2f);
            conText.DOFade(1, 0.2f);
        });
       
    }

    //显示&隐藏图鉴
    public void updateView(int i) {
        // Pages -2 and -1 share the first sprite: -2 is the placeholder paging shows, and -1 is
        // the start message when no boss is beaten. Other values leave the card unchanged.
        if (i==-2)
        {
            touXimage.sprite = toux[0];
            nameText.text = "未解锁";
            conText.text = "?????";
        }
        if (i == -1)
        {
            touXimage.sprite = toux[0];
            nameText.text = "???";
            conText.text = "你还没有打败过BOSS,击败BOSS即可解锁图鉴和展柜";
        }
        if (i==0)
        {
            touXimage.sprite = toux[1];
            nameText.text = "堕落骑士";
            conText.text = "可他再次回到这里时，仍然对自我产生了怀疑，就像三年之前他疯狂的想逃离这里，他曾到过国王承诺的层数，他明白有些东西是个谎言，当他明白自己的“使命”是个虚无的目标时，他才明白 这座城堡是个牢笼，目标也只是一个谎言，有人会为之抛弃生命，有人会在深夜里独自哭泣，可自己再也逃不出这座给他目标的城堡了...可这种结果又是什么呢？看清了真相吗？他宁愿自己不知道真相，他多想回到从前的日子...";
        }
        // toux must hold at least three sprites.
        if (i == 1)
        {
            touXimage.sprite = toux[2];
            nameText.text = "提音小丑";
            conText.text = "无法包容的真的是自己吗？他看了看那把破碎的提琴，却又觉得有有些可笑，到底是这座城堡所喜爱的东西，才是需要的东西，还是自己沉浸在其中的才是需要的东西呢？他当然恨这座不承认他的才华的城堡，但他更无法承认现在的自己，人们说读者清高，那种不混杂任何世俗意愿的才是最正常的，但我们真的有资格去评判这些吗？城堡的风在变化，那种细细的微风，能让人细细体会其中的乐趣，但当整个城堡变得燥热，他们似乎更喜欢那种轻而易举得到刺激的狂风？当他无法承认现在的自己，他会决定随着风一样消逝";
        }

    }

    /// <summary>
    /// Advances one page without the wrap or unlock checks the buttons apply.
    /// </summary>
    public void nextButton() {
        index++;
        updateView(index);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
