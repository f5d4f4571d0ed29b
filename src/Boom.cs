using Chronos;
using DG.Tweening;
using UnityEngine;

public class Boom : MonoBehaviour
{
    public Collider2D aroundObjects2;

    public GameObject boomXG;

    [Header("这是爆炸的反弹效果")]
    public float radius2;
    public LayerMask targetLayer2;//遮罩层
    public float bei;


    // Start is called before the first frame update
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
        
    }




    /// <summary>
    /// boomXG is spawned and the sprite fades; the push only happens when aroundObjects2 is set in
    /// the Inspector.
    /// </summary>
    public void Boom2()
    {
        Instantiate(boomXG, transform.position, Quaternion.identity);

        transform.GetComponent<SpriteRenderer>().DOFade(0, 0.02f);
        if (aroundObjects2 != null)
        {
            Explosion();
        }
    }

    public void DDDDestPats()
    {
        gameObject.transform.parent.gameObject.SetActive(false);
        Ctrl_Creat.ctrl.Cheak_Map();
    }


    public void Explosion()
    {
        // The radius is widened by 1 unit. The foreach runs zero times when nothing is hit.
        Collider2D[] cols2 = Physics2D.OverlapCircleAll(transform.position, radius2 + 1, targetLayer2);
        if (cols2 != null)
        {
            foreach (var col in cols2)
            {

                // vec points from the object back to the bomb, so -vec points away from it.
                // Objects above are pushed by bei times -vec plus up, and objects below by bei
                // times vec plus up taken away: away from the bomb and down.
                Vector3 vec = transform.position - col.transform.position;

                if(gameObject.transform.position.y <= col.transform.position.y)
                {
                    col.transform.DOMove(new Vector3((col.transform.position.x + (-vec.x + Vector3.up.x) * bei), (col.transform.position.y + (-vec.y + Vector3.up.y) * bei), 0), 0.5f);
                }
                else
                {
                    col.transform.DOMove(new Vector3((col.transform.position.x - (vec.x + Vector3.up.x) * bei), (col.transform.position.y - (vec.y + Vector3.up.y) * bei), 0), 0.5f);

                }

               

              

                // Each explosion deals 1 damage to every Player-tagged collider in range.
                if (col.CompareTag("Player"))
                {
                    
                    Player.Instace.Injurd(1);
                }



            }
        }
    }

}
