/*
 * Plain record of a run: health, level, counters, map position, weapon type and held cards, filled
 * by Save_Game_Panel.
 */
using System.Collections.Generic;
public class Save_Game
{
    public int Heath { get; set; }
    public int Level { get; set; }
    public int Emeny_num { get; set; }
    public int Card_num { get; set; }
    public int MapID { get; set; }
    public int MapSid { get; set; }
    public int Weapon_type { get; set; }
    public List<Card_Ctrl> allCard { get; set; }
    public Save_Game()
    {

    }
}
