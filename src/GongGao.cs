/*
 * Shows server announcements one page at a time. Start fetches the list, fills the title and body
 * texts for the entry at idx and labels the page button. nextYm moves idx forward, wraps to the
 * first entry after the last one, and fetches the list again. The other methods scale the panel in
 * or out, or close it.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GongGao : MonoBehaviour
{
    public string url = "http://203.0.113.10:80/getgonggao";

    public List<gg> gglist;

    public Text titletext;
    public Text contenttext;

    public Text buttontext;

    public int idx;

    // Start is called before the first frame update
    void Start()
    {
        gglist = new List<gg>();

        getgg();

        ss(idx);
    }



    // Update is called once per frame
    void Update()
    {

    }

    public void ss(int ym)
    {
        // ym is zero-based, so one is added; with ym 1 and four entries the label ends in (2/4).
        buttontext.text = "下一页（" + (ym + 1) + "/" + gglist.Count + ")";
    }

    public void StartAnimt()
    {
        transform.DOScale(new Vector3(6.97f, 9.18f, 0), 0.6f);
    }
    public void HideAnimt()
    {
        transform.DOScale(new Vector3(0.0f, 0.0f, 0.0f), 0.6f);
    }
    public void nextYm()
    {
        if (idx < gglist.Count - 1)
        {
            idx++;
            ss(idx);
            getgg();
        }
        else
        {
            idx = 0;
            ss(idx);
            getgg();
        }
    }
    public void GG_Close()
    {
        View_manger.Instace.Hidden_UI(true);
        gameObject.SetActive(false);
    }

    public void getgg()
    {
        string str = HTTP.GetHttpResponse(url);

        gglist = LitJson.JsonMapper.ToObject<List<gg>>(str);

        // When idx is past the end of the fetched list, the texts keep their previous contents.
        if (gglist.Count > idx)
        {

            gg gg = gglist[idx];

            titletext.text = gg.title;

            contenttext.text = gg.content;
        }


    }



}
