using UnityEngine;

/// <summary>
/// Hides its own object; meant to be called from a UI event or an animation event.
/// </summary>
public class Amend_false : MonoBehaviour
{
    public void End_false()
    {
        gameObject.SetActive(false);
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
