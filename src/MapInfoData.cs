/*
 * Plain data shapes for map configuration. A map holds its boss flag and id plus one MapData per
 * level. Each MapData pairs a RoomData with RoomEmenyData entries, and each of those holds
 * EnemyData counts, types and chances.
 */
using System;
using System.Collections.Generic;

public class MapInfoData
{

    public int MapID;
    public bool HaveBoss;
    public int BossId;
    public List<MapData> Info;
}
[Serializable]
public class MapData
{
    public int Level;//层数
    public RoomData Room;
    public List<RoomEmenyData> RoomEnemy;

}
/// <summary>
/// 房间时什么房间
/// 房间数量
/// 生成什么房间的几率
/// </summary>
public class RoomData
{
    public int[] RoomNum;
    public int[] SecRoomMax;
    public int[] SecRoomMaxPro;
    public int[] SecRoomIdx;
    public int[] SecRoomPro;
    public bool SecBuffRoom;
    public int[] WarRoomMax;
    public int[] WarRoomMaxPro;
    public int[] WarRoomIdx;
    public int[] WarRoomPro;


}
/// <summary>
/// 敌人房间时，什么房间对应敌人的配置
/// </summary>
public class RoomEmenyData
{
    public int[] roomdis;
    public EnemyData Enemy;

}
/// <summary>
/// 生成敌人的数量和类型
/// </summary>
public class EnemyData
{
    public int[] EnemyNum;
    public int[] EnemyType;
    public int[] EnemyPro;

}
