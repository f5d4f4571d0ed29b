using UnityEngine;

/// <summary>
/// Hides its object.
/// </summary>
public class end_animtor : MonoBehaviour
{
    /// <summary>
    /// Called to hide the object, for example from an animation event.
    /// </summary>
    public void Set_false()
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
