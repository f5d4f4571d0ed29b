/*
 * Runs a ghost enemy that moves straight toward the player and, within 2.5 units, stops for a
 * timed attack phase that slows the game through Game_Manger. Start caches the player, animator
 * and sprite material, then passes itself and its pathfinding mover to EnemyCtrl.InitData; Defet
 * repeats that setup when the object is reused. Injurd lowers Heath and starts a flash coroutine
 * that, once Heath is at or below zero, counts the kill in Total and hands the object to
 * EnemyCtrl.EnemyDie. Update, the coroutines and the tween callbacks share the CanMove, CandoAtt
 * and CanInjurd flags, setting and clearing them.
 */
using System.Collections;
using Chronos;
using DG.Tweening;
using Pathfinding;
using UnityEngine;

public class Emeny_Ghost : MonoBehaviour, Enemy {
	public bool CanMove = true;

	public int Now_Type = 1;

	public bool doThis;

	public bool CanInjurd = true;

	public int EnemyType = 1;

	public bool CandoAtt = true;

	public GameObject Playerobj;

	public Timeline timeline;

	public Animator animator = null;

	public Material material = null;

	public bool Speed = false;

	public bool Is_Main_Ctiy = false;

	public int type;

	public AIDestinationSetter AIdestination;

	public AILerp aipath;

	public int dir = 1;

	public int DiePro { get; set; }
	public float speed { get; set; }
	public bool maoliangpro { get; set; }
	public int At { get; set; }
	public int Attack { get; set; }
	public int Heath { get; set; }
	public int[] YinBiNum { get; set; }

	/// <summary>
	/// Attack takes At's value here, and Awake runs before Start's InitData call, so Attack holds
	/// At as it stands at that moment.
	/// </summary>
	private void Awake()
	{
		Attack = At;
	}

	private void Start()
	{
		Playerobj = Player.Instace.Player_Obj;
		animator = GetComponent<Animator>();
		material = base.GetComponent<SpriteRenderer>().material;
		EnemyCtrl.Instance.InitData(EnemyType, this, aipath);
	}

	/// <summary>
	/// Does nothing while CanInjurd is false. A hit stops movement and the pathfinder. A non-card
	/// hit then knocks the ghost 1 unit against its facing over 0.3 s and turns movement back on
	/// when the tween ends. For example, at x = 4 with scale.x = 1 it slides to x = 3. A card hit
	/// starts no tween, so nothing here restarts movement.
	/// </summary>
	public void Injurd(int Att, bool isCard)
	{
		if (CanInjurd)
		{
			Heath -= Att;
			StartCoroutine(Injurd_Dododo());
			CanMove = false;
			aipath.enabled = false;
			if (!isCard)
			{
				base.gameObject.transform.DOMoveX(base.gameObject.transform.position.x - 1f * base.gameObject.transform.localScale.x, 0.3f).OnComplete(delegate
				{
					CanMove = true;
					aipath.enabled = true;
				});
			}
		}
	}

	/// <summary>
	/// The 0.08 s delay and the 0.01 s flash both pass before the death check, so the check sees
	/// Heath after every hit landed in that time.
	/// </summary>
	private IEnumerator Injurd_Dododo()
	{
		yield return new WaitForSeconds(0.08f);
		material.SetFloat("_FlashAmount", 1f);
		yield return new WaitForSeconds(0.01f);
		material.SetFloat("_FlashAmount", 0f);
		if (Heath <= 0)
		{
			Total.total.Emeny_num++;
            // The game speed goes back to normal on death, because a ghost killed during its
            // attack never reaches the restore at the end of Wait_Time; not while another ghost
            // is still attacking.
            if (!System.Array.Exists(FindObjectsOfType<Emeny_Ghost>(), g => g != this && !g.CandoAtt))
            {
                Game_Manger.game_Manger.Add_Speed = Game_Manger.game_Manger.Nor_Add_Speed;
                Game_Manger.game_Manger.Speed = Game_Manger.game_Manger.NormSpeed;
            }
            Destory_Enemy();
		}
	}

	/// <summary>
	/// After 10 s this fires the Run trigger, clears Speed and makes the ghost hittable again.
	/// </summary>
	private IEnumerator Wait_Sleep_No()
	{
		yield return new WaitForSeconds(10f);
		animator.SetTrigger("Run");
		Speed = false;
		CanInjurd = true;
	}

	public void DO_True()
	{
		doThis = true;
	}

