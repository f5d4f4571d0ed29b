using UnityEngine;

public class Boomprefab : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        // The explosion object destroys itself 0.3 seconds after it spawns.
        Destroy(this.gameObject, 0.3f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
