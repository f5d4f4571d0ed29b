using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class Devil_Pross : MonoBehaviour
{
    public float Devil_Pro;
    public RectTransform pross;

    public static Devil_Pross Instate { get; set; }

    private void Awake()
    {
        Instate = this;
    }

    /// <summary>
    /// The bar scale is progress divided by 15; for example 6 gives 0.4, and from 15 up the bar is
    /// over full width.
    /// </summary>
    public void Add_Devil_Pro(int num=1)
    {
        Devil_Pro += num;
        pross.DOScaleX(Devil_Pro/15, 0.3f);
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
