using UnityEngine;

public class 毒气伤害 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The gas cloud removes itself 5 seconds after spawning.
        Invoke("Des_Time", 5);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Des_Time()
    {
        Destroy(gameObject);
    }
    /// <summary>
    /// Only players are hurt, once per entry into the trigger.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag.Equals("Player"))
        {
            collision.GetComponent<Player>().Injurd(1);
        }
    }

}
