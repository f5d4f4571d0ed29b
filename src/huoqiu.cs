/*
 * Moves a projectile along its local down direction using a Chronos Timeline clock. It destroys
 * the projectile on overlapping anything in targetLayer within radius, or on touching a
 * Player-tagged collider, which takes 1 damage first.
 */
using System;
using System.Timers;
using Chronos;
using UnityEngine;

public class huoqiu : MonoBehaviour
{
    public float speed;
    public Timeline timeline;

    [Header("影响图层")] public LayerMask targetLayer;
    public float radius;
    private Collider2D aroundObjects;

    public void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, radius);
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // timeline.deltaTime lets Chronos time scaling slow or stop the projectile.
        transform.Translate(transform.up * -1 * timeline.deltaTime * speed, Space.World);
        // OverlapCircle returns one collider or null, so any single hit in the radius is enough.
        aroundObjects = Physics2D.OverlapCircle(transform.position, radius, targetLayer);

        if (aroundObjects != null)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            collision.GetComponent<Player>().Injurd(1);
            Destroy(gameObject);
        }
    }
}
