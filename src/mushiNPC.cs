/*
 * On a Player-tagged trigger enter, fades the sprite to 0.8 and the text tttt in and sets
 * Is_Can_Take; on exit, fades both to 0 and clears the flag.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class mushiNPC : MonoBehaviour
{
    public GameObject Player;

    public SpriteRenderer sprite;

    public Text tttt;

    /// <summary>
    /// True only while a Player-tagged collider is inside the trigger.
    /// </summary>
    public bool Is_Can_Take;
    // Start is called before the first frame update
    void Start()
    {
        Player = FindObjectOfType<Player>().gameObject;   
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            // The fade-in is slower than the 0.2 s fade-out.
            sprite.DOFade(0.8f, 1);
            Is_Can_Take = true;
            tttt.DOFade(0.8f, 0.6f);
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            sprite.DOFade(0, 0.2f);
            tttt.DOFade(0, 0.2f);
            Is_Can_Take = false;
        }
    }
}
