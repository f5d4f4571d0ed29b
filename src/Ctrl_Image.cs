using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Ctrl_Image : MonoBehaviour
{
    public SpriteRenderer x;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Fades the sprite to 70% while the Player is inside the trigger and back to 0 on exit. Only
    /// objects tagged Player react.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            x.DOFade(0.7f, 0.3f);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            x.DOFade(0, 0.3f);
        }
    }
}
