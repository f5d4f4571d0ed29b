/*
 * Runs an elite enemy with a world-space health bar and name label. It follows the player by
 * pathfinding and, after DO_True, attacks within 5.1 units with a 1 s cooldown. Once Heath falls
 * to 1 or less it turns red and its speed becomes 3.5. Each hit shows the bar, tweens it and fades
 * it out. Death goes through EnemyCtrl.EnemyDie with a 1-in-10 card drop.
 */
using System.Collections;
using System.Collections.Generic;
using Chronos;
using DG.Tweening;
using Pathfinding;
using UnityEngine;
using UnityEngine.UI;

public class NormalEmenyJingying : MonoBehaviour, Enemy {
	public bool CanMove = true;

	public int Now_Type = 1;

	public bool doThis;

	public GameObject Playerobj;

	public Timeline timeline;

	public Animator animator = null;

	public Material material = null;

	public bool Is_Main_Ctiy = false;

	public int type;

	public bool CandoAtt = true;

	public int EnemyType = 1;

	public Image back;

	public Image boold;

	public Image boold_huanchong;

	public Text name;

	public AIDestinationSetter AIdestination;

	public AILerp aipath;

	public bool CanInjurd = true;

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
		// This replaces any timeline assigned in the inspector with the one on this object.
		timeline = GetComponent<Timeline>();
		animator = GetComponent<Animator>();
		material = GetComponent<SpriteRenderer>().material;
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
		// For example, Heath 5 hit for 4 leaves 1, which triggers the red tint and speed 3.5. A
		// killing hit passes through this step too, just before death.
		if (Heath <= 1)
		{
			speed = 3.5f;
			GetComponent<SpriteRenderer>().DOColor(Color.red, 0.1f);
		}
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

	private IEnumerator Injurd_Dododo()
	{
		// The bar and its backing become visible at once on every hit. A later hit cancels nothing
		// already running, but it re-shows the bar.
		boold.GetComponent<Image>().DOFade(1f, 0.01f);
		boold_huanchong.GetComponent<Image>().DOFade(1f, 0.01f);
		back.GetComponent<Image>().DOFade(1f, 0.01f);
		yield return new WaitForSeconds(0.08f);
		material.SetFloat("_FlashAmount", 1f);
		yield return new WaitForSeconds(0.01f);
		material.SetFloat("_FlashAmount", 0f);
		// Both bars get the same fixed amount added to their X scale, the main bar over 0.1 s and
		// the buffer bar over 0.2 s. When the buffer bar finishes, all three images are set opaque
		// and fade out over 5 s.
		boold.GetComponent<RectTransform>().DOScaleX(boold.GetComponent<RectTransform>().localScale.x + 0.0012857142f, 0.1f);
		boold_huanchong.GetComponent<RectTransform>().DOScaleX(boold_huanchong.GetComponent<RectTransform>().localScale.x + 0.0012857142f, 0.2f).OnComplete(delegate
		{
			boold.GetComponent<Image>().DOFade(1f, 0f);
			boold_huanchong.GetComponent<Image>().DOFade(1f, 0f);
			back.GetComponent<Image>().DOFade(1f, 0f);
			boold.GetComponent<Image>().DOFade(0f, 5f);
			boold_huanchong.GetComponent<Image>().DOFade(0f, 5f);
			back.GetComponent<Image>().DOFade(0f, 5f);
		});
		if (Heath <= 0)
		{
			Destory_Enemy();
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
		if (!doThis)
		{
			return;
		}
		if (!CanMove)
		{
			return;
		}
		Playerobj = Player.Instace.Player_Obj;
		if (Playerobj.transform.position.x - base.gameObject.transform.position.x < 0f && CanInjurd)
		{
			base.gameObject.transform.localScale = new Vector3(-1f, 1.080544f, 1f);
			// The label is a child of the flipped body, so its negative x cancels the parent's -1.
			// World x = -1 × -0.002612652 = +0.002612652, which keeps the text unmirrored.
			name.transform.localScale = new Vector3(-0.002612652f, 0.002612652f, 0f);
		}
		else
		{
			name.transform.localScale = new Vector3(0.002612652f, 0.002612652f, 0f);
			base.gameObject.transform.localScale = new Vector3(1f, 1.080544f, 1f);
		}
		// An attack turns off CanMove and the pathfinder, and Wait_Time only restores CandoAtt.
		if (Vector3.Distance(base.gameObject.transform.position, Playerobj.transform.position) <= 5.1f && CanInjurd)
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
	/// Restores movement, reloads its data through InitData and turns the body and label toward the
	/// player.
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
				name.transform.localScale = new Vector3(-0.002612652f, 0.002612652f, 0f);
			}
			else
			{
				base.gameObject.transform.localScale = new Vector3(1f, 1.080544f, 1f);
				name.transform.localScale = new Vector3(0.002612652f, 0.002612652f, 0f);
			}
		}
	}
}
