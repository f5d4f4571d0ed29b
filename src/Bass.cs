/*
 * Unity enemy component that caches the player, timeline, animator and sprite material in Start,
 * and flashes the material through a coroutine before calling Destory_Enemy once health is zero or
 * below.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bass : MonoBehaviour, Enemy
{
    public GameObject Player_Obj;
    public Animator animator;
    public int Heath = 30;
    public int Attack { get; set; }
    public int At { get; set; }
    public Material material;
    Chronos.Timeline timeline;

    /// <summary>
    /// Routes the Enemy interface's Heath to the public field, so both names read and write one
    /// value.
    /// </summary>
    int Enemy.Heath { get => Heath; set => Heath = value; }
    public float speed { get; set; }
    public int DiePro { get; set; }
    public bool maoliangpro { get; set; }
    public int[] YinBiNum { get; set; }

    public void Destory_Enemy()
    {
    }

    public void Injurd(int num, bool isCard)
    {
    }
    /// <summary>
    /// The flash runs before the health check, so the sprite flashes once even on a killing hit.
    /// </summary>
    IEnumerator Injurd_Dododo()
    {
        yield return new WaitForSeconds(0.08f);
        material.SetFloat("_FlashAmount", 1);
        yield return new WaitForSeconds(0.01f);
        material.SetFloat("_FlashAmount", 0);
        if (Heath <= 0)
        {
            Destory_Enemy();
        }
    }

    void Start()
    {
        // Player.Instace must already be set when Start runs.
        Player_Obj = Player.Instace.Player_Obj;
        timeline = GetComponent<Chronos.Timeline>();
        animator = GetComponent<Animator>();
        // Renderer.material returns this renderer's own material instance, so _FlashAmount changes
        // leave other sprites alone.
        material = GetComponent<SpriteRenderer>().material;
    }

    void Update()
    {

    }

    public void Defet()
    {
    }
}
