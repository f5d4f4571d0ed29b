/*
 * Fades this object's Image in over 0.7 s and both texts over 0.5 s, then sets the sprite and
 * writes the same message into both texts.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Card_SSet : MonoBehaviour
{
    public Text text;
    public Text text2;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Set_Card_mess(Sprite image, string mess)
    {
        GetComponent<Image>().DOFade(1, 0.7f);
        text.DOFade(1, 0.5f);
        text2.DOFade(1, 0.5f);
        GetComponent<Image>().sprite = image;
        text2.text = mess;
        text.text = mess;
    }
}
