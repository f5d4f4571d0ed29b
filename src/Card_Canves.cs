/*
 * Fades the Image on each direct child of benti and of every object in games together, either out
 * to 0 or in to 1 over the given time. The off button calls Hidel_ALL(true, 0.5f). Children
 * without an Image are skipped, and deeper descendants are not faded.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Card_Canves : MonoBehaviour
{
    public Button off_button;
    public GameObject benti;
    public GameObject[] games;
    /// <summary>
    /// Holds the latest requested state; a show call made during a hide's fade sets it false, so
    /// that hide's completion callbacks leave this object active.
    /// </summary>
    bool hiding;
    
    void Start()
    {
        off_button.onClick.AddListener(()=> {
            Hidel_ALL(true,0.5f);
        });
    }
    void Update()
    {
        
    }
    public void Hidel_ALL(bool hid,float time)
    {
        hiding = hid;
        // benti is activated before fading in, so its children can be seen as their alpha rises.
        if(!hid)
            benti.SetActive(true);
        foreach (var item in benti.transform)
        {
            Transform k_item = (Transform)item;
            if (hid)
            {
                if (k_item.gameObject.GetComponent<Image>() != null)
                {
                    k_item.gameObject.GetComponent<Image>().DOFade(0, time).OnComplete(() => {
                        // Every fading child of benti deactivates this object when its tween
                        // completes, unless it was shown again meanwhile; with none that have an
                        // Image, hiding does not deactivate it.
                        if (hiding) gameObject.SetActive(false);
                    });

                }
            }
            else
            {
                if (k_item.gameObject.GetComponent<Image>() != null)
                {
                    k_item.gameObject.GetComponent<Image>().DOFade(1, time);

                }
            }
        }
        // These children only fade; completing their tweens never deactivates anything.
        foreach(var item in games)
        {
            foreach (var item2 in item.transform)
            {
                Transform k_item = (Transform)item2;
                if (hid)
                {
                    if (k_item.gameObject.GetComponent<Image>() != null)
                    {
                        k_item.gameObject.GetComponent<Image>().DOFade(0, time);

                    }
                }
                else
                {
                    if (k_item.gameObject.GetComponent<Image>() != null)
                    {
                        k_item.gameObject.GetComponent<Image>().DOFade(1, time);
          
                    }
                }
            }
        }
    }
}
