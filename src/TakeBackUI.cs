/*
 * A toggle button that collapses or expands a row of UI buttons and keeps the state in PlayerPrefs
 * key "shouhui" (1 collapsed, 0 expanded). Collapsing slides every button and this toggle to
 * posUI's x, hides each button when its slide ends, and hides posUI at once. Expanding reactivates
 * the buttons and slides them to fixed local x positions chosen by their names. Start reapplies a
 * stored collapse, so the state survives a restart.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TakeBackUI : MonoBehaviour
{
    public GameObject[] uis;
    public GameObject posUI;
    public bool isbake;
    public Sprite dakai;
    public Sprite shouhui;
    public void TakeBackUICz()
    {
       
        
        // GetInt returns 0 for a missing key, so on a first run the row counts as expanded and the
        // first press collapses it.
        if (PlayerPrefs.GetInt("shouhui") == 1)
        {
            TakeShowUI();
        }
        else
        {

            foreach (GameObject ui in uis)
            {
                // Each callback captures its own ui from the loop, so each button hides itself
                // when its own slide finishes.
                ui.transform.DOMoveX(posUI.transform.position.x, 0.3f, false).OnComplete(() => 
                {
                    ui.SetActive(false);
                });
            }
            posUI.SetActive(false);
            gameObject.transform.DOMoveX(posUI.transform.position.x, 0.3f, false);
            // The dakai sprite is shown while collapsed and shouhui while expanded.
            gameObject.GetComponent<Image>().sprite = dakai;
            PlayerPrefs.SetInt("shouhui", 1);
        }
    }
    public void TakeShowUI()
    {
        foreach (GameObject ui in uis)
        {
            // A collapse still sliding is stopped, so its end no longer hides the button.
            ui.transform.DOKill();
            ui.SetActive(true);
            // A button whose name contains none of the three substrings is shown but not moved.
            if (ui.gameObject.name.Contains("主菜单"))
            {
                ui.transform.DOLocalMoveX(-47, 0.3f, false);
            }
            if (ui.gameObject.name.Contains("平板适配"))
            {
                ui.transform.DOLocalMoveX(-265, 0.3f, false);
            }
            if (ui.gameObject.name.Contains("手柄切换"))
            {
                ui.transform.DOLocalMoveX(-157, 0.3f, false);
            }
        }
        posUI.SetActive(true);
        // Local x -376 is the toggle's expanded resting place.
        gameObject.transform.DOLocalMoveX(-376, 0.3f, false);
        gameObject.GetComponent<Image>().sprite = shouhui;
        PlayerPrefs.SetInt("shouhui", 0);
    }
    // Start is called before the first frame update
    void Start()
    {
        // This repeats the collapse branch of TakeBackUICz; writing 1 again leaves the stored
        // value unchanged.
        if (PlayerPrefs.GetInt("shouhui") == 1)
        {
            foreach (GameObject ui in uis)
            {
                ui.transform.DOMoveX(posUI.transform.position.x, 0.3f, false).OnComplete(() =>
                {
                    ui.SetActive(false);
                });
            }
            posUI.SetActive(false);
            gameObject.transform.DOMoveX(posUI.transform.position.x, 0.3f, false);
            gameObject.GetComponent<Image>().sprite = dakai;
            PlayerPrefs.SetInt("shouhui", 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
