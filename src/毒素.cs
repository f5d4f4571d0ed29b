using Chronos;
using UnityEngine;

public class 毒素 : MonoBehaviour
{
    public Timeline timeLine;
    public float time=3;
    public float g=-10;
    public GameObject boom;
    [Header("爆炸影响的图层")]
    public LayerMask targetLayer;

    [Header("爆炸范围")]
    public float boomr;
    public float bombForce;
    public static int Force;

    [Header("Check")]
    public float radius;
    Transform pointA;
    Vector3 pointB;
    Vector3 speed;
    Vector3 Gravity;
    // Start is called before the first frame update
    void Start()
    {
       
       pointA = gameObject.transform;
        // The target is sampled once, so the flask lands where the player stood at launch.
        pointB = Player.Instace.Player_Obj.gameObject.transform.position;
        
        transform.position = pointA.position;
        // Projectile launch velocity: horizontal speed covers the gap in time, and vertical speed
        // adds -0.5·g·time to cancel gravity. With time 3, g -10 and equal heights, vy = 15.
        speed = new Vector3((pointB.x - pointA.position.x) / time, (pointB.y - pointA.position.y) / time - 0.5f * g * time,
            (pointB.z -pointA.position.z) /time);
        Gravity = Vector3.zero;
    }
    float dTime;
    // Update is called once per frame
    void Update()
    {
    }
    private void FixedUpdate()
    {
        // Vertical speed from gravity grows with elapsed Chronos time. The 1.7 factor applies to
        // both moves, so the arc plays about 1.7 times faster.
        Gravity.y = (g *  (dTime += timeLine.fixedDeltaTime*1.7f));
        transform.Translate(speed * timeLine.fixedDeltaTime*1.7f);
        transform.Translate(Gravity * timeLine.fixedDeltaTime*1.7f);
        // This is a 2D distance, so z is ignored. The flask bursts within 0.2 units of the target,
        // or once it comes down to the target's height, as a landing step can be longer than 0.2.
        if (Vector2.Distance(gameObject.transform.position, pointB) < 0.2f || (speed.y + Gravity.y < 0 && gameObject.transform.position.y <= pointB.y))
        {
            Instantiate(boom, gameObject.transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }


}
