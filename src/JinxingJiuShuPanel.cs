/*
 * Panel that spends gold to raise the saved maximum HP by one, capped at 10. Start and cxShow read
 * the stored maximum, work out the next upgrade price and show it as a prompt and two heart
 * sprites (current and next). The yes button alternates: after a successful upgrade, the next
 * press only refreshes the prompt. Otherwise it checks the cap and the gold, then saves HP+1 and
 * deducts the price.
 */
using UnityEngine;
using UnityEngine.UI;

public class JinxingJiuShuPanel : MonoBehaviour
{
    public Button yes;
    public Button close;
    public Text tipText;
    public Button chacha;

    public Sprite[] HP;
    public Image xsHp;
    public Image xsNextHp;

    /// <summary>
    /// Set after an upgrade so the following yes press shows the new price instead of buying again.
    /// </summary>
    public bool isSucess = false;
    /// <summary>
    /// Holds the price last computed by Get_Mushi_GOld; the purchase deducts this field.
    /// </summary>
    public int jbNum = 555;
    private int maxhp1;
    private int nowNeedGold1;

    // Start is called before the first frame update
    void Start()
    {

        // The saved value must be a numeric string, or int.Parse throws here.
        maxhp1 = int.Parse(Save.Instance.load_maxHp());
        nowNeedGold1 = Get_Mushi_GOld(maxhp1);
        if (maxhp1 >= 10)
        {
            updateXinNum(10);
            tipText.text = "你已经达到最大血量上线";
        }
        else
        {
            tipText.text = "需要花费" + nowNeedGold1 + "金币升级最高血量上限？";
            updateXinNum(maxhp1);
        }


        yes.onClick.AddListener(()=>{
            if(isSucess == true)
            {
                maxhp1 = int.Parse(Save.Instance.load_maxHp());
                nowNeedGold1 = Get_Mushi_GOld(maxhp1);
                tipText.text = maxhp1 >= 10 ? "你已经达到最大血量上线" : "需要花费" + nowNeedGold1 + "金币升级最高血量上限？";
                isSucess = false;
            }
            else
            {
                int nowGold = Scane_Mess.Instate.Gold;
                int maxHp = int.Parse(Save.Instance.load_maxHp());
                int nowNeedGold = Get_Mushi_GOld(maxHp);
                // Same cap as elsewhere: 10 or more means no further upgrade.
                if (maxHp > 10 || maxHp == 10)
                {
                    tipText.text = "你已经达到最大血量上线";
                }
                else
                {
                    if (nowGold < nowNeedGold)
                    {
                        tipText.text = "你的金币不足";
                    }
                    else
                    {
                        maxHp = maxHp + 1;
                        Save.Instance.save_MaxHp(maxHp);
                        updateXinNum(maxHp);
                        // jbNum was set by Get_Mushi_GOld for the HP before the increment, so the
                        // charge equals nowNeedGold. For example, at 6 HP the cost is 800, then 7
                        // is saved.
                        Game_Manger.game_Manger.Remove_Gold(jbNum);
                        tipText.text = "增加血量成功";
                        isSucess = true;
                    }
                }
                
            }
            
        });
        close.onClick.AddListener(()=>{
            closePanel();
        });
        chacha.onClick.AddListener(()=>{
            closePanel();
        });
    }

    public void cxShow()
    {
        maxhp1 = int.Parse(Save.Instance.load_maxHp());
        nowNeedGold1 = Get_Mushi_GOld(maxhp1);
        if (maxhp1 >= 10)
        {
            updateXinNum(10);
            tipText.text = "你已经达到最大血量上线";
        }
        else
        {
            tipText.text = "需要花费" + nowNeedGold1 + "金币升级最高血量上限？";
            updateXinNum(maxhp1);
        }
    }

    public void closePanel()
    {
        gameObject.SetActive(false);
    }

    public void updateXinNum(int num)
    {
        // HP needs entries 0 to 10. Up to 9 the next sprite is num+1, and at 10 or more both show
        // HP[10].
        if (num <= 9)
        {
            xsHp.sprite = HP[num];
            xsNextHp.sprite = HP[num + 1];
        }
        else
        {
            xsHp.sprite = HP[10];
            xsNextHp.sprite = HP[10];
        }
    }

    //获取金币
    public int Get_Mushi_GOld(int maxhp)
    {
        // Price by current maximum HP: 5→666, 6→800, 7→1500, 8→2000. Every other value, including
        // 9, costs 555.
        jbNum = 555;
        if (maxhp == 5) {
            jbNum = 666;
        }
        if (maxhp == 6)
        {
            jbNum = 800;
        }
        if (maxhp == 7)
        {
            jbNum = 1500;
        }
        if (maxhp == 8)
        {
            jbNum = 2000;
        }
        return jbNum;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
