using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class log : MonoBehaviour
{
    public GameObject game;
    public GameObject Game;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    
    public void DoThis()
    {
        // Fades every child Text; each completed fade turns Game on, so it is set once per child.
        foreach (RectTransform child in game.GetComponent<RectTransform>())
        {
            child.GetComponent<Text>().DOFade(0, 1).OnComplete(() =>
            {
                Game.SetActive(true);
            });
        }
    }
  
    // Update is called once per frame
    void Update()
    {
        
    }
}
