/*
 * Moves each note by its Timeline's deltaTime. Type 1 circles its parent at 90 degrees per unit of
 * that time, and every other type goes straight along a dir fixed once in Start.
 */
using Chronos;
using UnityEngine;

/// <summary>
/// Bass_Boss 的音符：type 1 绕 Boss 转圈，type 2 从 Boss 向外飞，type 3 飞向出手时玩家的位置；
/// 碰到玩家造成 1 点伤害后消失，存在 life 秒后也消失。按 Chronos 时间移动。
/// </summary>
public class Move_Yinfu : MonoBehaviour
{
    public int type;
    public float speed = 3;
    public float life = 5;
    Timeline timeline;
    Vector3 dir;

    void Start()
    {
        timeline = GetComponent<Timeline>();
        // Type 3 aims once, at where the player is on spawn; other types point away from the
        // parent; with no parent and a type other than 3, dir stays zero and the note never moves.
        if (type == 3)
            dir = (Player.Instace.Player_Obj.transform.position - transform.position).normalized;
        else if (transform.parent != null)
            dir = (transform.position - transform.parent.position).normalized;
    }

    void Update()
    {
        if (type == 1 && transform.parent != null)
            transform.RotateAround(transform.parent.position, Vector3.forward, 90 * timeline.deltaTime);
        else
            transform.Translate(dir * speed * timeline.deltaTime, Space.World);

        // The lifetime counts down on the same scaled time, so a paused clock also keeps the note
        // alive.
        life -= timeline.deltaTime;
        if (life <= 0)
            Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            collision.GetComponent<Player>().Injurd(1);
            Destroy(gameObject);
        }
    }
}
