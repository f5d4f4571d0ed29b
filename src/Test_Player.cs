/*
 * Empty component: Start and Update do nothing.
 */
using UnityEngine;

// 测试玩家
public class Test_Player : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
