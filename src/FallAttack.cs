/*
 * Hurts the player by 2 when a collider tagged Player enters this trigger.
 */
using UnityEngine;
using DG.Tweening;


//堕落骑士
public class FallAttack : MonoBehaviour
{

    void Start()
    {
    }

    void Update()
    {

    }
   
    void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.tag.Equals("Player"))
        {
            collision.GetComponent<Player>().Injurd(2);
        }
    }
}
