/*
 * Runs the popup for buying a locked hero. Update_Text sets the price for the hero selected in
 * Change_Player_UI. Buy first returns if that hero is already owned, then checks gold and records
 * a Bow_Player unlock in the saved list. It then closes the popup, charges Need_Gold, switches to
 * that hero and refreshes the start panel's image. Close only hides the popup and its error
 * message.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Buy_Player : MonoBehaviour
{
    public Button Buy_Btn;

    public Button Close_Btn;

    public Text Buy_Text;

    public GameObject error;

    /// <summary>
    /// Set only by Update_Text, as 600 for Bow_Player; without that call, the inspector value or an
    /// earlier call's value is charged.
    /// </summary>
    public int Need_Gold;
    // Start is called before the first frame update
    void Start()
    {
        Buy_Btn.onClick.AddListener(()=>{
            // A second tap during the close tween finds the hero already bought.
            if (Game_Manger.game_Manger.Get_Player_Type((int)Change_Player_UI.Instance.type)) return;
            if (Game_Manger.game_Manger.Get_Gold_Num() >= Need_Gold)
            {
                Player_Type type = Change_Player_UI.Instance.type;
                if (type == Player_Type.Bow_Player)
                {
                    Game_Manger.game_Manger.unlock_Player.Add((int)Player_Type.Bow_Player);
                    Save.Instance.Save_Player_List(Game_Manger.game_Manger.unlock_Player);
                    
                }
                // The popup closes through this tween, while the charge and hero switch below run
                // at once.
                gameObject.transform.DOScale(new Vector3(0.0f,0.0f,0.0f),0.3f).OnComplete(()=>{
                    gameObject.SetActive(false);
                    error.gameObject.SetActive(false); 
                });
                Game_Manger.game_Manger.Remove_Gold(Need_Gold);
                Game_Manger.game_Manger.Change_Player(Change_Player_UI.Instance.type);
                View_manger.Instace.Start_Panel.GetComponent<Start_Panel>().Update_PLayer_Image();
                
            }
            else
            {
                error.SetActive(true);
            }
        });
        Close_Btn.onClick.AddListener(()=>{
            gameObject.transform.DOScale(new Vector3(0.0f,0.0f,0.0f),0.3f).OnComplete(()=>{
                gameObject.SetActive(false);
                error.gameObject.SetActive(false); });
        });
    }
    public void Update_Text(){
        Player_Type type = Change_Player_UI.Instance.type;
        if (type == Player_Type.Bow_Player)
        {
            Buy_Text.text = "需要花费600金币";
            Need_Gold = 600;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
