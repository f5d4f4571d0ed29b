using UnityEngine;
using UnityEngine.UI;
using Mirror;

public class ZhanShiGui : MonoBehaviour
{
    public GameObject duoluoQS;
    public GameObject tiyinXC;
    
    // Start is called before the first frame update
    void Start()
    {
        BeatBosses beatBosses = Save.Instance.load_BeatBosses();
        // Beating the second boss also shows the first figure, whatever the first flag says.
        if (beatBosses.duoluoQS)
        {
            duoluoQS.SetActive(true);
            tiyinXC.SetActive(false);
        }
        else {
            duoluoQS.SetActive(false);
            tiyinXC.SetActive(false);
        }
        if (beatBosses.tiyinXC)
        {
            duoluoQS.SetActive(true);
            tiyinXC.SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {
      
    }

    
}
