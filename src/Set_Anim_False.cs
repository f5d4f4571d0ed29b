using UnityEngine;
using UnityEngine.UI;

public class Set_Anim_False : MonoBehaviour
{
    public Text text;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Sets the label; Set_False is meant to be called at the end of an animation.
    /// </summary>
    public void Set_Text(string t) {
        text.text = t;
    }

    public void Set_False()
    {
        gameObject.SetActive(false);
    }
}
