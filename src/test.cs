using UnityEngine;

/// <summary>
/// Setup at start: grants coins and gold and turns on WuDi for the player.
/// </summary>
public class test : MonoBehaviour
{
    public int gold_num = 1000;
    // Start is called before the first frame update
    void Start()
    {
        YinCoinManger.instance.AddYinCoin(30);
        
        Game_Manger.game_Manger.Set_Gold(gold_num);

        Wudi();
    }

    /// <summary>
    /// Not called here.
    /// </summary>
    private void Wit()
    {
        Game_Manger.game_Manger.Change_Player(Player_Type.Bow_Player);
    }

    private void Wudi()
    {
        Player.Instace.WuDi = true;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
