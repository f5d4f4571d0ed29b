/*
 * Main start menu. Start wires the buttons: card settings and player change open other panels, and
 * the deck button shows PaiZu_Obj and scales it to full size. Start Game zeroes the coin count,
 * resets Scane_Mess, rebuilds the unlocked-card pool and fades a transition image in before
 * loading scene 1. Start_Animt fades the menu in over 0.4 s and refreshes the player portrait.
 * Hide_Animt fades the menu out and deactivates it afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Start_Panel : MonoBehaviour
{

    public Button Close_button;
    public Button Initial;
    public Button Start_Game;
    public Init_Cards init_card;
    public GameObject Dont_Die;
    public GameObject Dont_Die_Music;
    public GameObject Guodu_Image;
    public Button Teaching;
    public Button Change_Player_Btn;
    public Image[] images;
    public Text[] Tests;
    public Button PaiZu_Btn;
    public GameObject PaiZu_Obj;
    public GameObject CardSetPanel;
    public Image Player_Image;
    public Sprite[] sprites;
    // Start is called before the first frame update
    void Start()
    {
        Close_button.onClick.AddListener(delegate
        {
            Hide_Animt();
        });

        Initial.onClick.AddListener(delegate
        {
            CardSetPanel.SetActive(true);
        });
        Change_Player_Btn.onClick.AddListener(delegate
        {
            View_manger.Instace.Open_Change_Player_UI();
        });
        Start_Game.onClick.AddListener(delegate
        {
            YinCoinManger.instance.SetYinCoin(0);
            // The transition image is activated first so its fade is visible. The reset and pool
            // rebuild run before the load because Scane_Mess survives the scene change.
            Guodu_Image.SetActive(true);
            // isLoad false marks a new run rather than a loaded save; RestSet starts it on 1 - 1.
            Scane_Mess.Instate.isLoad = false;
            Scane_Mess.Instate.RestSet();
            Scane_Mess.Instate.Set_Can_List();
            // Loading inside OnComplete lets the 0.3 s fade finish before the scene changes.
            Guodu_Image.GetComponent<Image>().DOFade(1, 0.3f).OnComplete(delegate
            {
                SceneManager.LoadScene(1);
            });

        });
        Teaching.onClick.AddListener(delegate
        {
        });
        PaiZu_Btn.onClick.AddListener(delegate
        {
           PaiZu_Obj.gameObject.SetActive(true);
            PaiZu_Obj.transform.DOScale(new Vector3(1, 1, 1),0.3f);
        });


    }
    // Update is called once per frame
    void Update()
    {

    }


    public void Start_Animt() {

        foreach (Image image in images)
        {
            image.DOFade(1, 0.4f);
        }

        foreach (Text text in Tests)
        {
            text.DOFade(1, 0.4f);
        }
        Update_PLayer_Image();
    }

    /// <summary>
    /// Only the normal and bow types have sprites, so any other type keeps the current image.
    /// </summary>
    public void Update_PLayer_Image() {
        switch (Scane_Mess.Instate.player_Type) {
            case Player_Type.NorMal_Player:
                Player_Image.sprite = sprites[0];
                break;
            case Player_Type.Bow_Player:
                Player_Image.sprite = sprites[1];
                break;
        }
    
    }

    public void Hide_Animt()
    {
        // The 0.5 s wait outlasts the 0.3 s fades, so the panel disappears after they finish. If
        // the panel is deactivated another way during the wait, the coroutine stops and Hidden_UI
        // is not called.
        StartCoroutine(wait_DD());
        foreach (Image image in images)
        {
            image.DOFade(0, 0.3f);
        }

        foreach (Text text in Tests)
        {
            text.DOFade(0, 0.3f);
        }
    }

    IEnumerator wait_DD() 
    {
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
        View_manger.Instace.Hidden_UI(true);
    }
}
