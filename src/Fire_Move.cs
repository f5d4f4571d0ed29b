/*
 * Moves a projectile along its up direction at speed, scaled by the Chronos timeline's deltaTime.
 * It deactivates itself instead of being destroyed when a targetLayer collider overlaps its
 * radius, or when it hits the Player, who takes 1 damage.
 */
using Chronos;
using DG.Tweening;
using UnityEngine;

public class Fire_Move : MonoBehaviour
{
    public float speed;
    public Timeline timeline;
    [Header("影响图层")]
    public LayerMask targetLayer;

    public float radius;
    Collider2D aroundObjects;

    public void OnDrawGizmos()
    {
        // This draws the same radius that OverlapCircle tests in Update.
        Gizmos.DrawWireSphere(transform.position, radius);
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // transform.up is in world space, so the object's rotation sets its heading.
        transform.Translate(transform.up * timeline.deltaTime * speed, Space.World);


        aroundObjects = Physics2D.OverlapCircle(transform.position, radius, targetLayer);
        if (aroundObjects != null)
        {
            gameObject.SetActive(false);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            collision.GetComponent<Player>().Injurd(1);
            gameObject.SetActive(false);
        }
    }
}
