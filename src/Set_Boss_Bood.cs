/*
 * Drives a boss health bar. Awake publishes the instance as Instate, Set_Image4 picks a portrait
 * and bar colour by boss type, and Defet sets the bar to a fixed scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class Set_Boss_Bood : MonoBehaviour
{
    public Image imageeee;
    public Image XueTiao;
    public Image huanchong;
    public static Set_Boss_Bood Instate;
    public Sprite[] TX_sprites;
    public Color[] color;
    private void Awake()
    {
        Instate = this;
    }
    public void Defet()
    {
        XueTiao.transform.localScale = new Vector3(10.95582f, 0.5336031f, 0);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// TX_sprites and color each need entries 0 and 1, and any other boss type leaves the bar
    /// unchanged.
    /// </summary>
    public void Set_Image4(Boos_Type type)
    {
        switch (type)
        {
            case Boos_Type.DLQS:
                imageeee.sprite = TX_sprites[0];
                XueTiao.color = color[0];
                break;
            case Boos_Type.TYXC:
                imageeee.sprite = TX_sprites[1];
                XueTiao.color = color[1];
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
