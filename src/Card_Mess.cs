/*
 * Shows a card's picture and types its name, description and footer text in while the panel scales
 * up. Card_Root shrinks the panel to zero and, when that tween ends, calls the shared view
 * controller's Set_Type if it exists.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Card_Mess : MonoBehaviour
{
    public Sprite test_Sprite;
    public Image Cards_Image;
    public Text Card_Name;
    public Text Card_mess;
    public Text Bootm;



    public void Cards_Set(Sprite Cards_image, string Card_name, string Cards_mess, string fuyan)
    {
        Cards_Image.sprite = Cards_image;

        gameObject.transform.DOScale(new Vector3(0.4291f, 0.4291F, 0), 0.5f).OnComplete(() =>
        {

        });

        Card_Name.DOText(Card_name, 0.5f);


        Card_mess.DOText(Cards_mess, 0.5f);

        Bootm.DOText(fuyan, 0.3f);
    }

    public void Card_Root()
    {
        gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.5f).OnComplete(() =>
        {
            if (UI_View_Cotrl.Instace != null)
            {
                UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Normal);
            }
            // This runs straight after the Normal call inside the same callback, so the type left
            // in place is Show_Card_UI.
            if (UI_View_Cotrl.Instace != null)
            {
                UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Show_Card_UI);
            }
        });
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
