/*
 * Places a moving hazard at a random child point of one of two scene groups found by name, then
 * moves it along world Y each frame. It fades its sprite out after 1.5 seconds and hurts the
 * player by 1 on trigger contact. Start collects both groups' children, picks a group and a point,
 * and sets the dir that Update uses.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Fall_Move_Goone : MonoBehaviour
{
    public GameObject player_game;
    public float speed = 5;
    public GameObject[] Tr_Z;
     public GameObject[] Tr_F;
    Transform tr_zz;
    Transform tr_fx;
    int dir = 1;
    void Start()
    {
        tr_zz = GameObject.Find("堕落骑士正向").transform;
        tr_fx = GameObject.Find("堕落骑士反向").transform;
        player_game = FindObjectOfType<Player>().gameObject;
        Tr_Z = new GameObject[tr_zz.childCount];
        Tr_F = new GameObject[tr_fx.childCount];
        for (int i = 0; i < tr_zz.childCount; i++)
        {
            Tr_Z[i] = tr_zz.GetChild(i).transform.gameObject;
        }
        for (int i = 0; i < tr_zz.childCount; i++)
        {
            Tr_Z[i] = tr_zz.GetChild(i).transform.gameObject;
        }
        for (int i = 0; i < tr_fx.childCount; i++)
        {
            Tr_F[i] = tr_fx.GetChild(i).transform.gameObject;
        }

        // Random.Range(0, 2) returns 0 or 1, so each group is picked half the time, and dir (1 or
        // -1) also becomes the Y scale.
        if (Random.Range(0, 2) <= 0)
        {
            transform.position = Tr_Z[Random.Range(0, Tr_Z.Length)].transform.position;
            dir = 1;
            transform.localScale = new Vector3(1, dir, 0);
        }
        else
        {
            dir = -1;
            transform.localScale = new Vector3(1, dir, 0);
            transform.position = Tr_F[Random.Range(0, Tr_F.Length)].transform.position;
        }
        StartCoroutine(Wait_time());
    }
    void Update()
    {
        // With speed 5 the object moves 5 world units per second, up when dir is 1 and down when
        // it is -1.
        transform.Translate(Vector3.up * dir * Time.deltaTime * speed, Space.World);
    }
    IEnumerator Wait_time()
    {
        yield return new WaitForSeconds(1.5f);
        // Only the sprite fades; the object stays and keeps moving and colliding.
        GetComponent<SpriteRenderer>().DOFade(0, 0.5f);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            collision.gameObject.GetComponent<Player>().Injurd(1);
        }
    }
}
