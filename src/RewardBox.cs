using UnityEngine;
using DG.Tweening;

public class RewardBox : MonoBehaviour
{

    public bool LockBox;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Does nothing yet. LockBox is never read here.
    /// </summary>
    public void OpenThisBox()
    {
       
    }
}
