/*
 * A pit trap. When the player enters it, the player spins and shrinks, then has rotation and size
 * restored and is placed at a fixed point above and dropped to y 0.51. At the same moment
 * Game_Manger's Now_Level is lowered by one to three, the new level is shown, Time_Cold(false) is
 * called and the scene change starts. When the drop finishes, isAnim is cleared and the trap
 * deactivates itself. ShowNowLevelText separately writes the current level into NowLevel_text.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class XuKongXianjing : MonoBehaviour
{
    public GameObject NowLevel_text;
    public bool isAnim;
    // Start is called before the first frame update
    void Start()
    {
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag.Equals("Player"))
        {
            GameObject playerobj = collision.gameObject;
            // isAnim stays true from entry until the drop tween completes.
            isAnim = true;
            playerobj.transform.DOLocalRotate(new Vector3(0, 0, 180f), 0.4f,RotateMode.Fast);
            // The shrink to 0.2 over 0.5 s runs in parallel with the 0.4 s turn to 180 degrees,
            // and the rest of the sequence waits for the shrink.
            playerobj.transform.DOScale(new Vector3(0.2f, 0.2f, 0), 0.5f).OnComplete(() =>
            {
                // A zero-duration tween snaps the rotation at once, while the scale is restored
                // over 0.05 s.
                playerobj.transform.DOLocalRotate(new Vector3(0, 0, 360f), 0, RotateMode.Fast);
                playerobj.transform.DOScale(new Vector3(1f, 1f, 1), 0.05f);
                playerobj.transform.position = new Vector3(-0.2f, 5.91f, 0);
                playerobj.transform.DOMoveY(0.51f, 0.5f, false).OnComplete(() =>
                {
                    isAnim = false;
                    gameObject.SetActive(false);
                });
                // The maximum is exclusive, so the fall is 1 to 3 levels; e.g. from level 5 the
                // player lands on 2, 3 or 4.
                int jiangxia = Random.Range(1, 4);
                // The level change and the scene change happen right after the teleport, while the
                // drop tween is still running.
                Game_Manger.game_Manger.Now_Level -= jiangxia;
                Ctrl_Creat.ctrl.ShowNowLevelText("掉落至：" + Game_Manger.game_Manger.Now_Level);
                Time_manger.time_Manger.Time_Cold(false);
                Game_Manger.game_Manger.Game_Change_Scance();
            });
        }
    }
    public void ShowNowLevelText()
    {
        // The 0.01 s fade and scale tweens make the text visible and sized almost at once.
        NowLevel_text.GetComponent<Text>().DOFade(1, 0.01f);
        NowLevel_text.GetComponent<Text>().text = Game_Manger.game_Manger.Now_Level + "";
        NowLevel_text.GetComponent<RectTransform>().DOScale(new Vector3(0.6636f, 0.5962f, 0), 0.01f);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
