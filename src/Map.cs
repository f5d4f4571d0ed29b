/*
 * Holds one room's map type, its scene object and its integer grid position.
 */
using UnityEngine;

public class Map 
{
    public MapType maptype { get; set; }
    public GameObject Obj { get; set; }
    public int Pos_x { get; set; }
    public int Pos_y { get; set; }
}
