/*
 * Finds targets each frame inside a circle, aims the bow at one, and spawns pooled arrows on
 * demand. Update scans targetLayer within radius and, for the 弓箭 type, stores a target in
 * Lock_Enemy and rotates the bow toward it. Att fires one arrow, or with Bow_Buff a three-shot
 * volley through waitatt. The static Instance set in Awake lets Bow_Move read Lock_Enemy and
 * Bow_Buff.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Bow : MonoBehaviour
{
    public Weaspon_Far_Type We_type;


    private Collider2D[] aroundObjects;   //存放碰撞到的对象

    [Header("影响图层")]
    public LayerMask targetLayer;     //目标图层：此图层的物体会被锁定，除非死亡，其他的物体都会跳过。

    public float radius;   //检测范围
    public static Bow Instance;

    public GameObject Lock_Enemy;
    public GameObject bow_One;
    public bool Bow_Buff;
    Coroutine coroutine;
    public void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, radius);
    }
    void Start()
    {

    }
    public void Awake()
    {
        Instance = this;

    }
    void Update()
    {
        // Cleared every frame so that a target which left the circle is dropped.
        Lock_Enemy = null;
        aroundObjects = null;
        aroundObjects = Physics2D.OverlapCircleAll(transform.position, radius, targetLayer);//通过检测圆形来获得碰撞的2D碰撞体。指定层的{targetLayer}
        if (We_type == Weaspon_Far_Type.弓箭)
        {



            if (aroundObjects != null)
            {
                // The last collider in the array decides the result: if it is inactive, Lock_Enemy
                // ends up null even when an earlier one was active.
                foreach (Collider2D item in aroundObjects)
                {
                    if (!item.gameObject.activeSelf)
                    {
                        Lock_Enemy = null;
                    }
                    else
                    {
                        Lock_Enemy = item.gameObject;

                    }
                }

            }
            else
            {
                Lock_Enemy = null;
            }

            if (Lock_Enemy != null)
            {
                Vector2 fingerVector = Lock_Enemy.transform.position - transform.position;
                // The angle is measured from the +x axis. A target straight above gives 90
                // degrees, so the bow's local right side points at it.
                float thetaAngle = Mathf.Atan2(fingerVector.y, fingerVector.x) * Mathf.Rad2Deg;
                Quaternion.AngleAxis(thetaAngle, transform.forward);
                transform.rotation = Quaternion.AngleAxis(thetaAngle, transform.forward);
            }

        }
    }
    public void Att()
    {
        if (We_type == Weaspon_Far_Type.弓箭)
        {
            if (!Bow_Buff)
            {
                PoolManger.Release(bow_One, gameObject.transform.position, gameObject.transform.rotation).GetComponent<Bow_Move>().Init_This();
            }
            else
            {
                // Starting a new volley stops the one in progress, and its remaining shots are
                // dropped.
                if (coroutine != null)
                {
                    StopCoroutine(coroutine);
                }
                coroutine = StartCoroutine(waitatt());
            }
        }



    }
    IEnumerator waitatt()
    {
        // Each shot reads the bow's rotation when it fires, so later arrows follow any turn made
        // during the 0.2 s gaps.
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.2f);
            PoolManger.Release(bow_One, gameObject.transform.position, gameObject.transform.rotation).GetComponent<Bow_Move>().Init_This();
        }
    }
}
