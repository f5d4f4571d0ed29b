/*
 * Runs a basic melee enemy. Once DO_True has been called, it follows the player by pathfinding and
 * plays Att within 5.08 units while hittable, with a 1 s cooldown. Hits lower Heath, knock it back
 * and are reported to EnemyCtrl.EnemyInjure outside the main city and Model1 mode. The flash
 * coroutine ends a dead enemy through EnemyCtrl.EnemyDie. Defet resets the most state of these
 * enemies, including doThis.
 */
using System.Collections;
using Chronos;
using DG.Tweening;
using Pathfinding;
using UnityEngine;

public class Normal_Enemy : MonoBehaviour, Enemy {
	/// <summary>
	/// Set in Start and, if still null, in Defet. Update never refreshes it.
	/// </summary>
	private GameObject Playerobj;

	public Animator animator = null;

	private Material material = null;

	public Timeline timeline;

	public AIDestinationSetter AIdestination;

	public AILerp aipath;

	public bool Is_Main_Ctiy = false;

	public int type;

	public int EnemyType = 1;

	public bool CanMove = true;

	public int Now_Type = 1;

	public bool doThis;

	public bool CanInjurd = true;

	public bool CandoAtt = true;

	public int DiePro { get; set; }
	public float speed { get; set; }
	public bool maoliangpro { get; set; }
	public int At { get; set; }
	public int Attack { get; set; }
	public int Heath { get; set; }
	public int[] YinBiNum { get; set; }

	private void Awake()
	{
		Attack = At;
	}

	private void Start()
	{
		Playerobj = Player.Instace.Player_Obj;
		animator = GetComponent<Animator>();
		material = base.GetComponent<SpriteRenderer>().material;
		AIdestination.target = Playerobj.transform;
		EnemyCtrl.Instance.InitData(EnemyType, this, aipath);
	}

	public void Injurd(int Att, bool isCard)
	{
		if (!CanInjurd)
		{
			return;
		}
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
		// Damage still applies here. Only the EnemyInjure report is skipped.
		if (Is_Main_Ctiy || Game_Manger.game_Manger.Is_Model1)
		{
			return;
		}
		EnemyCtrl.Instance.EnemyInjure(DiePro, Att, base.transform.position);
	}

	private IEnumerator Injurd_Dododo()
	{
		yield return new WaitForSeconds(0.08f);
		material.SetFloat("_FlashAmount", 1f);
		yield return new WaitForSeconds(0.01f);
		material.SetFloat("_FlashAmount", 0f);
		if (Heath <= 0)
		{
			Destory_Enemy();
		}
	}

	public void DO_True()
	{
		doThis = true;
	}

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
		if (!doThis)
		{
			return;
		}
		if (!CanMove)
		{
			return;
		}
		// Facing is refreshed every frame the enemy can move.
		TrunToPlayer();
		if (Vector3.Distance(base.gameObject.transform.position, Playerobj.transform.position) <= 5.08f && CanInjurd)
		{
			if (CandoAtt)
			{
				CandoAtt = false;
				animator.SetTrigger("Att");
				StartCoroutine(Wait_Time());
				CanMove = false;
				aipath.enabled = false;
			}
		}
	}

	/// <summary>
	/// The pathfinder comes back after the cooldown, but CanMove stays false, so Update keeps
	/// returning early until CanMove_emeny, a knockback completion or Defet sets it.
	/// </summary>
	private IEnumerator Wait_Time()
	{
		yield return new WaitForSeconds(1f);
		CandoAtt = true;
		aipath.enabled = true;
	}

	public void CanMove_emeny()
	{
		CanMove = true;
		aipath.enabled = true;
	}

	public void Destory_Enemy()
	{
		EnemyCtrl.Instance.EnemyDie(Is_Main_Ctiy, type, base.gameObject, YinBiNum, maoliangpro, DiePro);
	}

	/// <summary>
	/// Clears doThis, so a reused enemy stays idle until DO_True is called again. It also restores
	/// hittability, the cooldown, the pathfinder and its destination setter before InitData.
	/// </summary>
	public void Defet()
	{
		CanMove = true;
		CandoAtt = true;
		doThis = false;
		aipath.enabled = false;
		aipath.enabled = true;
		CanInjurd = true;
		AIdestination.enabled = true;
		EnemyCtrl.Instance.InitData(EnemyType, this, aipath);
		if (Playerobj == null)
		{
			Playerobj = Player.Instace.Player_Obj;
		}
		TrunToPlayer();
	}

	public void TrunToPlayer()
	{
		if (Playerobj != null)
		{
			// Only the sign of x changes, so the 0.83 by 0.9 size is kept in both directions.
			if (Playerobj.transform.position.x - base.gameObject.transform.position.x < 0f && CanInjurd)
			{
				base.gameObject.transform.localScale = new Vector3(-0.83f, 0.9f, 1f);
			}
			else
			{
				base.gameObject.transform.localScale = new Vector3(0.83f, 0.9f, 1f);
			}
		}
	}
}
