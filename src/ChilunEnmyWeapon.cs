/*
 * Moves an enemy blade in a circle around its parent. On touching the Player it deals 1 damage,
 * spawns the Over effect from the pool at its position, and deactivates itself.
 */
using Chronos;
using UnityEngine;

public class ChilunEnmyWeapon : MonoBehaviour
{
    public GameObject Over;
    Timeline timeline;
    public GameObject gsui;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag.Equals("Player"))
        {
            collision.gameObject.GetComponent<Player>().Injurd(1);
            PoolManger.Release(Over, transform.position, Quaternion.identity);
            gameObject.SetActive(false);
        }
    }
    // Use this for initialization
    void Start()
    {
        timeline = GetComponent<Timeline>();
        gsui = transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        //转圈圈
        transform.RotateAround(gsui.transform.position, new Vector3(0, 0, 60), 100 * timeline.deltaTime);
    }


}
