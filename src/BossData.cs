/*
 * Plain holder of one boss's fields; it has no behavior.
 */
using UnityEngine;

public class BossData 
{
    public int id;

    public string Name;
    public int RoomType;

    public int Heat;

    public int Color;
    public int Icon;
}
