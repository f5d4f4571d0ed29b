/*
 * Moves a pooled projectile along its local right axis using Chronos timeline time and can steer
 * it toward Bow.Instance.Lock_Enemy. It returns to the pool by deactivating on a hit or after a
 * timeout. Init_This must run on each reuse to restart that timeout, and Bow calls it right after
 * releasing a projectile from the pool.
 */
using UnityEngine;

public class Bow_Move : MonoBehaviour
{

    public Chronos.Timeline timeline;
    public float moveSpeed;
    public Bullet_Type bullet_Type;
    public bool Can_Move = true;
    void Start()
    {
        timeline = GetComponent<Chronos.Timeline>();

        Init_This();


    }
    public void Init_This()
    {
        // Cancels the timeout left over from the previous use, so a reused projectile is not
        // deactivated early.
        CancelInvoke("Desssssss");
        if (!Bow.Instance.Bow_Buff)
        {
            Invoke("Desssssss", 6);
        }
        else
        {
            Invoke("Desssssss", 2);
        }

    }
    void Update()
    {
        if (Can_Move)
        {
            transform.Translate(Vector3.right * timeline.deltaTime * moveSpeed);
        }


        // Homing applies to every projectile while the player is Bow_Player, so all shots turn
        // toward the same locked target each frame.
        if (Player.Instace.player_Type == Player_Type.Bow_Player)
        {
            GameObject target = Bow.Instance.Lock_Enemy;
            if (Bow.Instance.Lock_Enemy != null)
            {
                Vector2 fingerVector = target.transform.position - transform.position;
                float thetaAngle = Mathf.Atan2(fingerVector.y, fingerVector.x) * Mathf.Rad2Deg;
                Quaternion.AngleAxis(thetaAngle, transform.forward);
                transform.rotation = Quaternion.AngleAxis(thetaAngle, transform.forward);
            }

        }
    }
    #region 子弹相关
    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.gameObject.layer == 8)
        {

            if (bullet_Type == Bullet_Type.Font)
            {
                Can_Move = false;
            }
            if (bullet_Type == Bullet_Type.FaZhang)
            {
                gameObject.SetActive(false);
                Can_Move = true;
            }
        }

        if (collision.gameObject.layer == 9)
        {
            if (bullet_Type == Bullet_Type.Font)
            {
                collision.GetComponent<Enemy>().Injurd(1, false);

            }
            if (bullet_Type == Bullet_Type.FaZhang)
            {
                collision.GetComponent<Enemy>().Injurd(2, false);
            }

            gameObject.SetActive(false);
            Can_Move = true;
        }

        
    }

    #endregion
    public void Desssssss()
    {
        gameObject.SetActive(false);
       // Resets the flag that a Font projectile cleared on layer 8, so it moves again when reused
       // from the pool.
       Can_Move = true;

    }
}
