/*
 * A mine that arms by setting the Animator's "startboom" flag, either when the player enters its
 * trigger or when a collider tagged "Emeny" on targetLayer comes within boomr. Explosion then
 * gathers the colliders on targetLayer within radius + 0.6 that have a Rigidbody2D. It tweens each
 * one away from the mine over half a second, calls Player.Instace.Injurd(1) for a hit tagged
 * Player, spawns the boom effect and destroys the mine.
 */
using UnityEngine;
using DG.Tweening;
public class DileiZZ : MonoBehaviour
{
    private Animator animator;
    public GameObject boom;
    [Header("爆炸影响的图层")]
    public LayerMask targetLayer;
    [Header("爆炸范围")]
    public float boomr;
    public float bombForce;
    public float times = 3f;
    public static int Force;
    [Header("Check")]
    public float radius;
    public GameObject player;
    void Start()
    {
        // The player singleton must already exist when this Start runs, or this line throws.
        player = Player.Instace.Player_Obj;
        animator = GetComponent<Animator>();
    }
    public void OnDrawGizmos()
    {
        // The gizmo draws only the base radius; Explosion reaches 0.6 units further.
        Gizmos.DrawWireSphere(transform.position, radius);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            animator.SetBool("startboom", true);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // This runs every frame and uses boomr, which is separate from the radius that Explosion
        // uses for its blast.
        Collider2D[] hits = Physics2D.OverlapCircleAll(transform.position, boomr, targetLayer);//检测圆范围内指定图层的碰撞体
        if (hits != null)
        {
            foreach (var hit in hits)
            {
                if (hit.CompareTag("Emeny") == true)
                {
                    animator.SetBool("startboom", true);
                }
            }
        }
    }
    public void Explosion()
    {
        Collider2D[] hits = Physics2D.OverlapCircleAll(transform.position, radius + 0.6f, targetLayer);//检测圆范围内指定图层的碰撞体
        if (hits != null)
        {
            foreach (var hit in hits)
            {
                // tP points from the target to the mine, so -tP points away from the mine.
                Vector3 tP = transform.position - hit.transform.position;//目标点指向爆炸中心的矢量
                // A collider without a Rigidbody2D is skipped entirely: it gets no push, no effect
                // and no damage.
                if (hit.GetComponent<Rigidbody2D>() == null)
                {
                    continue;
                }
                Instantiate(boom, gameObject.transform.position, Quaternion.identity);
                // A target at or above the mine is pushed away and one unit up; e.g. mine at
                // (0,0), target at (1,2): tP=(-1,-2), and the target tweens to (2,5).
                if (gameObject.transform.position.y <= hit.transform.position.y)
                {
                    hit.transform.DOMove(new Vector3(hit.transform.position.x + (-tP.x + Vector3.up.x), hit.transform.position.y + (-tP.y + Vector3.up.y), 0), 0.5f, false);
                }
                else
                {
                    // Target below the mine: pushed away from it and one unit down; e.g. mine at
                    // (0,0), target at (1,-2): tP=(-1,2), target tweens to (2,-5).
                    hit.transform.DOMove(new Vector3(hit.transform.position.x - (tP.x + Vector3.up.x), hit.transform.position.y - (tP.y + Vector3.up.y), 0), 0.5f, false);
                }
                // Player damage is reached only for hits that carry a Rigidbody2D.
                if (hit.CompareTag("Player"))
                {
                    Player.Instace.Injurd(1);
                }
            }
            
        }
        Instantiate(boom, gameObject.transform.position, Quaternion.identity);
        // The final effect is spawned before the mine is destroyed, so at least one effect appears
        // even when nothing was hit.
        Destroy(gameObject);
    }
    //我是地雷地雷地雷地雷地雷地雷地雷地雷地雷地雷地雷地雷地雷地雷地雷地雷地雷地雷地雷地雷
}
