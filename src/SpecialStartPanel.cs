/*
 * Start panel for the timed mode. Close fades every listed image and text out over 0.3 s and then
 * deactivates the panel. Start builds the unlocked card pool and loads scene 3. The ranking button
 * switches the view and opens a ranking. Show_this fades the panel back in and then shows the
 * saved best time.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SpecialStartPanel : MonoBehaviour
{

    public Button close_button;
    public Button startGameBut;
    public Text startText;
    public Image[] images;
    public Text[] texts;
    public Text Max_time;
    public Button Phb_Button;
    public RankingManger rankingManger;
    public int hour;
    public int minute;
    public int second;
    public int millisecond;
    // Start is called before the first frame update
    void Start()
    {
        close_button.onClick.AddListener(delegate
        {


            hideAnim();

        });
        startGameBut.onClick.AddListener(delegate
        {
            // Scene 3 is the timed mode; its Timer draws cards from the pool built here, as Start_Panel does for a run.
            Scane_Mess.Instate.Set_Can_List();
            SceneManager.LoadScene(3);
        });

        Phb_Button.onClick.AddListener(delegate
        {
            Ctrl_View_Show.Instate.Set_Type(View_Type.RankSpecial);
            rankingManger.Open_Ranking(PHB_TYpe.DiJiao);
        });
    }


    public void hideAnim()
    {
        foreach (Image image in images)
        {
            image.DOFade(0, 0.3f);
        }

        foreach (Text text in texts)
        {
            text.DOFade(0, 0.3f);
        }
        // Deactivation at 0.2 s comes before the 0.3 s fades end, and Hidden_UI then restores the
        // other UI. Invoke finds the method by its name string, so renaming hideben breaks
        // closing.
        Invoke("hideben", 0.2f);
    }

    public void hideben()
    {
        gameObject.SetActive(false);
        View_manger.Instace.Hidden_UI(true);
    }

    public void Show_this() 
    {
        foreach (Image image in images)
        {
            image.DOFade(1, 0.3f);
        }

        foreach (Text text in texts)
        {
            text.DOFade(1, 0.3f);
        }
        // The best time is read only after the 0.3 s fade-in.
        Invoke("Wait_Show", 0.3f);
    }

    public void Wait_Show() 
    {
        float OnceMaxTime = Save.Instance.load_Model_Max_time();
        // The float is truncated before integer division. For example, 3725.5 s gives hour 1,
        // minute 2, second 5 and millisecond 500, and the text shows 01:02:05, since millisecond
        // is stored but not displayed.
        hour = (int)OnceMaxTime / 3600;
        minute = ((int)OnceMaxTime - hour * 3600) / 60;
        second = (int)OnceMaxTime - hour * 3600 - minute * 60;
        millisecond = (int)((OnceMaxTime - (int)OnceMaxTime) * 1000);
        Max_time.text = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
    }
    // Update is called once per frame
    void Update()
    {

    }

}
