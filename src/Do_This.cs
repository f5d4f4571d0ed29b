using UnityEngine;

/// <summary>
/// Holds no behaviour; the class only has empty Start and Update methods.
/// </summary>
public class Do_This : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
