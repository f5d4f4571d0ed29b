/*
 * Handles a two-button save prompt. Yes copies the player's health, Game_Manger's level and map
 * position, Total's kill, card and weapon counts, and the card in each Card_Manger slot into a
 * Save_Game. It then hides the panel, passes the record to Save, calls Time_End and loads scene 0.
 * No calls Time_End with its second flag set and only hides the panel.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class Save_Game_Panel : MonoBehaviour
{
    public Button yes;
    public Button no;

    // Start is called before the first frame update
    void Start()
    {
        yes.onClick.AddListener(delegate
        {
            Save_Game save_Game = new Save_Game();
            save_Game.Heath = GameObject.FindObjectOfType<Player>().Heath;
            save_Game.Level = Game_Manger.game_Manger.Now_Level;
            save_Game.MapID = Game_Manger.game_Manger.MapID;
            save_Game.MapSid = Game_Manger.game_Manger.MapSid;
            save_Game.Emeny_num = Total.total.Emeny_num;
            save_Game.Card_num = Total.total.Card_num;
            save_Game.Weapon_type = Total.total.Weapon_type;
            save_Game.MapID = Game_Manger.game_Manger.MapID;
            save_Game.MapSid = Game_Manger.game_Manger.MapSid;
            List<Card_Ctrl> cards = new List<Card_Ctrl>();
            // Slots are copied in slot order, and each one must carry a Card component or the
            // card_Catrl access throws.
            for (int i = 0; i < Card_Manger.Instance.Cards.Length; i++)
            {
                cards.Add(Card_Manger.Instance.Cards[i].GetComponent<Card>().card_Catrl);
            }
            save_Game.allCard = cards;
            gameObject.SetActive(false);
            Save.Instance.Save_Now_Level(save_Game);
            Time_manger.time_Manger.Time_End(false, false);
            SceneManager.LoadScene(0);
        });

        no.onClick.AddListener(delegate
        {
            Time_manger.time_Manger.Time_End(false, true);
            gameObject.SetActive(false);
        });
    }

    // Update is called once per frame
    void Update()
    {

    }

}
