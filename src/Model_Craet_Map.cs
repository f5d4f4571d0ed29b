/*
 * Timed enemy spawner and map-reset helper reached through ctrl. Start collects the spawn points
 * from Posfu's children into Pos and can_pos, and from Pos_DuYe's children into Pos_Du_s. While
 * Can_time is true, Update spawns a random prefab from Emenys at a random can_pos after each
 * end_Time interval. It records each spawn in game_list so Clear_ALL_Emeny can destroy it. Cload
 * and WaitEnd switch the time-cold effect on and off.
 */
using System.Collections.Generic;
using UnityEngine;

public class Model_Craet_Map : MonoBehaviour
{


    bool Can_DoIt;

    public List<GameObject> game_list = new List<GameObject>();
    public static Model_Craet_Map ctrl;
    public float end_Time = 3;
    public float Time_go;

    public Transform Posfu;

    public Transform[] Pos;

    public GameObject[] Emenys;


    public GameObject[] Device;

    public List<Map_Games> map_list;
    public List<Transform> can_pos;

    /// <summary>
    /// DixiaShi_End clears this while its panel is up; Time_go is kept, so the interval resumes
    /// where it stopped.
    /// </summary>
    public bool Can_time = true;

    Map_Games map_game;

    public int Get_Enemy_num;

    public GameObject dici;
    public GameObject huoyan;


    

    private void Awake()
    {
        ctrl = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        Pos = new Transform[Posfu.childCount];
        Pos_Du_s = new Transform[Pos_DuYe.transform.childCount];

        for (int i = 0; i < Posfu.childCount; i++)
        {
            Pos[i] = Posfu.GetChild(i);
            can_pos.Add(Pos[i]);
        }
        for(int i = 0; i < Pos_DuYe.transform.childCount; i++)
        {
            Pos_Du_s[i] = Pos_DuYe.transform.GetChild(i);
        }

    }


    public GameObject Pos_DuYe;

    public Transform[] Pos_Du_s;

    // Update is called once per frame
    void Update()
    {
        if (Can_time)
        {
            Time_go += Time.deltaTime;
            if (Time_go >= end_Time)
            {


                // Random.Range(0, Count) excludes Count, so every listed point can be picked.
                int posIndex = Random.Range(0, can_pos.Count);
                GameObject enemy = Instantiate(Emenys[Random.Range(0, Emenys.Length)], can_pos[posIndex].position, Quaternion.identity);
                game_list.Add(enemy);
                Time_go = 0;

                // The next interval is in whole seconds because integer Random.Range excludes the
                // max: 2–6 before 60 s of run time, 2–4 before 360 s, then 1–3.
                if (Timer.timeSpend<60)
                {
                    end_Time = Random.Range(2, 7);
                }
                else if(Timer.timeSpend<360)
                {
                    end_Time = Random.Range(2, 5);
                }
                else
                {
                    end_Time = Random.Range(1, 4);
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds can_pos from Pos, so Pos must already have been filled by Start.
    /// </summary>
    public void Clear_All_map()
    {
        map_list = new List<Map_Games>();
        can_pos = new List<Transform>();
        for (int i = 0; i < Posfu.childCount; i++)
        {
            can_pos.Add(Pos[i]);
        }

    }





    public void Clear_ALL_Emeny()
    {
        foreach (var VARIABLE in game_list)
        {
            Destroy(VARIABLE);
        }

        game_list = new List<GameObject>();
    }

    public void Cload()
    {
        Time_manger.time_Manger.Time_Cold(true);
        // After 30 seconds WaitEnd turns the cold effect back off; calling again restarts the
        // timer.
        CancelInvoke("WaitEnd");
        Invoke("WaitEnd", 30);
    }



    /// <summary>
    /// Cload invokes this by name, so renaming it breaks the timer.
    /// </summary>
    public void WaitEnd()
    {
        Time_manger.time_Manger.Time_Cold(false);
    }
}
