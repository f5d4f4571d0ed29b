/*
 * Runs a boss encounter. Start_do_Fall either plays a fade-in and fade-out intro before activating
 * the DLQS boss, or shows dialogue and activates TYXC. Once Now_fall is set, Update checks every
 * 20 seconds whether to use a shadow skill. The skill fades the boss out, spawns five yueying
 * copies, then fades the boss back in and destroys the copies. Fall_Die stops further checks, and
 * the Fallknight flags Atting and onedo are set around the skill.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class Fall_manger : MonoBehaviour
{
    public GameObject yueying;
    public GameObject Yueying_Boold;
    public GameObject DuoluoBenshen;
    public GameObject BoosMubu;
    public GameObject Text_mubu;
    public GameObject Text_2;
    public GameObject Image_S;
    public GameObject Image_S2;
    public GameObject TYXC;
    public float time;
    public List<GameObject> yueying_game;
    public bool Now_fall;
    public bool Fall_Die;
    void Start()
    {
        yueying_game = new List<GameObject>();
    }

    void Update()
    {
        if (!Now_fall)
        {
            return;
        }
        time += Time.deltaTime;
        // time resets at every 20 s check whether or not the skill fires; Random.Range(0, 10)
        // gives 0 to 9 and values 0 to 5 pass, so each check fires with 6 in 10 odds.
        if (!Fall_Die && time >= 20f)
        {
            time = 0;
            if (Random.Range(0, 10) <= 5)
            {
                Start_Do_Shaod();
            }

        }
    }
    public void Start_do_Fall(Boos_Type boos_Type)
    {
        Yueying_Boold.GetComponent<Set_Boss_Bood>().Defet();
        FindObjectOfType<Set_Boss_Bood>().Set_Image4(boos_Type);
        // For DLQS the fades are chained: titles and images fade in over about one second, then
        // out over about four, and only then is the boss shown and handed to BossRoom.
        if (boos_Type == Boos_Type.DLQS)
        {
            Now_fall = true;
            BoosMubu.SetActive(true);
            Text_2.GetComponent<Text>().DOFade(1, .8f);
            Text_mubu.GetComponent<Text>().DOFade(1, .8f);
            Image_S.GetComponent<Image>().DOFade(1, 1f);
            Image_S2.GetComponent<Image>().DOFade(1, 1f).OnComplete(() =>
            {
                Text_2.GetComponent<Text>().DOFade(0, 3.8f);
                Text_mubu.GetComponent<Text>().DOFade(0, 3.8f);
                Image_S.GetComponent<Image>().DOFade(0, 4f);
                Image_S2.GetComponent<Image>().DOFade(0, 4f).OnComplete(() =>
                {
                    Yueying_Boold.GetComponent<RectTransform>().DOScaleX(0.2f, 0.5f);
                    Yueying_Boold.GetComponent<Set_Boss_Bood>().Set_Image4(Boos_Type.DLQS);
                    BoosMubu.SetActive(false);

                    DuoluoBenshen.SetActive(true);
                    DuoluoBenshen.GetComponent<Fallknight>().Atting = false;
                    FindObjectOfType<BossRoom>().BoosNowMove(Boos_Type.DLQS);
                });
            });

        }
        else
        if (boos_Type == Boos_Type.TYXC)
        {
            Yueying_Boold.GetComponent<RectTransform>().DOScaleX(0.2f, 0.5f).OnComplete(() =>
                {
                    UI_View_Cotrl.Instace.ShowDuiHua();
                    TYXC.SetActive(true);

                });
        }
    }
    //发动技能
    public void Start_Do_Shaod()
    {
        // Atting stays true for the whole skill and is cleared only after the boss has faded back
        // in.
        DuoluoBenshen.GetComponent<Fallknight>().Atting = true;
        DuoluoBenshen.GetComponent<SpriteRenderer>().DOFade(0, 1f).OnComplete(() =>
        {
            DuoluoBenshen.SetActive(false);

            StartCoroutine(DODOOD());
        });

    }
    IEnumerator DODOOD()
    {
        // Gaps of 1.7, 1.5, 1.5, 1.5 and 3 seconds bring the boss back about 9.2 s after the first
        // copy spawns.
        yueying_game.Add(Instantiate(yueying));
        yield return new WaitForSeconds(1.7f);
        yueying_game.Add(Instantiate(yueying));
        yield return new WaitForSeconds(1.5f);
        yueying_game.Add(Instantiate(yueying));
        yield return new WaitForSeconds(1.5f);
        yueying_game.Add(Instantiate(yueying));
        yield return new WaitForSeconds(1.5f);
        yueying_game.Add(Instantiate(yueying));
        yield return new WaitForSeconds(3f);
        DuoluoBenshen.SetActive(true);
        DuoluoBenshen.GetComponent<SpriteRenderer>().DOFade(1, 1f).OnComplete(() =>
        {
            DuoluoBenshen.GetComponent<Fallknight>().Atting = false;
            DuoluoBenshen.GetComponent<Fallknight>().onedo = false;

            foreach (var item in yueying_game)
            {
                Destroy(item);
            }
            // A new list replaces the destroyed copies so the next skill starts empty.
            yueying_game = new List<GameObject>();

        });
    }
}
