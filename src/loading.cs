using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class loading : MonoBehaviour
{
    public Button close;
    // Start is called before the first frame update
    void Start()
    {
        // Close button hides this panel.
        close.onClick.AddListener(()=>
        {
            gameObject.SetActive(false);
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
