using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// Shows the devil counter; Instace holds the most recently awakened instance.
/// </summary>
public class Buff_UI_Ctrl : MonoBehaviour
{
    public GameObject Deviling;

    public static Buff_UI_Ctrl Instace;
    // Start is called before the first frame update
    void Start()
    {
    }
    private void Awake()
    {
        // Set in Awake so other scripts can reach the panel from their Start.
        Instace = this;
    }
    public void Open_Devil()
    {
        Deviling.SetActive(true);
        // The first child of Deviling must carry a Text component.
        Deviling.transform.GetChild(0).GetComponent<Text>().text = "Devil - " + Game_Manger.game_Manger.Deving_num;
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
