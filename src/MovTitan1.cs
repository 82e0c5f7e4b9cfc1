/*
 * Drives an enemy that chases a target transform, attacks it, and dies when its nuca object is
 * gone. Trigger callbacks choose the target and start attack coroutines. Update reads the flags
 * those set (control, movtoplayer, attack, ball) to steer the rigidbody, pick animations and count
 * down the attack cooldown. kill() drops a random coin, adds to a kill total stored in
 * PlayerPrefs, and replaces the enemy with death and blood effects.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MovTitan1 : MonoBehaviour
{
	public virtual void Start()
	{
		playerpos = GameObject.FindGameObjectWithTag("Player").transform;
		// Launches toward the world origin at moveSpeed; from (10,0,0) with moveSpeed 3 this gives
		// velocity (-3,0,0).
		rigidbody.velocity = (new Vector3((0), (0), (0)) - transform.position).normalized * moveSpeed;
	}
	public virtual void Awake()
	{
		// Attack clips sit on layer 2, above Run on layer 1, so an attack overrides running while
		// both play.
		animation["Run"].layer = 1;
		animation["Atk1"].layer = 2;
		animation["Atk2"].layer = 2;
		animation["Atk3"].layer = 2;
		animation["Atk4"].layer = 2;
	}
	public virtual void Update()
	{
		// The total is reread every frame, so kill() increments whatever count is currently
		// stored.
		enemiesmortos = PlayerPrefs.GetInt("inimigosmortos");
		if ((playerpos))
		{
			destinationPosition = playerpos.position;
			destinationDistance = Vector3.Distance(destinationPosition, myTransform.position);
		}
		// Unity treats a destroyed GameObject as null, so destroying nuca elsewhere triggers this
		// death.
		if ((nuca == null))
		{
			kill();
		}
		if ((rigidbody.velocity != Vector3.zero && destinationDistance < 50f))
		{
			animation.CrossFade("Run");
		}
		if (attack)
		{
			// style selects one of the clips Atk1 to Atk4 set up in Awake.
			animation.CrossFade("Atk" + style);
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), (Time.deltaTime * rotspeed));
			Quaternion rotationZ = transform.rotation;
			// Zeroing the quaternion's x and z parts removes pitch and roll, leaving only a turn
			// about the y axis.
			rotationZ.z = 0.0f;
			transform.rotation = rotationZ;
			Quaternion rotationX = transform.rotation;
			rotationX.x = 0.0f;
			transform.rotation = rotationX;
		}
		// The cooldown counts down and is clamped to zero, because OnTriggerStay only attacks when
		// it is exactly 0.
		if ((timetoattack > 0))
		{
			timetoattack -= Time.deltaTime;
		}
		if ((timetoattack < 0))
		{
			timetoattack = 0;
		}
		if ((playerpos && control && movtoplayer))
		{
			animation.CrossFade("Run");
			// Velocity is recomputed toward the target every frame, so the chase follows a moving
			// target.
			Vector3 playerlocation = (playerpos.transform.position - transform.position).normalized * moveSpeed;
			transform.rigidbody.velocity = playerlocation;
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(playerlocation), (Time.deltaTime * rotspeed));
			Quaternion rotationZ = transform.rotation;
			rotationZ.z = 0.0f;
			transform.rotation = rotationZ;
			Quaternion rotationX = transform.rotation;
			rotationX.x = 0.0f;
			transform.rotation = rotationX;
		}
		if (ball == true)
		{
			// After any collision the speed stays tripled in the current direction; with moveSpeed
			// 3 that gives 9.
			Vector3 velball = rigidbody.velocity.normalized * moveSpeed * 3;
			rigidbody.velocity = velball;
		}
		if (playerpos && !object.Equals(playerpos.position, myTransform.position))
		{
			// Adding transform.forward keeps the look vector from being zero when the rigidbody is
			// stopped.
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), (Time.deltaTime * rotspeed));
			Quaternion rotationZ = transform.rotation;
			rotationZ.z = 0.0f;
			transform.rotation = rotationZ;
			Quaternion rotationX = transform.rotation;
			rotationX.x = 0.0f;
			transform.rotation = rotationX;
		}
	}
	public virtual void OnCollisionEnter(Collision colid)
	{
		ball = true;
	}
	public virtual void OnTriggerEnter(Collider coli)
	{
		// Entering either named zone makes that zone's parent the target and starts the chase.
		if (coli.gameObject.name == "AreaNinjasArmas")
		{
			movtoplayer = true;
			playerpos = coli.transform.parent;
		}
		if (coli.gameObject.name == "AreaCitizen")
		{
			movtoplayer = true;
			playerpos = coli.transform.parent;
		}
	}
	public virtual void OnTriggerStay(Collider coli)
	{
		// An attack starts only while control is true and the cooldown is 0. A style outside 1 to
		// 4 only stops the chase.
		if (control && timetoattack == 0 && coli.gameObject.name == "AreaNinjasJutsus")
		{
			movtoplayer = false;
			if (style == 1)
			{
				StartCoroutine(AttackF1());
			}
            if (style == 2)
            {
                StartCoroutine(AttackF2());
            }
            if (style == 3)
            {
                StartCoroutine(AttackF3());
            }
            if (style == 4)
            {
                StartCoroutine(AttackF4());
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
        // Each attack has the same shape. It stops, starts the cooldown, and waits an extra 5 s
        // for a Citizen target. It then flags the attack, spawns atk, and withholds control for 3
        // s before resuming at speed 3.
        transform.rigidbody.velocity = Vector3.zero;
        timetoattack = cooldown;
        if (playerpos.gameObject.tag == "Citizen")
        {
            yield return new WaitForSeconds(5);
        }

        attack = true;
        yield return new WaitForSeconds(animtime);
        attack = false;
        Instantiate(atk, target.transform.position, target.transform.rotation);
        control = false;
        yield return new WaitForSeconds(3);
        control = true;
        moveSpeed = 3;
        transform.rigidbody.velocity = transform.forward * (moveSpeed);
    }

    public virtual IEnumerator AttackF2()
    {
        transform.rigidbody.velocity = Vector3.zero;
        timetoattack = cooldown;
        if (playerpos.gameObject.tag == "Citizen")
        {
            yield return new WaitForSeconds(5);
        }
        attack = true;
        yield return new WaitForSeconds(animtime/2);
        // This style lunges forward at speed 10 halfway through the animation time.
        transform.rigidbody.velocity = transform.forward * (10);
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
        if (playerpos.gameObject.tag == "Citizen")
        {
            yield return new WaitForSeconds(5);
        }
        attack = true;
        yield return new WaitForSeconds(0.23f);
        attack = false;
        Instantiate(atk, target.transform.position, target.transform.rotation);
        control = false;
        yield return new WaitForSeconds(3);
        control = true;
        moveSpeed = 3;
        transform.rigidbody.velocity = transform.forward * (moveSpeed);
    }
    public virtual IEnumerator AttackF4()
    {
        transform.rigidbody.velocity = Vector3.zero;
        timetoattack = cooldown;
        if (playerpos.gameObject.tag == "Citizen")
        {
            yield return new WaitForSeconds(5);
        }
        attack = true;
        // Fires three times, 0.8 s apart, spawning atk at the enemy's own position and nudging it
        // forward each time.
        int i = 0;
        while (i < 3)
        {
            yield return new WaitForSeconds(0.8f);
            transform.rigidbody.velocity = transform.forward * (2);
            Instantiate(atk, transform.position, target.transform.rotation);
            i++;
        }
        attack = false;
        control = false;
        yield return new WaitForSeconds(3);
        control = true;
        moveSpeed = 3;
    }
    public int enemiesmortos;

	public GameObject nuca;

	public GameObject Morteenemy;

	public GameObject nucatraget;

	public GameObject blood;

	public bool control;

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

	/// <summary>
	/// Seconds left before the next attack is allowed; it is reset to cooldown when an attack
	/// starts.
	/// </summary>
	public float timetoattack;

	public float cooldown;

	public float destinationDistance;

	public Vector3 destinationPosition;

	public GameObject[] EspCoinPrefabs;

	public virtual void kill()
	{
		// The integer Random.Range excludes its upper bound, so any prefab index can be picked.
		var Esp = EspCoinPrefabs[Random.Range(0, EspCoinPrefabs.Length)];
		Instantiate(Esp, new Vector3(transform.position.x, (0.5f), transform.position.z), Quaternion.Euler(0, 0, 0));
		enemiesmortos++;
		PlayerPrefs.SetInt("inimigosmortos", enemiesmortos);
		// Destroy takes effect at the end of the frame, so transform is still readable for the
		// spawns below.
		Destroy(gameObject);
		Instantiate(Morteenemy, transform.position, transform.rotation);
		Instantiate(blood, nucatraget.transform.position, transform.rotation);
	}
}
