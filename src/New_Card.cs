/*
 * Animates a UI card with DOTween on Start: it stretches, rises 100 units and fades to 0.9 alpha,
 * then swings to a fixed local spot while rotating and growing, ending opaque.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 小怪获得卡片时新卡牌展示
/// </summary>
public class New_Card : MonoBehaviour
{
    public GameObject game ;
    public Transform transform_pos ; 
    void Start()
    {
        New_Do();
    }

    public void New_Do()
    {
        transform.GetComponent<RectTransform>().DOScale(new Vector3(1f, 1.4f, 0), 0.5f);
        transform.GetComponent<RectTransform>().DOLocalMoveY(transform.GetComponent<RectTransform>().localPosition.y + 100, 0.5f);
        // The final stage waits for this 0.3-second fade; the scale and rise above keep running
        // alongside it.
        gameObject.GetComponent<Image>().DOFade(0.9f, 0.3f).OnComplete(() =>
        {
            // A tween to the current position acts as a 0.3-second pause.
            transform.GetComponent<RectTransform>().DOMove(transform.GetComponent<RectTransform>().transform.position, 0.3f).OnComplete(() =>
            {
                transform.GetComponent<RectTransform>().DOScale(new Vector3(1f, 1.4f, 0), 0.5f);
                transform.GetComponent<RectTransform>().DOLocalMove(new Vector3(965, -80f, 0f), 0.8f);
                transform.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, 0, 58F), 0.8f);
                transform.GetComponent<RectTransform>().DOScale(new Vector3(2.3f, 3.1f, 58f), 0.8f);
                gameObject.GetComponent<Image>().DOFade(1f, 0.2f);
            });
        });
    }
}
