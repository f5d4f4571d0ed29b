/*
 * The first instance becomes the static music and survives scene loads; any later copy hides and
 * destroys itself in Awake, so music keeps referring to the first one.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 音效控制，跨场景保留；这里不放声音，只记录要播放的音效序号（0 格挡，1 攻击，2 冲刺）和静音状态
/// </summary>
public class Music_Ctrl : MonoBehaviour
{
    public static Music_Ctrl music;
    public List<int> Played = new List<int>();
    public bool Mute;

    private void Awake()
    {
        // 已有保留下来的就去掉新场景里的这个（先隐藏，免得本帧被 FindObjectOfType 找到）
        if (music != null && music != this)
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
            return;
        }
        music = this;
        DontDestroyOnLoad(gameObject);
    }

    public void Player_Music(int index)
    {
        // Only appends; nothing in this class clears Played.
        Played.Add(index);
    }

    public void Mute_model(bool mute)
    {
        Mute = mute;
    }
}
