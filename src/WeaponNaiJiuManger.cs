/*
 * Tracks the current weapon's durability, which starts at 60 points. Each ReduceNaiJiu call shows
 * the panel and takes one point, rescaling the bar. Once durability is 0, the next call swaps the
 * weapon according to the player type and hides the panel. ReSetNaiJiu restores 60 points and
 * shows the full bar.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WeaponNaiJiuManger : MonoBehaviour
{
    public int NaijiuDu = 60;
    public static bool NaijiuStart;
    public Image NaiJiuShow;
    public static WeaponNaiJiuManger instante;
    public void ReduceNaiJiu()
    {
        View_manger.Instace.ShowWeaponNaijiuPanel();
        // The check runs before the decrement: starting from 60, sixty calls reach 0 and the
        // sixty-first swaps the weapon. Durability then stays at 0, so every later call repeats
        // the swap until ReSetNaiJiu.
        if (NaijiuDu <= 0)
        {
            if (Player.Instace.player_Type == Player_Type.WuQi_Player)
            {
                Total.total.Weapon_type = 0;
                Player.Instace.Set_Weapon(2);
                Game_Manger.game_Manger.Set_Att(1);
            }
            else if (Player.Instace.player_Type == Player_Type.Bow_Player)
            {
                Total.total.Weapon_type = 5;
                View_manger.Instace.Set_Bow(true, Weaspon_Far_Type.Gong);
            }
            View_manger.Instace.HideWeaponNaijiuPanel();
        }
        else
        {
            NaijiuDu -= 1;
            UpdateShow(NaijiuDu);
        }

    }
    public void UpdateShow(int njd)
    {
        // 0.0167 is about 1/60, so 60 points scale the bar to about 1.0 and 30 points to about
        // 0.5.
        NaiJiuShow.gameObject.transform.DOScaleX(0.0167f * njd, 0.3f);
    }
    public void AddNaiJiu()
    {

    }
    public void ReSetNaiJiu()
    {
        View_manger.Instace.ShowWeaponNaijiuPanel();
        // UpdateShow takes its value as an argument, so it does not matter that the field is reset
        // afterwards.
        UpdateShow(60);
        NaijiuDu = 60;
    }
    void Start()
    {
        instante = this;
    }

    void Update()
    {
        
    }
}
