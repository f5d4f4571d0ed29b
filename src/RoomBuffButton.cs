/*
 * One buff choice: SetData fills its name, icon, Type and message. A click shows the message and
 * points the shared Yes button at RoomBuffCtrl.Yes_Buff for this pick.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomBuffButton : MonoBehaviour
{
    public Text nameTx;
    public Image IconSp;
    public int Type;
    public string mess;
    public Button btn;
    public Text messTx;
    public GameObject Yes;
    // Start is called before the first frame update
    void Start()
    {
        btn.onClick.AddListener(delegate ()
        {
            messTx.text = mess;
            // Removing the earlier listeners means Yes applies only the most recently clicked
            // choice.
            Yes.GetComponent<Button>().onClick.RemoveAllListeners();
            Yes.GetComponent<Button>().onClick.AddListener(() => RoomBuffCtrl.Instance.Yes_Buff(this));
            if (Yes.activeSelf==false)
            {
                Yes.SetActive(true);
            }
        });
    }

    public void SetData(string name, Sprite sprite,int Type,string Mess)
    {
        this.Type = Type;
        this.mess = Mess;
        nameTx.text = name;
        IconSp.sprite = sprite;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
