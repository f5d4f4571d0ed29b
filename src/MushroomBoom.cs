/*
 * Runs a mushroom enemy that follows the player by pathfinding and starts its zbBoom animation on
 * contact with the player or when hit. It stops chasing on contact, and a hit also schedules baoz,
 * which calls Boom2 on the first child's Boom component. DDDDes and Destory_Enemy deactivate the
 * object and ask Ctrl_Creat to recheck the map. Defet prepares a reused one.
 */
using Chronos;
using DG.Tweening;
using Pathfinding;
using UnityEngine;

public class MushroomBoom : MonoBehaviour, Enemy {
	public bool CanInjurd = true;

	public int EnemyType = 1;

	public bool doThis;

	public GameObject Playerobj;

	public Timeline timeline;

	public Animator animator = null;

	public GameObject emenybens;

	public bool iszbBoom = false;

	public AIDestinationSetter AIdestination;

	public AILerp aipath;

	public SpriteRenderer SpriteRend;

	public int DiePro { get; set; }
	public float speed { get; set; }
	public bool maoliangpro { get; set; }
	public int At { get; set; }
	public int Attack { get; set; }
	public int Heath { get; set; }
	public int[] YinBiNum { get; set; }

	private void Start()
	{
		// The animator belongs to this named child, not to the root object.
		emenybens = base.gameObject.transform.Find("蘑菇炸弹").gameObject;
		Playerobj = Player.Instace.Player_Obj;
		animator = emenybens.GetComponent<Animator>();
		AIdestination.target = Playerobj.transform;
		EnemyCtrl.Instance.InitData(EnemyType, this, aipath);
	}

	public void DDDDes()
	{
		base.gameObject.SetActive(value: false);
		Ctrl_Creat.ctrl.Cheak_Map();
	}

	private void Update()
	{
		if (aipath != null)
		{
			aipath.timede = timeline.deltaTime;
		}
		// Once iszbBoom is set, the facing freezes.
		if (!iszbBoom)
		{
			if (Playerobj.transform.position.x - base.transform.position.x < 0f && CanInjurd)
			{
				base.transform.localScale = new Vector3(-0.83f, 0.9f, 1f);
			}
			else
			{
				base.transform.localScale = new Vector3(0.83f, 0.9f, 1f);
			}
		}
	}

	/// <summary>
	/// Contact is detected by a name containing "Player". The enemy then stops its pathfinder and
	/// sets speed to 0.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.name.Contains("Player"))
		{
			iszbBoom = true;
			aipath.enabled = false;
			animator.SetBool("zbBoom", value: true);
			speed = 0f;
		}
	}

	public void baoz()
	{
		base.gameObject.transform.GetChild(0).GetComponent<Boom>().Boom2();
	}

	/// <summary>
	/// A hit starts the zbBoom animation and queues baoz 2 s later through Invoke, which uses Unity
	/// time rather than the timeline.
	/// </summary>
	public void Injurd(int num, bool isCard)
	{
		animator.SetBool("zbBoom", value: true);
		Invoke("baoz", 2f);
	}

	/// <summary>
	/// This one counts the kill in Total itself and deactivates the object, instead of going
	/// through EnemyCtrl.EnemyDie.
	/// </summary>
	public void Destory_Enemy()
	{
		Total.total.Emeny_num++;
		base.gameObject.SetActive(value: false);
		Ctrl_Creat.ctrl.Cheak_Map();
	}

	public void Defet()
	{
		// A reused mushroom starts unexploded, with no blast left pending from its last life.
		iszbBoom = false;
		CancelInvoke("baoz");
		aipath.enabled = false;
		aipath.enabled = true;
		EnemyCtrl.Instance.InitData(EnemyType, this, aipath);
		if (Playerobj == null)
		{
			Playerobj = Player.Instace.Player_Obj;
		}
		TrunToPlayer();
		// A zero-length fade sets the sprite fully opaque right away.
		SpriteRend.DOFade(1f, 0f);
	}

	public void TrunToPlayer()
	{
		if (Playerobj != null)
		{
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
