/*
 * Lobby panel for the dungeon mode that manages the entry ticket and opens the card setup and the
 * devil shop. The player gets one free ticket per day, tracked by saving the date of the last
 * entry. When that date is today, Updata_View_RCJ takes the count from devil coins instead.
 * Starting spends a ticket, builds the card pool, fades in a cover image and then loads scene 4.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DixiaShi_Start : MonoBehaviour
{
    public Button Close_button;

    public Button Initial, Start_Game;

    public Init_Cards init_card;

    public GameObject Dont_Die;
    public GameObject Dont_Die_Music;

    public GameObject Guodu_Image;

    public Button Teaching;

    public Image[] images;

    public Text[] Tests;


    public int RuChangJuan;
    public Text RCJ_Num;

    public GameObject Ruchang_Tanchuang;


    public Button Devil_Shop;
    public GameObject Shop;



    public static DixiaShi_Start Instace;

    // Start is called before the first frame update
    void Start()
    {
        #region 初始化
        Close_button.onClick.AddListener(delegate ()
        {
            gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.3f).OnComplete(() =>
            {
                gameObject.SetActive(true);
            });
        });

        Initial.onClick.AddListener(delegate ()
        {

            Ctrl_View_Show.Instate.Set_Type(View_Type.Init);

            init_card.Open();
        });


        // Dates are compared as text; any mismatch with today, not only a later day, gives the
        // free ticket.
        string today = DateTime.Now.ToShortDateString();
        string ticketDay = Save.Instance.load_Data_Devil_ADTime();
        if (ticketDay != today)
        {
            RuChangJuan = 1;
            RCJ_Num.text = RuChangJuan + "";
        }
        else
        {
            RuChangJuan = 0;
            RCJ_Num.text = RuChangJuan + "";
        }



        Start_Game.onClick.AddListener(delegate ()
        {

            // With no ticket, the entry popup opens instead.
            if (RuChangJuan >= 1)
            {
                Guodu_Image.SetActive(true);
                RuChangJuan -= 1;
                // isLoad is cleared and the card pool is built before the fade, so both are ready
                // when scene 4 loads.
                Scane_Mess.Instate.isLoad = false;
                // Scene 4's Timer draws cards from the pool built here, as SpecialStartPanel does for scene 3.
                Scane_Mess.Instate.Set_Can_List();
                Guodu_Image.GetComponent<Image>().DOFade(1, 0.3f).OnComplete(() =>
                {
                    // Today's free ticket already used: this one was bought with devil coins, spent from the saved count.
                    if (Save.Instance.load_Data_Devil_ADTime() == DateTime.Now.ToShortDateString()) Game_Manger.game_Manger.Add_Devil(-1);
                    // Saving today's date is what marks the free ticket as used for the rest of
                    // the day.
                    Save.Instance.Save_Data_Devil_AdDay();
                    SceneManager.LoadScene(4);
                });
            }
            else
            {


                Ruchang_Tanchuang.SetActive(true);
                Ruchang_Tanchuang.transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.3f);
            }
        });

        Teaching.onClick.AddListener(delegate ()
        {

        });


        Devil_Shop.onClick.AddListener(delegate ()
        {
            Shop.SetActive(true);

            Shop.transform.DOScale(new Vector3(0.9f, 0.9f, 0), 0.3f);
        });


        #endregion
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Shows the devil-coin count as the ticket count. Example: the saved date is today and 2 coins
    /// are saved, so 2 tickets show and each start spends one coin.
    /// </summary>
    public void Updata_View_RCJ()
    {
        RuChangJuan = int.Parse(Save.Instance.load_Data_Devil());
        RCJ_Num.text = RuChangJuan + "";
    }



    #region 已弃用

    public void Start_Animt()
    {
        foreach (Image im in images)
        {

            im.DOFade(1, 0.4f);
        }

        foreach (Text te in Tests)
        {
            te.DOFade(1, 0.4f);
        }

    }

    public void Hide_Animt()
    {
        // The 0.5 s wait outlasts the 0.3 s fades, so the panel deactivates and View_manger hides
        // the UI only after the fades finish.
        StartCoroutine(wait_DD());


        foreach (Image im in images)
        {
            im.DOFade(0, 0.3f);
        }


        foreach (Text te in Tests)
        {
            te.DOFade(0, 0.3f);
        }

    }

    IEnumerator wait_DD()
    {
        yield return new WaitForSeconds(0.5f);

        this.gameObject.SetActive(false);

        View_manger.Instace.Hidden_UI(true);

    }
    #endregion


    private void Awake()
    {
        Instace = this;
    }
}
