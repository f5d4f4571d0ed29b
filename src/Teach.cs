using UnityEngine;

/// <summary>
/// 教学Npc 类型生成
/// </summary>
public class Teach : MonoBehaviour
{
    /// <summary>
    /// Not read by this class.
    /// </summary>
    public int Type;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    /// <summary>
    /// 教学对话框
    /// </summary>
    public void Do_Die()
    {
        // Resumes the tutorial at its second stage.
        Teaching_Take.Instace.Dotake2();
    }

}
