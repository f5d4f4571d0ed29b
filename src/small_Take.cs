/*
 * Speech bubble. Take_Smting scales the bubble open, then a coroutine types each message, holds it
 * and clears it before closing. Update keeps the text's x scale sign tied to the object's world
 * mirroring.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class small_Take : MonoBehaviour
{
    public GameObject Take;
    public Text text;
    
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Exact float comparison: only a world x scale of exactly -1 makes the text's x scale
        // negative.
        if (transform.lossyScale.x == -1)
        {
            if (text != null)
            {
                text.transform.DOScaleX(Mathf.Abs(text.transform.localScale.x) * -1, 0);
            }
        }
        else
        {
            if (text != null)
            {
                text.transform.DOScaleX(Mathf.Abs(text.transform.localScale.x), 0);
            }   
        }
    }

    public void Take_Smting(string[] take_mess)
    {
          // Messages start only after the 0.2 s open tween completes.
          this.Take.gameObject.GetComponent<RectTransform>().DOScaleX(0.0189f, 0.2f).OnComplete(() =>
          {
              StartCoroutine(Wait_Take(take_mess));
          });
    }

    IEnumerator Wait_Take(string[] take)
    {
        // Each message takes 2 s: typed over 0.5 s, then cleared. Three messages take about 6 s
        // before the close tween.
        foreach (string t in take)
        {
            text.DOText(t, 0.5f);
            yield return new WaitForSeconds(2f);
            text.DOText("", 0);
        }

        this.Take.gameObject.GetComponent<RectTransform>().DOScaleX(0, 0.2f);
    }
}
