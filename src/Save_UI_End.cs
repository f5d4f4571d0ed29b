using UnityEngine;

public class Save_UI_End : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Hides the end-of-save UI; called from outside, typically a button or animation event.
    /// </summary>
    public void Save_UI()
    {
        gameObject.SetActive(false);
    }
}
