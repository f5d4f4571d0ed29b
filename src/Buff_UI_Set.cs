/*
 * Holds a buff icon's Image and Text, letting callers set the sprite and the Buff_UI_Type, and
 * fetch the Text to write into directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class Buff_UI_Set : MonoBehaviour
{
    public Image imgae;
    public Text text;

    public Buff_UI_Type type;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Change_UI_Text(string time)
    {
       
    }

    public void Set_Type(Buff_UI_Type type)
    {
        this.type = type;
    }

    public void Set_Image(Sprite sprite)
    {
        imgae.sprite = sprite;
    }

    public Text Get_Text_Obj()
    {
        return text;
    }
}
