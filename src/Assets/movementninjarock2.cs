/*
 * Drives an enemy that chases the Player-tagged object by setting its rigidbody velocity, reacts
 * to hits and named trigger zones, and dies once inimigovida is zero or below. Update copies the
 * player's position into destinationPosition at the end of each frame. FixedUpdate steers velocity
 * toward that point while leghtchangeposition is set or the body has stopped. The trigger and
 * collision handlers change flags and counters that Update and FixedUpdate read. Coroutines such
 * as LGpos and kunay set flags for a fixed time and then clear them. The kill count is kept in
 * PlayerPrefs under "inimigosmortos".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = System.Array;
using Object = UnityEngine.Object;

[Serializable]
public class movementninjarock2 : MonoBehaviour
{
	/// <summary>
	/// While true, entering AreaNinjasJutsus does not start kunay; LGpos sets it for about half a
	/// second.
	/// </summary>
	public bool podeatacar;

	/// <summary>
	/// Reloaded from PlayerPrefs every Update, then incremented and written back on death or in
	/// MenosVida, so the count outlives this enemy.
	/// </summary>
	public int enemiesmortos;

	public GameObject explosaoninja;

	public GameObject doton;

	public bool kunfuma;

	public GameObject AttackZetsu;

	public GameObject target;

	public bool atacando;

	/// <summary>
	/// While true, FixedUpdate re-aims velocity at destinationPosition every physics step and
	/// Update clears ball.
	/// </summary>
	public bool leghtchangeposition;

	public Vector3 ab;

	/// <summary>
	/// Hit points: NormalAtk subtracts one, PlayersAtaqueColisor sets zero, and finalconfusion
	/// resets to 2.
	/// </summary>
	public int inimigovida;

	public Transform Player;

	public GameObject Playerr;

	public Transform myTransform;

	public float destinationDistance;

	public Vector3 destinationPosition;

	/// <summary>
	/// Current chase speed; Update clamps it to at most speed, and several effects hold it at 0.1.
	/// </summary>
	public float moveSpeed;

	public float speed;

	public float x;

	public float xx;

	public float z;

	public Vector3 loc;

	public bool ataque;

	/// <summary>
	/// When set, FixedUpdate triples the speed along the current direction; every collision and
	/// kunay set it.
	/// </summary>
	public bool ball;

	public bool andardirAtena;

	public GameObject[] EspCoinPrefabs;

	public Vector3 velo;

	public bool confusion;

	/// <summary>
	/// Counts down only while confusion is true; once it drops below zero finalconfusion runs.
	/// </summary>
	public float confusiontime;

	public float confusiontimecooldown;

	public GameObject ConfusionObj;

	/// <summary>
	/// Becomes 1 after the first Ground contact, so the height snap runs only once.
	/// </summary>
	public int t;

	public movementninjarock2()
	{
	}

	/// <summary>
	/// Caches the player object and transform, and puts Jut on layer 3 above Run on layer 0, so the
	/// Jut crossfade overrides running.
	/// </summary>
	public virtual void Awake()
	{
		this.Playerr = GameObject.FindGameObjectWithTag("Player") as GameObject;
		this.Player = GameObject.FindGameObjectWithTag("Player").transform;
		this.animation["Run"].layer = (int)0;
		this.animation["Jut"].layer = (int)3;
		this.animation["Jut"].speed = 1;
	}

	/// <summary>
	/// Launches toward destinationPosition's inspector value, because Update has not yet copied the
	/// player position in.
	/// </summary>
	public virtual void Start()
	{
		Vector3 velocity = destinationPosition - this.transform.position;
		this.rigidbody.velocity = velocity.normalized * moveSpeed;
	}

	public virtual void FixedUpdate()
	{
		bool flag3 = true;
		if (leghtchangeposition == flag3)
		{
			Vector3 velocity = destinationPosition - this.transform.position;
			this.rigidbody.velocity = velocity.normalized * moveSpeed * 1.5f;
		}

		// Runs after the steering above, so when both flags are set the steered direction keeps
		// the tripled speed, e.g. moveSpeed 4 gives 12.
		if (ball)
		{
			Vector3 a = this.rigidbody.velocity.normalized * moveSpeed * 3;
			this.rigidbody.velocity = a;
		}

		// A stopped body is restarted toward the target; at zero distance the normalized vector is
		// zero, so it stays put.
		if (this.rigidbody.velocity == Vector3.zero)
		{
			Vector3 velocity = destinationPosition - this.transform.position;
			this.rigidbody.velocity = velocity.normalized * moveSpeed * 1.5f;
		}
	}

	public virtual void Update()
	{
		this.velo = this.rigidbody.velocity;
		enemiesmortos = PlayerPrefs.GetInt("inimigosmortos");
		// moveSpeed is forced to 0.1 each frame here; 0.1 is not below 0.1, so the CombatPose_004
		// branch below does not fire from this.
		if (kunfuma == true)
		{
			this.animation.CrossFade("Jut");
			moveSpeed = 0.1f;
		}

		if (leghtchangeposition == true)
		{
			ball = false;
		}

		if (atacando == true)
		{
			this.animation.Play("ComboK_001");
		}

		if (confusion)
		{
			this.confusiontime -= Time.deltaTime;
			moveSpeed = 0.1f;
		}

		// Once confusiontime is negative, finalconfusion clears confusion and the timer is pinned
		// to 0, so this fires on a single frame.
		if (!(confusiontime >= 0))
		{
			finalconfusion();
			confusiontime = 0;
		}

		// Spawns a random EspCoinPrefabs entry at height 0.5 plus explosaoninja, stores the raised
		// kill count, then destroys the object; Destroy applies at frame end, so the rest of
		// Update still runs.
		if (inimigovida <= 0)
		{
			GameObject clone = EspCoinPrefabs[UnityEngine.Random.Range(0, Extensions.get_length(EspCoinPrefabs))] as GameObject;
			UnityEngine.Object.Instantiate(clone, new Vector3(this.transform.position.x, 0.5f, this.transform.position.z), this.transform.rotation);
			UnityEngine.Object.Instantiate(explosaoninja, this.transform.position, this.transform.rotation);
			enemiesmortos++;
			PlayerPrefs.SetInt("inimigosmortos", enemiesmortos);
			UnityEngine.Object.Destroy(this.gameObject);
		}

		if (!(moveSpeed >= 0.1f))
		{
			this.animation.Play("CombatPose_004");
		}

		this.z = this.rigidbody.velocity.z;

		if (!(moveSpeed <= speed))
		{
			moveSpeed = speed;
		}

		if (ataque && !(destinationDistance >= 50.0f))
		{
			this.animation.Play("Run");
		}

		// Checked after the earlier plays, so above speed 1 Run at triple speed wins for this
		// frame.
		if (!(moveSpeed <= 1))
		{
			this.animation.Play("Run");
			this.animation["Run"].speed = 3;
		}

		if (Player)
		{
			this.loc = Player.transform.position;
		}

		// Uses the previous frame's target, because destinationPosition is refreshed from loc only
		// at the end of Update.
		destinationDistance = Vector3.Distance(destinationPosition, myTransform.position);
		// Within 20 units a new atacar starts every frame, so ataque stays true while in range and
		// for one second after.
		if (!(destinationDistance >= 20.0f))
		{
			StartCoroutine(atacar());
		}

		// Beyond 40 units every animation on the component is stopped.
		if (!(destinationDistance <= 40.0f))
		{
			this.animation.Stop();
		}

		this.destinationPosition = this.loc;
		if (!RuntimeServices.EqualityOperator(Player, myTransform.position))
		{
			// Turns the enemy to face its direction of travel.
			this.transform.rotation = Quaternion.LookRotation(this.rigidbody.velocity.normalized);
		}
	}

	/// <summary>
	/// Each run holds ataque true for one second; overlapping runs each clear it when their own
	/// second ends.
	/// </summary>
	public virtual IEnumerator atacar()
	{
		this.ataque = true;
		yield return new WaitForSeconds(1);
		this.ataque = false;
	}

	/// <summary>
	/// NormalAtk also plays StunHit and spawns ConfusionObj only if the enemy survives; any trigger
	/// entry starts andardirecaoatena.
	/// </summary>
	public virtual void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag == "PlayersAtaqueColisor")
		{
			inimigovida = 0;
		}

		if (hit.gameObject.tag == "NormalAtk")
		{
			this.animation.CrossFade("StunHit");
			inimigovida--;
			confusiontime = confusiontimecooldown;
			if (inimigovida > 0)
			{
				Object.Instantiate(ConfusionObj, this.transform.position, this.transform.rotation);
			}
		}

		StartCoroutine(andardirecaoatena());
		if (hit.name == "AreaNinjasMoverProPlayer")
		{
			StartCoroutine(LGpos());
		}

		if (hit.name == "AreaNinjasJutsus")
		{
			if (!podeatacar)
			{
				if (!confusion)
				{
					StartCoroutine(kunay());
				}
			}
		}
	}

	/// <summary>
	/// Applies the same damage rules as the trigger handler, without StunHit, and sets ball on
	/// every collision.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "PlayersAtaqueColisor")
		{
			Debug.Log("ADADADADAD");
			inimigovida = 0;
		}

		if (collision.gameObject.tag == "NormalAtk")
		{
			inimigovida--;
			confusiontime = confusiontimecooldown;
			if (inimigovida > 0)
			{
				Object.Instantiate(ConfusionObj, this.transform.position, this.transform.rotation);
			}
		}

		this.ball = true;
		if (collision.gameObject.tag == "Atena")
		{
			Debug.Log("MMMMMMMMMMMMMMMMMMMMMMMMMMAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAATTTTTTTTTTTTTTTTTTTTTTTTOOOOOOOOOOOOOOOOOOUuuuuuuuuuuuuuuu");
		}

		if (collision.gameObject.tag == "Player")
		{
			this.ball = true;
			Hit();
		}

		// On the first Ground contact, moves the enemy to the player's height and freezes Y
		// position and all rotation, keeping the chase on a flat plane.
		if (collision.gameObject.name == "Ground" && t == 0)
		{
			float y = Player.transform.position.y;
			Vector3 position;
			Vector3 v = this.transform.position;
			v.y = y;
			position = v;
			this.transform.position = position;
			this.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			t = 1;
		}

		// These four names set y velocity to 0: Up sets z to -30, Down to +30, and Right and Left
		// set x to x or xx and add 10 to z.
		if (collision.gameObject.name == "GroundedUp")
		{
			this.rigidbody.velocity = new Vector3(this.rigidbody.velocity.x, 0, -30);
		}

		if (collision.gameObject.name == "GroundedRight")
		{
			this.rigidbody.velocity = new Vector3(this.x, 0, this.rigidbody.velocity.z + 10);
		}

		if (collision.gameObject.name == "GroundedLeft")
		{
			this.rigidbody.velocity = new Vector3(this.xx, 0, this.rigidbody.velocity.z + 10);
		}

		if (collision.gameObject.name == "GroundedDown")
		{
			this.rigidbody.velocity = new Vector3(this.rigidbody.velocity.x, 0, 30);
		}
	}

	public virtual void Ignore()
	{
	}

	/// <summary>
	/// Re-enables the collider after one second.
	/// </summary>
	public virtual IEnumerator active()
	{
		yield return new WaitForSeconds(1);
		this.collider.enabled = true;
	}

	public virtual void Hit()
	{
	}

	public virtual IEnumerator andardirecaoatena()
	{
		this.andardirAtena = true;
		yield return new WaitForSeconds(0.5f);
		this.andardirAtena = false;
	}

	public virtual void OnDestroy()
	{
	}

	/// <summary>
	/// Slows to 0.1 and blocks kunay for half a second, then restores speed; WaitForSeconds(0)
	/// still yields, so the flags clear a frame later.
	/// </summary>
	public virtual IEnumerator LGpos()
	{
		this.moveSpeed = 0.1f;
		this.leghtchangeposition = true;
		podeatacar = true;
		yield return new WaitForSeconds(0.5f);
		this.moveSpeed = speed;
		yield return new WaitForSeconds(0);
		this.leghtchangeposition = false;
		podeatacar = false;
	}

	/// <summary>
	/// Sets kunfuma and leghtchangeposition, spawns doton at target after 0.7 s unless confusion
	/// began, then after 0.3 s more restores speed and sets ball.
	/// </summary>
	public virtual IEnumerator kunay()
	{
		if (!confusion)
		{
			this.kunfuma = true;
			this.leghtchangeposition = true;
			yield return new WaitForSeconds(0.7f);
			if (!confusion)
			{
				Object.Instantiate(doton, target.transform.position, target.transform.rotation);
			}

			this.leghtchangeposition = false;
			yield return new WaitForSeconds(0.3f);
			this.kunfuma = false;
			this.moveSpeed = speed;
			this.ball = true;
		}
	}

	/// <summary>
	/// Ends confusion by restoring inimigovida to 2 and moveSpeed to speed.
	/// </summary>
	public virtual void finalconfusion()
	{
		confusion = false;
		inimigovida = 2;
		moveSpeed = speed;
	}

	/// <summary>
	/// Spawns a random coin at height 7 with no rotation and counts a kill, without changing
	/// inimigovida or destroying the enemy.
	/// </summary>
	public virtual void MenosVida()
	{
		GameObject clone = EspCoinPrefabs[UnityEngine.Random.Range(0, Extensions.get_length(EspCoinPrefabs))] as GameObject;
		UnityEngine.Object.Instantiate(clone, new Vector3(this.transform.position.x, 7, this.transform.position.z), Quaternion.Euler(0, 0, 0));
		enemiesmortos++;
		PlayerPrefs.SetInt("inimigosmortos", enemiesmortos);
	}

	public virtual void Main()
	{
	}
}
