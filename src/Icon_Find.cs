/*
 * Keeps track of enemies inside this object's 2D trigger and always targets the most recent one
 * still inside. Entering sets the enemy's shader _FlashAmount to 1 and leaving resets it to 0. The
 * inside list lets targeting fall back to the previous enemy on exit. Injuer_This damages the
 * current target. Set_Parse attaches this object to the target. Update fades the first child out
 * whenever no enemy is present.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;


public class Icon_Find : MonoBehaviour
{

    public GameObject target;
    public bool Find_emeny; //是否查找到敌人
    public GameObject Add_Boold; //添加血量
    /// <summary>
    /// Entry order is kept so the last element is always the newest enemy still in range.
    /// </summary>
    readonly List<GameObject> inside = new List<GameObject>(); //范围内的敌人



    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Emeny"))
        {
            
            collision.GetComponent<SpriteRenderer>().material.SetFloat("_FlashAmount",1);
            Find_emeny = true;
            target = collision.gameObject;
            inside.Add(collision.gameObject);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag.Equals("Emeny"))
        {
            
            collision.GetComponent<SpriteRenderer>().material.SetFloat("_FlashAmount", 0);
            inside.Remove(collision.gameObject);
            // Find_emeny and target are derived from the list, not simply cleared. With enemies A
            // then B inside, B leaving retargets A.
            Find_emeny = inside.Count > 0;
            target = Find_emeny ? inside[inside.Count - 1] : null;
        }
    }

    public void Injuer_This(int damage) { 
        if(target!=null)
        {
            // Does nothing when no target is set; the target must carry an Enemy component.
            target.GetComponent<Enemy>().Injurd(damage,true);

        } 
    }

    public void Anim_False() {
        gameObject.SetActive(false);
        
    }

    // Start is called before the first frame update
    void Start()
    {

        
    }

    // Update is called once per frame
    void Update()
    {
        if (!Find_emeny)
        {
            // A zero-duration fade hides child 0 at once. The empty catch ignores the case where
            // there is no child or no SpriteRenderer.
            try
            {
                transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(0,0);
            }
            catch {  
                
            }
        }
    }

    public void Set_Parse() {
        // Requires a current target; it reparents this object under the enemy so it follows it.
        gameObject.transform.parent = target.transform;
    }

    public void Add_UI() {
        Add_Boold.SetActive(true);
    }
}
