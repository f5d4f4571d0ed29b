/*
 * Fires ranged-weapon projectiles from this object's position when Att is called, choosing by
 * We_type: one projectile along this object's rotation for bow_One, or for Fazhang one durability
 * reduction and then a spread of three.
 */
using UnityEngine;

public class FaZhang : MonoBehaviour
{
    public Weaspon_Far_Type We_type;
    public GameObject bow_One;
    void Start()
    {

    }

    void Update()
    {

    }

    public void Att()
    {
        if (We_type == Weaspon_Far_Type.bow_One)
        {
            Instantiate(bow_One, gameObject.transform.position, gameObject.transform.rotation);
        }
        else
        if (We_type == Weaspon_Far_Type.Fazhang)
        {
            WeaponNaiJiuManger.instante.ReduceNaiJiu();
            // The three shots keep this object's X and Y Euler angles and fan the Z angle by 10
            // degrees, so an angle of 30 gives 40, 30 and 20.
            float angle = View_manger.Instace.GetRightAngle();
            Instantiate(bow_One, gameObject.transform.position, Quaternion.Euler(gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, angle + 10));
            Instantiate(bow_One, gameObject.transform.position, Quaternion.Euler(gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, angle));
            Instantiate(bow_One, gameObject.transform.position, Quaternion.Euler(gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, angle - 10));
        }
    }
}
