/*
 * Shared enemy helper reached through Instance: it copies table stats onto a new enemy, shows
 * floating damage numbers and runs the consequences of a kill. EnemyDie handles tutorial hooks, a
 * possible card drop, a maoliang drop, a chance heal, devil progress, the kill count and coins. It
 * then disables the enemy and asks Ctrl_Creat to check the map.
 */
using Pathfinding;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyCtrl : MonoBehaviour
{
    public static EnemyCtrl Instance;
    //伤害预制体
    public GameObject Text_Shanghai;

    public GameObject Over;

    public GameObject maoliang;

    EnemyTable enemydata;


    private void Awake()
    {
        Instance = this;
    }


    // Start is called before the first frame update
    void Start()
    {

    }
    //初始化数据的
    public void InitData(int type, Enemy enemy, AILerp ailerp)
    {
        // A missing table row leaves the enemy's existing values untouched.
        enemydata = DataTool.Instance.GetEnemyData(type);
        
        if (enemydata!=null)
        {
            //类型对应的敌人数据
            enemy.At = enemydata.Data.Attack;
            // At keeps the base attack, and Attack starts equal to it.
            enemy.Attack = enemy.At;
            enemy.Heath = enemydata.Data.Heath;
            enemy.speed = (float)enemydata.Data.Speed;
            enemy.DiePro = enemydata.DiePro;
            ailerp.speed = (float)enemydata.Data.Speed;
            enemy.maoliangpro = enemydata.CanDrpMaoLiang;
            enemy.YinBiNum = enemydata.YinBiNum;
        }
    }




    //敌人受伤公共方法
    public void EnemyInjure(int Pro, int Att, Vector3 Pos)
    {
        GameObject damageText = GameObject.Instantiate(Text_Shanghai, Pos, Quaternion.identity);
        // Needs a scene object with this exact name; the text is parented under it so it draws on
        // that canvas.
        damageText.transform.parent = GameObject.Find("数字伤害Cavn").transform;
        damageText.GetComponent<Text>().text = "-" + Att;
    }

    //Enemy方法里面调用
    public void EnemyDie(bool Is_Main_Ctiy, int type, GameObject obj, int[] yinbinum,bool maoliang,int Pro)
    {

        //角色死亡
        if (Is_Main_Ctiy && type == 0)
        {
            obj.GetComponent<Teach>().Do_Die();
        }
        //杰森天赋,卡牌获取概率增加
        if (Game_Manger.game_Manger.Luck_Sanyecao)
        {
            Pro++;
        }

        // Cards drop only while no new card is already pending and outside Model1. Random.Range(0,
        // 10) yields 0–9, so Pro 3 gives a 30% chance, or 40% with the luck talent.
        if (Card_Manger.Instance.New_Cardslist.Count == 0 && !Game_Manger.game_Manger.Is_Model1)
        {
            //是否掉落卡牌
            if (Random.Range(0, 10) < Pro)
            {
                List<Cards_Type> Random_Card_list = Scane_Mess.Instate.Can_card_list;
                int index = Random.Range(0, Random_Card_list.Count);
                Card_Ctrl card_type = Random_Card_list[index].card_type;
                // A card for which Get_Luck returns true is not dropped.
                if (!Game_Manger.game_Manger.Get_Luck(card_type))
                {
                    Card_Manger.Instance.Add_New_Card(obj, card_type);
                }
            }
        }



        //角色死亡
        if (Is_Main_Ctiy && type == 1)
        {
            Teaching_Take.Instace.DoTake5();
        }

        //青猫小偷
        if (maoliang && XiaoCat.dropMoaliang())
        {
            GameObject.Instantiate(this.maoliang, obj.transform.position, this.transform.rotation);
        }
        //魔劫
        if (Game_Manger.game_Manger.Deviing)
        {
            // The heal chance is Deving_num in ten; for example, 2 gives 20%.
            if (Random.Range(0, 10) < Game_Manger.game_Manger.Deving_num)
            {
                View_manger.Instace.Add_Heath(1);
            }
        }


        if (Game_Manger.game_Manger.Is_DiXiaShi)
        {
            Devil_Pross.Instate.Add_Devil_Pro();
        }
        //死亡一个敌人了
        Total.total.Emeny_num++;
        //掉落钱币

        int yinbi = Random.Range(yinbinum[0], yinbinum[1]);
        // yinbi comes from integer Random.Range, whose upper bound is exclusive, so yinbinum {3,
        // 6} pays 3, 4 or 5.
        YinCoinManger.instance.AddYinCoin(yinbi);

        //死亡播放粒子
        try
        {
            // Any exception from the pool release is swallowed, so the rest of the death still
            // runs.
            PoolManger.Release(Over, obj.transform.position, Quaternion.identity);
        }
        catch (System.Exception)
        {
        }
        obj.GetComponent<AILerp>().enabled = false;
        obj.SetActive(false);


        //用额外的生怪代码
        Ctrl_Creat.ctrl.Cheak_Map();
    }
}