	/// <summary>
	/// The ghost moves itself with MoveTowards at speed units per timeline second. Feeding timede
	/// keeps the pathfinder on the same Chronos time scale.
	/// </summary>
	private void Update()
	{
		if (aipath != null)
		{
			aipath.timede = timeline.deltaTime;
		}
		if (Playerobj == null)
		{
			return;
		}
		if (!CanMove)
		{
			return;
		}
		Playerobj = Player.Instace.Player_Obj;
		// dir records the facing, and Wait_Time's pulse tweens later read it.
		if (Playerobj.transform.position.x - base.gameObject.transform.position.x < 0f)
		{
			dir = -1;
			base.gameObject.transform.localScale = new Vector3(-1f, 1f, 1f);
		}
		else
		{
			dir = 1;
			base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		// Outside 2.5 units it steps toward the player. Inside that range it starts one attack
		// phase, and movement stays frozen until Wait_Time ends.
		if (!(Vector3.Distance(base.gameObject.transform.position, Playerobj.transform.position) <= 2.5f))
		{
			base.gameObject.transform.position = Vector3.MoveTowards(base.gameObject.transform.position, Playerobj.transform.position, timeline.deltaTime * speed);
		}
		else
		{
			if (CandoAtt)
			{
				CandoAtt = false;
				StartCoroutine(Wait_Time());
				CanMove = false;
				aipath.enabled = false;
			}
		}
	}

    /// <summary>
    /// The attack phase slows the game, makes the ghost hittable and fully opaque, and runs six
    /// pulses 1.2 s apart, about 7.2 s in all. It then fades the ghost to half alpha, blocks damage
    /// and lets it chase again. WaitForSeconds follows Unity time, not the timeline.
    /// </summary>
    private IEnumerator Wait_Time()
    {
        Game_Manger.game_Manger.Add_Speed = Game_Manger.game_Manger.Low_add_Speed;
        Game_Manger.game_Manger.Speed = Game_Manger.game_Manger.Low_Speed;
        CanInjurd = true;
		GetComponent<SpriteRenderer>().DOFade(1f, 1f);
        for (int i = 0; i < 6; i++)
		{
			// Each pulse grows the ghost to 1.1 over 0.5 s and shrinks it back over 0.5 s, which
			// leaves 0.2 s still before the next pulse. Multiplying by dir keeps the facing.
			base.gameObject.transform.DOScale(new Vector3(1.1f *dir, 1.1f, 0f), 0.5f).OnComplete(delegate
			{
				base.gameObject.transform.DOScale(new Vector3(dir, 1f, 0f), 0.5f);
			});
			yield return new WaitForSeconds(1.2f);
		}
		// From here on Injurd has no effect until another attack phase or Wait_Sleep_No sets
		// CanInjurd again.
		CanInjurd = false;
		GetComponent<SpriteRenderer>().DOFade(0.5f, 0.3f);
        CandoAtt = true;
		CanMove = true;
		aipath.enabled = true;
        // The normal speed comes back once no other ghost is still attacking.
        if (!System.Array.Exists(FindObjectsOfType<Emeny_Ghost>(), g => g != this && !g.CandoAtt))
        {
            Game_Manger.game_Manger.Add_Speed = Game_Manger.game_Manger.Nor_Add_Speed;
            Game_Manger.game_Manger.Speed = Game_Manger.game_Manger.NormSpeed;
        }
    }

	/// <summary>
	/// Resets movement and the attack cooldown, reloads its data through InitData and turns the
	/// ghost toward the player.
	/// </summary>
	public void Defet()
	{
		CanMove = true;
		CandoAtt = true;
		EnemyCtrl.Instance.InitData(EnemyType, this, aipath);
		if (Playerobj == null)
		{
			Playerobj = Player.Instace.Player_Obj;
		}
		TrunToPlayer();
	}

	public void CanMove_emeny()
	{
		CanMove = true;
		aipath.enabled = true;
	}

	/// <summary>
	/// The sprite flips left only when the player is to the left and the ghost is hittable. Unlike
	/// Update, this leaves dir unchanged.
	/// </summary>
	public void TrunToPlayer()
	{
		if (Playerobj != null)
		{
			if (Playerobj.transform.position.x - base.gameObject.transform.position.x < 0f && CanInjurd)
			{
				base.gameObject.transform.localScale = new Vector3(-1f, 1f, 1f);
			}
			else
			{
				base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}
	}

	/// <summary>
	/// EnemyCtrl.EnemyDie receives the city flag, type, YinBiNum, maoliangpro and DiePro.
	/// </summary>
	public void Destory_Enemy()
	{
		EnemyCtrl.Instance.EnemyDie(Is_Main_Ctiy, type, base.gameObject, YinBiNum, maoliangpro, DiePro);
	}
}
