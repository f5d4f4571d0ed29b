using UnityEngine;

public class Emeny_Weaspon : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Tag and component are both checked, so only Player-tagged objects that also have a
        // Player component take damage.
        if (collision.tag.Equals("Player"))
        {
            if (collision.GetComponent<Player>() != null)
            {
                // Damage comes from the Enemy on the parent, so this collider must sit under an
                // enemy.
                collision.gameObject.GetComponent<Player>().Injurd(transform.parent.gameObject.GetComponent<Enemy>().Attack);
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
