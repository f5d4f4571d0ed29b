/*
 * The generator's per-room record. Type is 0 for walk-placed rooms, 1 for second-room replacements
 * and 2 for battle-room replacements.
 */
using UnityEngine;

[System.Serializable]
public class RoomInfo
{
    [SerializeField]
    public int index { get; set; }
    [SerializeField]
    public Room room { get; set; }
    [SerializeField]
    public GameObject obj { get; set; }
    [SerializeField]
    public int x { get; set; }
    [SerializeField]
    public int y { get; set; }
    [SerializeField]
    public MapType maptype { get; set; }
    [SerializeField]
    public int Type { get; set; }

}
