/*
 * Shop panel that shows the saved devil-coin count and closes by shrinking to zero scale over 0.3
 * s before it deactivates.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Devil_Shop : MonoBehaviour
{
    public Button Close;
    public Text Devil_Num;
    public static Devil_Shop Instace;

    public int Dev_Num;
    // Start is called before the first frame update
    void Start()
    {
        Close.onClick.AddListener(delegate ()
        {
            gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.3f).OnComplete(() => {
                gameObject.SetActive(false);

            });
        });

        Load_De_Nm();
    }

    private void Awake()
    {
        Instace = this;
    }

    /// <summary>
    /// Reads the saved count twice, once as display text and once parsed into Dev_Num; Devil_Card
    /// calls this after a purchase.
    /// </summary>
    public void Load_De_Nm()
    {
        Devil_Num.text = Save.Instance.load_Data_Devil();
        Dev_Num = int.Parse(Save.Instance.load_Data_Devil());
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
