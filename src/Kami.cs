/*
 * Redeems a code typed by the player against a remote service. The key is sent to the lookup
 * endpoint. A non-empty reply triggers a delete request for that key. A reply of "x" grants ad
 * removal through Save_V, and any other reply is parsed as a gold amount to add. The requests are
 * synchronous, so the click handler waits for both replies.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Net;

public class Kami : MonoBehaviour
{
    private string getKmBykey = "http://203.0.113.10/getkamibykey?key=";
    private string delKmBykey = "http://203.0.113.10/deletekm?key=";

    public Button duihuanButton;
    public Button colseButton;
    public Text tipText;
    public InputField inputField;

    // Start is called before the first frame update
    void Start()
    {

        duihuanButton.onClick.AddListener(()=>{
            // The input is percent-escaped before being appended to the query string.
            string km = System.Uri.EscapeDataString(inputField.text);
            string Back_data = "";
            try {
                // On a WebException the error text is shown and Back_data stays empty, so the
                // check below also takes its error branch.
                Back_data = HTTP.GetHttpResponse(getKmBykey + km);
            }catch (WebException)
            {
                tipText.text = "";
                tipText.DOText("卡密错误"+Back_data,0.5f);
            }
            
            if(Back_data!=null && Back_data != ""){
                // Deletes the key after it has been found; the delete reply is not used.
                string delanswerBack = HTTP.GetHttpResponse(delKmBykey + km);
                if(Back_data!="x")
                {
                    tipText.text = "";
                    tipText.DOText("卡密兑换成功：金币+" + Back_data,0.5f);
                    // Any reply other than "x" must parse as an integer, or int.Parse throws.
                    Game_Manger.game_Manger.Add_Gold(int.Parse(Back_data));
                }else
                {
                    tipText.text = "";
                    tipText.DOText("去除广告成功",0.5f);
                    Save.Instance.Save_V();
                }
            }else{
                tipText.text = "";
                tipText.DOText("卡密错误"+Back_data,0.5f);
            }
        });
        colseButton.onClick.AddListener(()=>{
            // Closing scales the panel to zero over 0.5s instead of deactivating it.
            gameObject.transform.DOScale(new Vector3(0f,0f,0f),0.5f);
        });
        
    }

    public void loadKami(){

    }

    public void updateKami(){

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
