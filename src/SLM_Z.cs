using UnityEngine;
using DG.Tweening;
/// <summary>
/// Fades the sprite to full alpha over 1 s when it spawns.
/// </summary>
public class SLM_Z : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
        GetComponent<SpriteRenderer>().DOFade(1, 1);
    }

    // Update is called once per frame

    void Update()
    {
      
    }
}
