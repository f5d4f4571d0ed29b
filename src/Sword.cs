using UnityEngine;

public class Sword : MonoBehaviour
{


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Needs both the tag and an Enemy component; hits use the global Att, with the second
        // argument false.
        if (collision.tag.Equals("Emeny") && collision.gameObject.GetComponent<Enemy>() != null) 
        {
            collision.gameObject.GetComponent<Enemy>().Injurd(Game_Manger.game_Manger.Att,false);
        }
    }

}
