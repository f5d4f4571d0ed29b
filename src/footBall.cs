/*
 * Gives a ball one rightward impulse when it starts, then pushes it with a small horizontal force
 * away from the player each time a collider whose name contains "Player" touches it.
 */
using System.Timers;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

public class footBall : MonoBehaviour
{
    public Rigidbody2D rigidbody2D;
    public GameObject Player;

    private void Start()
    {
        Player = FindObjectOfType<Player>().gameObject;
        Do_FootBall();
    }

    private void Update()
    {
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // A substring match, so any collider whose name contains "Player" counts.
        if (collision.collider.name.Contains("Player"))
        {
            // Push is away from the player's side: to the left when the ball is left of the
            // player.
            if ((gameObject.transform.position.x - Player.transform.position.x) < 0)
            {
                rigidbody2D.AddForce(new Vector2(-10, 0));
            }
            else
            {
                rigidbody2D.AddForce(new Vector2(10, 0));
            }
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
    }

    public void Do_FootBall()
    {
        // One impulse of 3 at start; the collision pushes use AddForce's default Force mode, which
        // acts over a single physics step.
        rigidbody2D.AddForce(new Vector2(3, 0), ForceMode2D.Impulse);
    }
}
