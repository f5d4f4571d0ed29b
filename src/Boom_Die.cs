using UnityEngine;

/// <summary>
/// Holds a particle system reference; Wait_Die does nothing yet.
/// </summary>
public class Boom_Die : MonoBehaviour
{
    public ParticleSystem particleSystem;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void Wait_Die(){

       
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
