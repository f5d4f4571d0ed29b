/*
 * Damages nearby characters when BoomDO runs. It collects every collider on targetLayer inside a
 * 3.5 by 3.5 box centred on this object, deals 1 damage to each one tagged "Emeny" or "Player",
 * and Set_Des removes the object. OnDrawGizmos draws a wire box in the editor.
 */
using UnityEngine;

public class Boom_Ctrl : MonoBehaviour
{
    [Header("影响图层")]
    public LayerMask targetLayer;
    public float radius;
    public Collider2D[] aroundObjects;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void BoomDO()
    {
        // The box is axis-aligned with zero rotation, and each call replaces the previous
        // aroundObjects array.
        aroundObjects = Physics2D.OverlapBoxAll(transform.position, new Vector3(3.5f,3.5f,1), 0.0f, targetLayer);
       
        if (aroundObjects != null)
        {
            foreach(Collider2D target in aroundObjects)
            {
                if (target.CompareTag("Emeny")){

                    target.gameObject.transform.GetComponent<Enemy>().Injurd(1, true);
                }
                if (target.CompareTag("Player"))
                {
                    target.gameObject.transform.GetComponent<Player>().Injurd(1);
                }
            }

           

            
        }
       

    }
    public void Set_Des()
    {
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnDrawGizmos()
    {
        Gizmos.DrawWireCube(transform.position, new Vector3(4, 4, 1));
    }
}
