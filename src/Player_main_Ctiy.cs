/*
 * Tracks which town characters the player is currently touching by raising static flags. A flag
 * goes up when a trigger tagged MainCtiy whose object name contains a given text is entered, and
 * drops when that trigger is exited.
 */
using UnityEngine;

public class Player_main_Ctiy : MonoBehaviour
{
    public static bool Now_Take;
    public static bool CBqs;
    public static bool mushi;
    public static bool Xiaomiaomiao;

    /// <summary>
    /// A single collider can set more than one flag if its name contains several of the texts.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("MainCtiy") && collision.gameObject.name.Contains("国王"))
        {
            // Figure.Takeing is only ever set to true here; OnTriggerExit2D does not clear it.
            Now_Take = true;
            Figure.Takeing = true;
        }
        if (collision.tag.Equals("MainCtiy") && collision.gameObject.name.Contains("城堡骑士"))
        {
            CBqs = true;
        }
        if (collision.tag.Equals("MainCtiy") && collision.gameObject.name.Contains("牧师神父"))
        {
            mushi = true;
        }
        if (collision.tag.Equals("MainCtiy") && collision.gameObject.name.Contains("小喵喵"))
        {
            Xiaomiaomiao = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag.Equals("MainCtiy") && collision.gameObject.name.Contains("国王"))
        {
            Now_Take = false;
        }
        if (collision.tag.Equals("MainCtiy") && collision.gameObject.name.Contains("城堡骑士"))
        {
            CBqs = false;
        }
        if (collision.tag.Equals("MainCtiy") && collision.gameObject.name.Contains("牧师神父"))
        {
            mushi = false;
        }
        if (collision.tag.Equals("MainCtiy") && collision.gameObject.name.Contains("小喵喵"))
        {
            Xiaomiaomiao = false;
        }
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
