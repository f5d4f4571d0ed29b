/*
 * Runs the character-select panel, which has two choices, knight and archer. Clicking a portrait
 * enlarges it, shrinks the other one, and calls Change_Player_Type_UI. That method records the
 * choice in type and fills the stat texts. Change_Btn then checks through Game_Manger whether the
 * chosen type is available: if so it switches the player and closes the panel, otherwise it opens
 * the purchase panel. The static Instance is set in Awake.
 */
using Chronos;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Change_Player_UI : MonoBehaviour
{
    /// <summary>
    /// These are the selected-portrait scale (1.47×1.20) and the unselected scale (1.13×0.92). Each
    /// portrait click applies one of them to each icon.
    /// </summary>
    float change_x = 1.47f;
    float change_y = 1.20f;
    float normal_x = 1.13f;
    float normal_y = 0.92f;
    public Button NorMal_Btn;
    public Button Bow_Btn;
    public GameObject Player_Ico_1;
    public GameObject Player_Ico_2;
    public GameObject[] Player_Images;
    public GameObject[] Player_Weaspers;
    public Text Player_Name;
    public Text Player_Shanghai;
    public Image Player_Weaspon;
    public Text Player_Speed;
    public Sprite[] weaspons;
    public Button Change_Btn;
    public Button Close_Btn;
    public Player_Type type;

    public Text TeSe_JieShao;
    public static Change_Player_UI Instance;
    public GameObject Buy_UI;
    private void Awake()
    {
        // Every Awake overwrites Instance, so it refers to whichever copy woke last.
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        NorMal_Btn.onClick.AddListener(() =>
        {
            Player_Ico_1.gameObject.GetComponent<RectTransform>().DOScale(new Vector3(change_x, change_y), 0.2f);
            Player_Ico_2.gameObject.GetComponent<RectTransform>().DOScale(new Vector3(normal_x, normal_y), 0.2f);
            Change_Player_Type_UI(Player_Type.NorMal_Player);
        });
        Bow_Btn.onClick.AddListener(() =>
        {
            Player_Ico_1.gameObject.GetComponent<RectTransform>().DOScale(new Vector3(normal_x, normal_y), 0.2f);
            Player_Ico_2.gameObject.GetComponent<RectTransform>().DOScale(new Vector3(change_x, change_y), 0.2f);
            Change_Player_Type_UI(Player_Type.Bow_Player);
        });
        Change_Btn.onClick.AddListener(() =>
        {
            // Get_Type_int turns the stored type into the integer that Get_Player_Type expects,
            // for example Bow_Player to 1.
            if (Game_Manger.game_Manger.Get_Player_Type(Get_Type_int(type)) == true)
            {
                Game_Manger.game_Manger.Change_Player(type);
                // The start panel's player image is refreshed before this panel closes, so it
                // shows the new character.
                View_manger.Instace.Start_Panel.GetComponent<Start_Panel>().Update_PLayer_Image();
                gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.25f).OnComplete(() =>
                {
                    gameObject.SetActive(false);
                });

            }
            else
            {
                Buy_UI.gameObject.SetActive(true);
                // The purchase panel is scaled up and its text refreshed each time it opens.
                Buy_UI.gameObject.transform.DOScale(new Vector3(5.6f, 2.7f, 0), 0.3f);
                Buy_UI.gameObject.GetComponent<Buy_Player>().Update_Text();
            }

        });
        Close_Btn.onClick.AddListener(() =>
        {
            gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.25f).OnComplete(() =>
            {
                gameObject.SetActive(false);
            });
        });

    }

    /// <summary>
    /// Index 0 of Player_Images, Player_Weaspers and weaspons is the knight and index 1 is the
    /// archer. The feature text is shown only for the archer.
    /// </summary>
    public void Change_Player_Type_UI(Player_Type player_Type)
    {
        type = player_Type;
        switch (player_Type)
        {
            case Player_Type.NorMal_Player:
                Player_Name.text = "骑士";
                Player_Shanghai.text = "伤害:  1";
                Player_Weaspon.sprite = weaspons[0];
                Player_Speed.text = "速度:  5";
                Player_Images[0].SetActive(true);
                Player_Images[1].SetActive(false);
                Player_Weaspers[0].SetActive(true);
                Player_Weaspers[1].SetActive(false);
                TeSe_JieShao.gameObject.SetActive(false);
                break;
            case Player_Type.Bow_Player:
                Player_Name.text = "弓箭手";
                Player_Shanghai.text = "伤害:  1";
                Player_Weaspon.sprite = weaspons[1];
                Player_Speed.text = "速度:  6";
                Player_Images[0].SetActive(false);
                Player_Images[1].SetActive(true);
                Player_Weaspers[0].SetActive(false);
                Player_Weaspers[1].SetActive(true);
                TeSe_JieShao.gameObject.SetActive(true);
                TeSe_JieShao.text = "专属增效卡            弓箭自动瞄准";
                break;
           
        }
    }
    /// <summary>
    /// Any type other than these two falls back to 0, the same as the knight.
    /// </summary>
    public int Get_Type_int(Player_Type player_Type)
    {
        switch (player_Type)
        {
            case Player_Type.NorMal_Player:
                return 0;
            case Player_Type.Bow_Player:
                return 1;
            default:
                return 0;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
