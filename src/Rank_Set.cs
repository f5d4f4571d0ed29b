using UnityEngine;
using UnityEngine.UI;

public class Rank_Set : MonoBehaviour
{
    public Text index_text;

    public Text name_text;

    public Text score_text;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// A null name shows as empty text; index and score are written as plain integers.
    /// </summary>
    public void Set(int index,string name,int score)
    {
        index_text.text = "" + index;
        name_text.text = name ?? "";
        score_text.text = "" + score;
      
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
