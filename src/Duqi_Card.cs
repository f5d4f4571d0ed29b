using UnityEngine;

public class Duqi_Card : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Creat_Set()
    {
        // Deactivates after five seconds rather than destroying the object.
        Invoke("Des_Time", 5);
    }
    public void Des_Time()
    {
        gameObject.SetActive(false);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Tag must read exactly "Emeny". Each entry deals 1 damage.
        if(collision.tag.Equals ("Emeny"))
        {
            collision.GetComponent<Enemy>().Injurd(1, false);
        }
    }
}
