/*
 * Works as a tab view for the card catalogue. Each of the three buttons hides the start page and
 * shows exactly one of the common, rare and epic panels.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class Cheak_This : MonoBehaviour {
    public Button Close_Button;
    public Button Nor_mal_button;
    public Button Rare_button;
    public Button Epic_button;
    public GameObject Nor_mal_Panel;
    public GameObject Rate_Panel;
    public GameObject Epic_Panel;
    public GameObject Start_panelk;
    // Use this for initialization
    void Start () {
        Close_Button.onClick.AddListener(() =>
        {
            // The panel is hidden by scaling it to zero; it stays active.
            transform.DOScale(new Vector3(0, 0, 0), 0.3f);
        });


        Nor_mal_button.onClick.AddListener(() =>
        {
            Start_panelk.SetActive(false);
            Nor_mal_Panel.SetActive(true);
            Rate_Panel.SetActive(false);
            Epic_Panel.SetActive(false);
        });

        Rare_button.onClick.AddListener(() =>
        {
            Start_panelk.SetActive(false);
            Nor_mal_Panel.SetActive(false);
            Rate_Panel.SetActive(true);
            Epic_Panel.SetActive(false);
        });

        Epic_button.onClick.AddListener(() =>
        {
            Start_panelk.SetActive(false);
            Nor_mal_Panel.SetActive(false);
            Rate_Panel.SetActive(false);
            Epic_Panel.SetActive(true);
        });
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
