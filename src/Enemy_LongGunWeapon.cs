/*
 * Turns the gun every frame to face the player and, when the player's collider touches it, injures
 * the player by the Attack value of the parent's Enemy component.
 */
using UnityEngine;

public class Enemy_LongGunWeapon : MonoBehaviour
{
    public GameObject Playerobj;
    void Start()
    {
        Playerobj = Player.Instace.Player_Obj;
    }
     
    // Update is called once per frame
    void Update()
    {
         Vector2 dif = Playerobj.transform.position - transform.position;
         // Atan2 measures the angle from +x, and subtracting 90 aims the sprite's +y axis at the
         // player; e.g. a player straight to the right gives -90.
         float rotateZ = Mathf.Atan2(dif.y, dif.x) * Mathf.Rad2Deg - 90;
          
         gameObject.transform.rotation = Quaternion.AngleAxis(rotateZ, transform.forward);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player") && collision.GetComponent<Player>() != null)
        {
            // This requires a parent object with an Enemy component; the damage amount is read at
            // the moment of contact.
            collision.gameObject.GetComponent<Player>().Injurd(transform.parent.gameObject.GetComponent<Enemy>().Attack);
        }
    }

}
