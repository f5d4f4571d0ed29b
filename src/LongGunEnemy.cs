/*
 * Runs an enemy that follows the player through the A* pathfinder and, after DO_True, plays its
 * Att animation whenever it is within 5.8 units and hittable, with a 1 s cooldown. Hits lower
 * Heath and knock it back. Outside the main city and Model1 mode they are also reported to
 * EnemyCtrl.EnemyInjure. A flash coroutine ends a dead enemy through EnemyCtrl.EnemyDie and may
 * offer a new card.
 */
using System.Collections;
using System.Collections.Generic;
using Chronos;
using DG.Tweening;
using Pathfinding;
using UnityEngine;

public class LongGunEnemy : MonoBehaviour, Enemy {
	public bool CanMove = true;

	public int Now_Type = 1;

	public bool doThis;

	public bool CanInjurd = true;

	public bool CandoAtt = true;

	public GameObject Playerobj;

	public Timeline timeline;

	public Animator animator = null;

	public Material material = null;

	public bool Is_Main_Ctiy = false;

	public int type;

	public int EnemyType = 1;

	public AIDestinationSetter AIdestination;

	public AILerp aipath;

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
		material = GetComponent<SpriteRenderer>().material;
		// The pathfinder's target is the cached player transform, so the pathfinder chases the
		// player on its own.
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
		// Damage and knockback still apply in the main city and in Model1 mode. Only the
		// EnemyInjure report is skipped there.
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
			// Destory_Enemy runs first, and this same gameObject is then passed to Add_New_Card.
			Destory_Enemy();
			// The integer Random.Range(0, 10) returns 0 to 9, so a drop happens 1 time in 10, and
			// only while no new card is pending. The card is picked evenly from Can_card_list, and
			// it is withheld when Get_Luck returns true for it.
			if (Card_Manger.Instance.New_Cardslist.Count == 0 && Random.Range(0, 10) < 1)
			{
				List<Cards_Type> can_card_list = Scane_Mess.Instate.Can_card_list;
				Card_Ctrl card_type = can_card_list[Random.Range(0, can_card_list.Count)].card_type;
				if (!Game_Manger.game_Manger.Get_Luck(card_type))
				{
					Card_Manger.Instance.Add_New_Card(base.gameObject, card_type);
				}
			}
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
		// The enemy stays idle until DO_True sets doThis.
		if (!doThis)
		{
			return;
		}
		if (!CanMove)
		{
			return;
		}
		Playerobj = Player.Instace.Player_Obj;
		// Only the sign of x changes. The y scale stays at 1.080544.
		if (Playerobj.transform.position.x - base.gameObject.transform.position.x < 0f && CanInjurd)
		{
			base.gameObject.transform.localScale = new Vector3(-1f, 1.080544f, 1f);
		}
		else
		{
			base.gameObject.transform.localScale = new Vector3(1f, 1.080544f, 1f);
		}
		// Starting an attack turns off CanMove and the pathfinder. Wait_Time only restores
		// CandoAtt, so movement comes back through CanMove_emeny, a knockback completion or Defet.
		if (Vector3.Distance(base.gameObject.transform.position, Playerobj.transform.position) <= 5.8f && CanInjurd)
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

	private IEnumerator Wait_Time()
	{
		yield return new WaitForSeconds(1f);
		CandoAtt = true;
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
	/// Restores movement, reloads its data and turns toward the player. CandoAtt is left as it was.
	/// </summary>
	public void Defet()
	{
		CanMove = true;
		aipath.enabled = true;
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
			if (Playerobj.transform.position.x - base.gameObject.transform.position.x < 0f && CanInjurd)
			{
				base.gameObject.transform.localScale = new Vector3(-1f, 1.080544f, 1f);
			}
			else
			{
				base.gameObject.transform.localScale = new Vector3(1f, 1.080544f, 1f);
			}
		}
	}
}
