/*
 * A chasing enemy with the same hit, confusion, death and jutsu logic as the non-suffixed version,
 * but it steers its Rigidbody in FixedUpdate at the physics rate. Update keeps the timers,
 * animations, destination tracking and facing. The steering reads destinationPosition, moveSpeed,
 * ball and leghtchangeposition, which Update and the coroutines write. It uses the "Run" and "Jut"
 * clips, drops its death coin at height 0.5 and stops animating beyond 40 units.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class movementninjaWeapon1 : MonoBehaviour
{
	public bool podeatacar = false;
	public int enemiesmortos;
	public GameObject explosaoninja;
	public GameObject[] doton = new GameObject[2];
	public bool kunfuma = false;
	public GameObject AttackZetsu;
	public GameObject target;
	public bool atacando;
	public bool leghtchangeposition;
	public Vector3 ab;
	/// <summary>
	/// A NormalAtk hit takes one point. At 1 the enemy is confused and slowed, and at 0 it is
	/// destroyed on the next Update. finalconfusion resets it to 2.
	/// </summary>
	public int inimigovida;
	public Transform Player;
	public GameObject Playerr;
	//Transform
	public Transform myTransform;
	//Initial Distance to target
	public float destinationDistance;
	//Target position
	public Vector3 destinationPosition;
	public float moveSpeed;
	public float speed;
	public float x;
	public float xx;
	public float z;
	public Vector3 loc;
	public bool ataque;
	public bool ball = false;
	public bool andardirAtena = false;
	public GameObject[] EspCoinPrefabs;
	public Vector3 velo;
	public bool confusion = false;
	public float confusiontime = 0f;
	public float confusiontimecooldown;
	public GameObject ConfusionObj;
	/// <summary>
	/// Makes the "Ground" height snap happen only on the first contact.
	/// </summary>
	public int t;
	
	public void Awake()
	{	
		// An object tagged "Player" must exist when Awake runs.
		Playerr = GameObject.FindGameObjectWithTag("Player");
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		// Jut is on a higher layer than Run, so it takes precedence while both play.
		animation["Run"].layer = 0;
		animation["Jut"].layer = 3;
		
		animation["Jut"].speed = 1f;
	
	}	
	//It is called after the objects are initialized.
	//Our destination the same always, the player position.
	public void Start () {		
		//Constant uniform speed in direction of destination axis		
		//Vector3 is 3d vector, so like this our enemy speed is iqual in all axis.
		rigidbody.velocity = (destinationPosition - transform.position).normalized * moveSpeed;		
	}
	/// <summary>
	/// Runs at the physics rate, separate from the animation and timer logic in Update.
	/// </summary>
	public void FixedUpdate () {
		if(leghtchangeposition == true)
		{			
			// While LGpos or kunay holds the flag, the enemy heads straight for the destination at
			// 1.5 times moveSpeed.
			rigidbody.velocity = (destinationPosition - transform.position).normalized * moveSpeed * 1.5f;	
			
		}
		//speed component
		if(ball)
		{						
			// Rescales to three times moveSpeed, keeping the direction. For example, moveSpeed 4
			// gives 12.
			var newVelocity = rigidbody.velocity.normalized * moveSpeed * 3;
			rigidbody.velocity = newVelocity; 		
		}
		//If the enemy has no movement, find the player and run in
		//it's direction.
		if(rigidbody.velocity == Vector3.zero)
		{
			
			// A stopped body is sent toward the destination again.
			rigidbody.velocity = (destinationPosition - transform.position).normalized * moveSpeed * 1.5f;
		}
	}
	// Update is called once per frame
	public void Update () {
		velo = rigidbody.velocity;
		// The kill total is re-read so the increment on death builds on the value other enemies
		// stored.
		enemiesmortos = PlayerPrefs.GetInt("inimigosmortos");
		if(kunfuma == true)						
		{
			animation.CrossFade("Jut");				
			moveSpeed = 0.1f;
			
		}
		if(leghtchangeposition == true)
		{			
			// Clearing ball here stops FixedUpdate's rescale from undoing the direct steering.
			ball = false;
			
		}
		if(atacando == true)
		{
			animation.Play("ComboK_001");  
		}
		if(inimigovida == 1)
		{
			confusion = true;
		}
		if(confusion)
		{
			confusiontime -= Time.deltaTime;
			moveSpeed = 0.1f;
		}
		
		// Only a countdown makes this negative, and resetting to 0 keeps finalconfusion from
		// repeating.
		if(confusiontime < 0)
		{
			finalconfusion();
			confusiontime = 0;
		
		}
		if(inimigovida <= 0)
		{
			var coinPrefab = EspCoinPrefabs[UnityEngine.Random.Range(0,EspCoinPrefabs.Length)];					
			// The coin is placed at height 0.5 under the enemy.
			Instantiate(coinPrefab, new Vector3(transform.position.x, 0.5f, transform.position.z), transform.rotation);
			
			Instantiate(explosaoninja, transform.position,transform.rotation);			
			
			enemiesmortos++;
			PlayerPrefs.SetInt("inimigosmortos", enemiesmortos);
			Destroy(gameObject);


		}
		if(moveSpeed < 0.1f)
		{
			animation.Play("CombatPose_004");
		}
		
		//the sinal from force of speed
		z = rigidbody.velocity.z;//fazer virar para atacar!	
		//Movement enemy Speed, and animation speed
		if(moveSpeed > speed)
		{
			// Keeps every restore of moveSpeed at or below speed.
			moveSpeed = speed;
			
		}
		if(ataque)
		{
			if(!(destinationDistance >= 50))
			{ 
				animation.Play("Run");
			}
		}
		if(moveSpeed > 1)
		{
			
			animation.Play("Run");
			animation["Run"].speed = 3f; 
			
		}
		if(Player){
			loc = Player.transform.position; 
		}
		
		// Uses last frame's destination, because the copy from loc comes after.
		destinationDistance = Vector3.Distance(destinationPosition, myTransform.position);
		if(destinationDistance < 20)
		{
			// A new one-second atacar starts every frame inside 20 units.
			StartCoroutine(atacar());
		}
		//Stop animation if the enemy is far from the player
		if(destinationDistance > 40)
		{
			animation.Stop();
		}
		destinationPosition = loc;
		Vector3 direction = loc;
		if(Player && !object.Equals(Player.position, myTransform.position))
		{
			var lookRot = default(Quaternion);
			lookRot = Quaternion.LookRotation(Player.position - myTransform.position);
			// The enemy faces along its velocity.
			transform.rotation = Quaternion.LookRotation(rigidbody.velocity.normalized);
		}
	}
	public IEnumerator atacar()
	{		
		
		ataque = true;		
		yield return new WaitForSeconds(1f);
		ataque = false;			
	}
	public void  OnTriggerEnter (Collider hit){
		if(hit.gameObject.tag == "PlayersAtaqueColisor")
		{
			inimigovida = 0;
		}
		if(hit.gameObject.tag == "NormalAtk")
		{
			animation.CrossFade("StunHit");
			inimigovida = inimigovida - 1;
			confusiontime = confusiontimecooldown;
			
			if(inimigovida > 0)
			{
				Instantiate(ConfusionObj, transform.position, transform.rotation);
				
			}
		}		
		// Starts on every trigger entry, regardless of what was touched.
		StartCoroutine(andardirecaoatena());
		
		if(hit.name == "AreaNinjasMoverProPlayer")
		{	
			StartCoroutine(LGpos());
		}
		if(hit.name == "AreaNinjasJutsus")
		{
			// Blocked during LGpos and while confused.
			if(podeatacar == false && confusion == false)
			{			
				StartCoroutine(kunay());	
			}
		}		
	}
	//You need to put the player tag into the player.
	public void  OnCollisionEnter (Collision collision){
		if(collision.gameObject.tag == "PlayersAtaqueColisor")
		{
			inimigovida = 0;
		}
		if(collision.gameObject.tag == "NormalAtk")
		{
			animation.CrossFade("StunHit");
			inimigovida = inimigovida - 1; 
			confusiontime = confusiontimecooldown;
			
			if(inimigovida > 0)
			{
				Instantiate(ConfusionObj, transform.position, transform.rotation);
				
			}
		}		
		ball = true;
		if(collision.gameObject.tag == "Player")
		{			
			ball = true;
			Hit();
		}
		if(collision.gameObject.name == "Ground" && t == 0)
		{
				
			// Puts the enemy at the player's height, then freezes Y and rotation.
			Vector3 groundedPosition = transform.position;
			groundedPosition.y = Player.transform.position.y;
			transform.position = groundedPosition;
			rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
			t = 1;
		}
		if(collision.gameObject.name == "GroundedUp")
		{					
			// Named boundaries reverse or shift the velocity: z becomes -30 for Up and 30 for
			// Down, and Right and Left use x or xx and add 10 to z.
			rigidbody.velocity = new Vector3(rigidbody.velocity.x,0,-30);
		}
		if(collision.gameObject.name == "GroundedRight")
		{					
			rigidbody.velocity = new Vector3(x,0,(rigidbody.velocity.z + 10));
		}
		if(collision.gameObject.name == "GroundedLeft")
		{					
			rigidbody.velocity = new Vector3(xx,0,(rigidbody.velocity.z + 10));
		}
		if(collision.gameObject.name == "GroundedDown")
		{					
			rigidbody.velocity = new Vector3(rigidbody.velocity.x,0,30);
		}
	}
	public void  Ignore (){		
	}
	public IEnumerator active(){			
		yield return new WaitForSeconds(1);
		// Turns the collider back on after one second.
		collider.enabled=true;
	}
	public void  Hit (){
	}
	public IEnumerator andardirecaoatena()
	{
		andardirAtena = true;
		yield return new WaitForSeconds(0.5f);
		andardirAtena = false;
	}
	public void  OnDestroy (){
	}
	/// <summary>
	/// Slows the enemy for half a second while it steers at the destination, with podeatacar set.
	/// The zero wait defers clearing the flags by one frame.
	/// </summary>
	public IEnumerator LGpos(){	
		
		moveSpeed = 0.1f;
		leghtchangeposition = true;
		podeatacar = true;
		yield return new WaitForSeconds(0.5f);		
		moveSpeed = speed;	
		yield return new WaitForSeconds(0);		
		
		leghtchangeposition = false;	
		podeatacar = false;	
	}
	//ninja kun
	public IEnumerator kunay(){		
		// Spawns a doton prefab on target 0.7 seconds in, unless the enemy became confused, then
		// restores speed and sets ball.
		if(confusion == false)
		{					
			kunfuma = true;			
			leghtchangeposition = true;
			yield return new WaitForSeconds(0.7f);
			if(confusion == false)
			{			
				var i = default(int);
				// Picks 0, 1 or 2 as the doton index.
				i = UnityEngine.Random.Range(0,3);
				
				Instantiate(doton[i], target.transform.position, target.transform.rotation);
			}
			leghtchangeposition = false;
			yield return new WaitForSeconds(0.3f);
			kunfuma = false;
			moveSpeed = speed;	
			ball = true;
		}
	}
	public void  finalconfusion()
	{
		confusion = false;
		// Two more NormalAtk hits are now needed to kill.
		inimigovida = 2;
		moveSpeed = speed;
	}
	public void  MenosVida()
	{
		// Drops a coin at height 7 and counts a kill, leaving the enemy alive.
		var coinPrefab = EspCoinPrefabs[UnityEngine.Random.Range(0,EspCoinPrefabs.Length)];					
		Instantiate(coinPrefab, new Vector3(transform.position.x, 7, transform.position.z), Quaternion.Euler(0,0,0));
		
		enemiesmortos++;
		PlayerPrefs.SetInt("inimigosmortos", enemiesmortos);

	}
	public void  Main (){}
}
