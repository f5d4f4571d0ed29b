/*
 * Wires the card settings panel's buttons. Close hides the panel, Initial switches the view to
 * Init and opens init_card, and PaiZu_Btn shows the deck panel and scales it up.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CardSet_Panel : MonoBehaviour
{
    public Button Close_button;
    public Button Initial;
    public Init_Cards init_card;
    public Button PaiZu_Btn;
    public GameObject PaiZu_Obj;
    // Start is called before the first frame update
    void Start()
    {
        Close_button.onClick.AddListener(() => {
            gameObject.SetActive(false);
        });
        Initial.onClick.AddListener(() => {
            Ctrl_View_Show.Instate.Set_Type(View_Type.Init);
            init_card.Open();
        });
        PaiZu_Btn.onClick.AddListener(() => {
            PaiZu_Obj.gameObject.SetActive(true);
            // Grows the deck panel to full size over 0.3 seconds; nothing here shrinks it first.
            PaiZu_Obj.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
