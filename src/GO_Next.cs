/*
 * Acts as a level-exit trigger. While CanNext is set, the player entering sets View_manger to the
 * current map IDs and shows the NextLevel auto UI and Liangqi. Leaving hides both again. Defeut
 * calls Time_Cold(false).
 */
using DG.Tweening;
using System;
using UnityEngine;
public class GO_Next : MonoBehaviour
{
    public Transform[] trs;
    public GameObject Liangqi;
    public bool tizi = true;
    public bool CanNext = true;
    public static GO_Next Go_next;
    public bool isTiziAnim;
    public GameObject TYXC;
    public bool istyxc;
    public bool Now_Next;
    // Start is called before the first frame update
    void Start()
    {

    }
    private void Awake()
    {
        // Each Awake overwrites the static, so the last instance to wake is the one Go_next refers
        // to.
        Go_next = this;
    }
    // Update is called once per frame
    void Update()
    {
    }

    public void DoTizi()
    {
    }
    public void DoTizi_Boos(bool istiyxs = false)
    {
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            if (CanNext)
            {
                // The level is set before the NextLevel UI is shown, so the UI receives the
                // current MapID and MapSid.
                View_manger.Instace.SetLevel(Game_Manger.game_Manger.MapID, Game_Manger.game_Manger.MapSid);
                View_manger.Instace.SetAutoUI(true, AutoUiType.NextLevel);

                Liangqi.SetActive(true);
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            if (CanNext)
            {
                // On exit, the auto UI is switched off with the Noon type.
                View_manger.Instace.SetAutoUI(false, AutoUiType.Noon);
                Liangqi.SetActive(false);
            }
        }
    }
    public void Defeut()
    {
        Time_manger.time_Manger.Time_Cold(false);
    }
}
