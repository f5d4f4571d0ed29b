/*
 * Each frame, finds colliders on targetLayer within radius and deals 1 damage to each Emeny- or
 * Player-tagged one not yet in list, then sets the Tri animation flag. list records who has been
 * hit, so each target is hurt once until qingkong empties the list; Set_False clears the flag. The
 * coroutine repeats the same pass 0.1 seconds later over the last frame's results.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 地刺 : MonoBehaviour
{
    [Header("影响图层")]
    public LayerMask targetLayer;
    public List<GameObject> list = new List<GameObject>();
    public float radius;

    Animator anim;
    public bool IsCCC;
    Collider2D[] aroundObjects;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }
 void OnDrawGizmos()
    {
        // Draws the damage radius in the editor so radius can be tuned.
        Gizmos.DrawWireSphere(transform.position, radius);
    }
    // Update is called once per frame
    void Update()
    {
      
        aroundObjects =  Physics2D.OverlapCircleAll(transform.position, radius, targetLayer);

        if(aroundObjects!=null&&aroundObjects.Length>0)
        {
            foreach (var item in aroundObjects)
            {
                if(item.CompareTag("Emeny"))
                {
                    if (!GetNow_injurd(item.gameObject))
                    {
                        item.GetComponent<Enemy>().Injurd(1, false);
                    }
                    anim.SetBool("Tri", true);
                    // The target is added again on every frame it stays in range, so list can hold
                    // repeated entries, but damage still happens only once.
                    list.Add(item.gameObject);
                }
                if(item.CompareTag("Player"))
                {
                    if (!GetNow_injurd(item.gameObject))
                    {
                        item.GetComponent<Player>().Injurd(1);
                    }
                    anim.SetBool("Tri", true);
                    list.Add(item.gameObject);
                }
            }
        }
      
    }
     IEnumerator  Wait_Time_CanSee()
    {
        yield return new WaitForSeconds(0.1f);
        // Reuses aroundObjects from the latest Update rather than querying the area again.
        if (aroundObjects != null && aroundObjects.Length > 0)
        {
            foreach (var item in aroundObjects)
            {
                if (item.CompareTag("Emeny"))
                {
                    if (!GetNow_injurd(item.gameObject))
                    {
                        item.GetComponent<Enemy>().Injurd(1, false);
                    }
                    anim.SetBool("Tri", true);
                    list.Add(item.gameObject);
                }
                if (item.CompareTag("Player"))
                {
                    if (!GetNow_injurd(item.gameObject))
                    {
                        item.GetComponent<Player>().Injurd(1);
                    }
                    anim.SetBool("Tri", true);
                    list.Add(item.gameObject);
                }
            }
        }
    }
   public  void Set_False()
    {
        anim.SetBool("Tri", false);
    }
   public void qingkong()
    {
        // Replacing the list lets every target be hurt again on its next frame in range.
        list = new List<GameObject>();
    }
    /// <summary>
    /// Compares references in a linear scan, so the cost grows with list, repeated entries
    /// included.
    /// </summary>
    public bool GetNow_injurd(GameObject target)
    {
        foreach (var item in list)
        {
            if(item==target)
            {
                return true;
            }
        }
        return false;
    }

}
