/*
 * Switches the game's on-screen panels between named view states through one static instance that
 * Awake stores in Instace. Callers pass a Game_View_Type to Set_Type, which turns seven panel
 * GameObjects on or off for that view. While Game_Manger reports Die_End, the end-screen layout is
 * forced instead. ShowDuiHua opens the dialogue panel directly, apart from that switch.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Each value picks a case in Set_Type. ZhanKai has no case there, so passing it changes no panel.
/// </summary>
public enum Game_View_Type
{
    Normal,
    ZhanKai,
    DuiHua,
    New_Card_UI,
    Show_Card_UI,
    Card_Mess,
    Boss_Blood,
    End_UI,
    LaJi,
    New_Key,
    Beyond,
    Hide_Show_Card,
    Only_Card_Ui,
}



public class UI_View_Cotrl : MonoBehaviour
{

    /// <summary>
    /// The die-end branch of Set_Type calls SetActive on all seven of these references, so each
    /// must be assigned before that runs.
    /// </summary>
    public GameObject New_Card_UI;
    public GameObject Show_Card_UI;
    public GameObject Boss_Blood;
    public GameObject End_UI;
    public GameObject Laji;
    public GameObject New_key;
    public GameObject DuiHua;

    // Start is called before the first frame update
    void Start()
    {


    }

    /// <summary>
    /// Holds whichever instance ran Awake last, and stays null until one has.
    /// </summary>
    public static UI_View_Cotrl Instace { get; set; }

    private void Awake()
    {
        // Awake runs before any Start in a loaded scene, so other scripts can read Instace from
        // their own Start.
        Instace = this;

    }


    /// <summary>
    /// Most cases set all seven panels explicitly, so the result does not depend on what was
    /// showing before. Card_Mess and Only_Card_Ui each touch one panel and leave the rest as they
    /// were.
    /// </summary>
    public void Set_Type(Game_View_Type game_Type)
    {

        // Overrides the requested type. For example, Set_Type(New_Card_UI) after death still shows
        // only Show_Card_UI and End_UI, the same as the End_UI case. The return skips the switch.
        if (Game_Manger.game_Manger.Die_End)
        {
            New_Card_UI.SetActive(false);
            Show_Card_UI.SetActive(true);
            Boss_Blood.SetActive(false);
            End_UI.SetActive(true);
            Laji.SetActive(false);
            New_key.SetActive(false);
            DuiHua.SetActive(false);
            return;

        }

        switch (game_Type)
        {


            case Game_View_Type.Card_Mess:
                DuiHua.SetActive(false);
                break;

            case Game_View_Type.New_Card_UI:
                New_Card_UI.SetActive(true);
                Boss_Blood.SetActive(false);
                End_UI.SetActive(false);
                Laji.SetActive(false);
                New_key.SetActive(false);
                Show_Card_UI.SetActive(false);
                DuiHua.SetActive(false);
                break;

            case Game_View_Type.Show_Card_UI:
                New_Card_UI.SetActive(false);
                Show_Card_UI.SetActive(true);
                Boss_Blood.SetActive(false);
                End_UI.SetActive(false);
                Laji.SetActive(false);
                New_key.SetActive(false);
                DuiHua.SetActive(false);

                break;

            // Keeps the card display visible alongside the boss health panel, unlike the DuiHua
            // case below.
            case Game_View_Type.Boss_Blood:
                New_Card_UI.SetActive(false);
                Show_Card_UI.SetActive(true);
                Boss_Blood.SetActive(true);
                End_UI.SetActive(false);
                Laji.SetActive(false);
                New_key.SetActive(false);
                DuiHua.SetActive(false);

                break;


            case Game_View_Type.End_UI:
                New_Card_UI.SetActive(false);
                Show_Card_UI.SetActive(true);
                Boss_Blood.SetActive(false);
                End_UI.SetActive(true);
                Laji.SetActive(false);
                New_key.SetActive(false);
                DuiHua.SetActive(false);

                break;

            case Game_View_Type.LaJi:
                New_Card_UI.SetActive(false);
                Boss_Blood.SetActive(false);
                End_UI.SetActive(false);
                Laji.SetActive(true);
                New_key.SetActive(false);
                Show_Card_UI.SetActive(false);
                DuiHua.SetActive(false);

                break;
            case Game_View_Type.New_Key:
                New_Card_UI.SetActive(false);
                Boss_Blood.SetActive(false);
                End_UI.SetActive(false);
                Laji.SetActive(false);
                New_key.SetActive(true);
                Show_Card_UI.SetActive(false);
                DuiHua.SetActive(false);
                break;
            // Shows the boss health panel together with the dialogue, but hides the card display.
            case Game_View_Type.DuiHua:
                New_Card_UI.SetActive(false);
                Show_Card_UI.SetActive(false);
                Boss_Blood.SetActive(true);
                End_UI.SetActive(false);
                Laji.SetActive(false);
                New_key.SetActive(false);
                DuiHua.SetActive(true);

                break;
            case Game_View_Type.Normal:
                New_Card_UI.SetActive(false);
                Boss_Blood.SetActive(false);
                End_UI.SetActive(false);
                Laji.SetActive(false);
                New_key.SetActive(false);
                Show_Card_UI.SetActive(true);
                DuiHua.SetActive(false);

                break;

            // Beyond and Hide_Show_Card give the same result: every panel hidden.
            case Game_View_Type.Beyond:
                New_Card_UI.SetActive(false);
                Show_Card_UI.SetActive(false);
                Boss_Blood.SetActive(false);
                End_UI.SetActive(false);
                Laji.SetActive(false);
                New_key.SetActive(false);
                DuiHua.SetActive(false);
                break;
            case Game_View_Type.Hide_Show_Card:
                New_Card_UI.SetActive(false);
                Show_Card_UI.SetActive(false);
                Boss_Blood.SetActive(false);
                End_UI.SetActive(false);
                Laji.SetActive(false);
                New_key.SetActive(false);
                DuiHua.SetActive(false);
                break;
            // Only adds the card display, so any panel already shown stays on.
            case Game_View_Type.Only_Card_Ui:
                Show_Card_UI.SetActive(true);
                break;
        }


    }

    /// <summary>
    /// Goes around Set_Type, so the die-end override does not apply and other panels stay as they
    /// are. It activates the panel before calling Show, and throws if DuiHua has no TYXC_Dotake
    /// component.
    /// </summary>
    public void ShowDuiHua()
    {
        DuiHua.SetActive(true);
        DuiHua.GetComponent<TYXC_Dotake>().Show();
    }


    // Update is called once per frame
    void Update()
    {

    }
}
