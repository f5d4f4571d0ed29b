/*
 * Deactivates its GameObject one second after Start.
 */
using UnityEngine;

// 延时灭时间
public class Time_Des : MonoBehaviour
{
    void Start()
    {
        Invoke("Wait_Des",1);
    }

    public void Wait_Des()
    {
        this.gameObject.SetActive(false);
    }

    void Update()
    {
        
    }
}
