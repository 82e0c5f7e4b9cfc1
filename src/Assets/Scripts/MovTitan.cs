/*
 * Simpler variant of the same enemy body: it drifts toward the world origin, chases while inside a
 * weapon area, and runs one of four timed attacks chosen by style while inside a jutsu area.
 * Update handles the shared kill counter, run and attack animation, the cooldown countdown,
 * chasing and the speed boost after a collision. Each attack sets timetoattack to cooldown and
 * suspends control for three seconds after striking. Destroying nuca makes kill drop a coin,
 * corpse and blood and update the counter.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections;

[System.Serializable]
public class MovTitan : MonoBehaviour
{
	public bool control;

	public int enemiesmortos;

	public GameObject nuca;

	public GameObject Morteenemy;

	public GameObject nucatraget;

	public GameObject blood;

	/// <summary>
	/// Not assigned in this class; the coroutine and Atk clip follow its value, and values outside
	/// 1 to 4 start no attack.
	/// </summary>
	public int style;

	public bool ball;

	public GameObject atk;

	public GameObject atkeffect;

	public bool movtoplayer;

	public Transform playerpos;

	public Transform myTransform;

	public float moveSpeed;

	public float rotspeed;

	public GameObject target;

	public bool attack;

	public float animtime;

	public float timetoattack;

	public float cooldown;

	public float destinationDistance;

	public Vector3 destinationPosition;

	public GameObject[] EspCoinPrefabs;

	public virtual void Start()
	{
		playerpos = GameObject.FindGameObjectWithTag("Player").transform;
		// Initial push toward the world origin; a body already at the origin gets zero velocity,
		// since a normalized zero vector is zero.
		rigidbody.velocity = (new Vector3(0, 0, 0) - transform.position).normalized * moveSpeed;
	}

	public virtual void Awake()
	{
		// Attacks on layer 2 override Run on layer 1 when crossfaded.
		animation["Run"].layer = 1;
		animation["Atk1"].layer = 2;
		animation["Atk2"].layer = 2;
		animation["Atk3"].layer = 2;
		animation["Atk4"].layer = 2;
	}

	public virtual void Update()
	{
		// Counter shared through PlayerPrefs and reread each frame, so kill adds to the latest
		// total.
		enemiesmortos = PlayerPrefs.GetInt("inimigosmortos");
		if (playerpos)
		{
			destinationPosition = playerpos.position;
			destinationDistance = Vector3.Distance(destinationPosition, myTransform.position);
		}
		// A destroyed nuca also compares equal to null, which triggers death.
		if (nuca == null)
		{
			kill();
		}
		if (rigidbody.velocity != Vector3.zero)
		{
			if (destinationDistance >= 50)
			{
				
			}
			else
			{
				animation.CrossFade("Run");
			}
		}
		if (attack)
		{
			animation.CrossFade("Atk" + style);
			// Adding forward keeps the look vector nonzero at rest; zeroing x and z leaves only a
			// turn about the vertical axis.
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), Time.deltaTime * rotspeed);
			Quaternion rotation = transform.rotation;
			rotation.z = 0;
			transform.rotation = rotation;
			rotation = transform.rotation;
			rotation.x = 0;
			transform.rotation = rotation;
		}
		if (timetoattack > 0)
			timetoattack -= Time.deltaTime;
		// Must reach exactly zero for the == 0 check in OnTriggerStay.
		if (timetoattack < 0)
			timetoattack = 0;
		if (playerpos)
		{
			if (control)
			{
				if (movtoplayer)
				{
					animation.CrossFade("Run");
					// Velocity is set directly each frame, e.g. a target 10 units away along x
					// with moveSpeed 3 gives (3,0,0).
					var pos = (playerpos.transform.position - transform.position).normalized * moveSpeed;
					transform.rigidbody.velocity = pos;
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pos), Time.deltaTime * rotspeed);
					Quaternion rotation = transform.rotation;
					rotation.z = 0;
					transform.rotation = rotation;
					rotation = transform.rotation;
					rotation.x = 0;
					transform.rotation = rotation;
				}
			}
		}
		if (ball)
		{
			// After any collision the speed is held at three times moveSpeed with the direction
			// kept.
			var velball = rigidbody.velocity.normalized * moveSpeed * 3;
			rigidbody.velocity = velball;
		}
		if (playerpos && !RuntimeServices.EqualityOperator(playerpos.position, myTransform.position))
		{
			Quaternion targetRotation = default(Quaternion);
			targetRotation = Quaternion.LookRotation(playerpos.position - myTransform.position);
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), Time.deltaTime * rotspeed);
			Quaternion rotation = transform.rotation;
			rotation.z = 0;
			transform.rotation = rotation;
			rotation = transform.rotation;
			rotation.x = 0;
			transform.rotation = rotation;
		}
	}

	public virtual void OnCollisionEnter(Collision colid)
	{
		ball = true;
	}

	public virtual void OnTriggerEnter(Collider coli)
	{
		// Only enables chasing; playerpos and style stay as they are.
		if (coli.gameObject.name == "AreaNinjasArmas")
		{
			movtoplayer = true;
		}
	}

	public virtual void OnTriggerStay(Collider coli)
	{
		if (control)
		{
			if (timetoattack == 0)
			{
				if (coli.gameObject.name == "AreaNinjasJutsus")
				{
					// Ends chasing so Update doesn't overwrite the velocity the attack sets.
					movtoplayer = false;
					if (style == 1)
						StartCoroutine(AttackF1());
					if (style == 2)
						StartCoroutine(AttackF2());
					if (style == 3)
						StartCoroutine(AttackF3());
					if (style == 4)
						StartCoroutine(AttackF4());
				}
			}
		}
	}

	public virtual void OnTriggerExit(Collider coli)
	{
		if (coli.gameObject.name == "AreaNinjasArmas")
		{
			movtoplayer = false;
		}
	}

	public virtual IEnumerator AttackF1()
	{
		// Setting the cooldown first stops later OnTriggerStay frames from starting another
		// attack, as long as cooldown is positive.
		timetoattack = cooldown;
		transform.rigidbody.velocity = Vector3.zero;
		attack = true;
		yield return new WaitForSeconds(animtime);
		attack = false;
		Instantiate(atk, target.transform.position, target.transform.rotation);
		control = false;
		yield return new WaitForSeconds(3);
		control = true;
		// moveSpeed stays 3 from here on, whatever it was before.
		moveSpeed = 3;
		transform.rigidbody.velocity = transform.forward * moveSpeed;
	}

	public virtual IEnumerator AttackF2()
	{
		transform.rigidbody.velocity = Vector3.zero;
		timetoattack = cooldown;
		attack = true;
		yield return new WaitForSeconds(animtime / 2);
		transform.rigidbody.velocity = transform.forward * 10;
		attack = false;
		Instantiate(atk, target.transform.position, target.transform.rotation);
		control = false;
		yield return new WaitForSeconds(3);
		control = true;
		moveSpeed = 3;
	}

	public virtual IEnumerator AttackF3()
	{
		transform.rigidbody.velocity = Vector3.zero;
		timetoattack = cooldown;
		attack = true;
		yield return new WaitForSeconds(0.23f);
		attack = false;
		Instantiate(atk, target.transform.position, target.transform.rotation);
		control = false;
		yield return new WaitForSeconds(3);
		control = true;
		moveSpeed = 3;
		transform.rigidbody.velocity = transform.forward * moveSpeed;
	}

	public virtual IEnumerator AttackF4()
	{
		transform.rigidbody.velocity = Vector3.zero;
		timetoattack = cooldown;
		attack = true;
		var i = 0;
		// Three hits 0.8 s apart, each nudging forward at speed 2 and spawning atk at this body.
		while (i < 3)
		{
			yield return new WaitForSeconds(0.8f);
			transform.rigidbody.velocity = transform.forward * 2;
			Instantiate(atk, transform.position, target.transform.rotation);
			i++;
		}
		attack = false;
		control = false;
		yield return new WaitForSeconds(3);
		control = true;
		moveSpeed = 3;
	}

	public virtual void kill()
	{
		// Random.Range with ints excludes the upper bound; an empty array throws.
		GameObject Esp = EspCoinPrefabs[Random.Range(0, EspCoinPrefabs.Length)];
		Instantiate(Esp, new Vector3(transform.position.x, 0.5f, transform.position.z), Quaternion.Euler(0, 0, 0));
		enemiesmortos++;
		PlayerPrefs.SetInt("inimigosmortos", enemiesmortos);
		// Destroy is deferred to the end of the frame, so transform still works for the spawns
		// below.
		Destroy(gameObject);
		Instantiate(Morteenemy, transform.position, transform.rotation);
		Instantiate(blood, nucatraget.transform.position, transform.rotation);
	}

	public virtual void Main()
	{
	
	}
}
