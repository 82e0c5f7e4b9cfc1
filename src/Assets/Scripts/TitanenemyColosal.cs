/*
 * Controls a large enemy that chases the player and runs one of three timed attacks. It dies when
 * hit by the player's attack collider or when its weak-point object is gone. Trigger and collision
 * callbacks and coroutines set flags such as kunfuma, leghtchangeposition, ball, atacando and
 * ataque, and Update reads them to pick speed, facing and animation. Steering aims at the player's
 * x and z through destinationPosition. On death, MenosVida raises the PlayerPrefs counter
 * inimigosmortos that the mission scripts poll.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TitanenemyColosal : MonoBehaviour
{
	    /// <summary>
	    /// True while LGpos runs; blocks starting an attack from the inner trigger area.
	    /// </summary>
	    public bool podeatacar;
	    public int enemiesmortos = 0;
	    public GameObject explosaoninja;
		public GameObject katon;
		/// <summary>
		/// True during an attack's strike window, when Update replays the chosen attack animation
		/// every frame.
		/// </summary>
		public bool kunfuma;
		public GameObject AttackZetsu;
		public GameObject target;
		public GameObject HeadTarget;
		public GameObject BloodSplash;
		public bool atacando;
		/// <summary>
		/// While true, Update steers toward destinationPosition at three times moveSpeed and turns
		/// off velocity-facing rotation.
		/// </summary>
		public bool leghtchangeposition;
		public Vector3 ab;
		public int inimigovida;
      	public Transform Player;
		public GameObject Playerr;
        public Transform myTransform;
        public float destinationDistance;
        public Vector3 destinationPosition;
        public float moveSpeed;
        public float x;
		public float xx;
		public float z;
		public Vector3 loc;
		public bool ataque;
		/// <summary>
		/// While true, Update holds the speed at three times moveSpeed along the current direction.
		/// </summary>
		public bool ball;
		public bool andardirAtena;
        public GameObject[] EspCoinPrefabs;
		public GameObject HandLcolider;
		public GameObject HandRcolider;
		public GameObject Corpocolider;
		public GameObject FeetColider;
		public bool cair;
		/// <summary>
		/// Attack choice from 1 to 3, picked by segundoAtaque.
		/// </summary>
		public int randonsegundoattack;
		public bool grouded;
		public Transform myTransform1;
		public Vector3 t;
		public GameObject Pontofraco;
		public GameObject impacteffect;
		public GameObject impactzone;
		public bool normalrotation;
		/// <summary>
		/// Set while a kunay coroutine runs, so only one attack runs at a time.
		/// </summary>
		public bool podeatk;
		public GameObject mortetarget;
		public GameObject morto;
		/// <summary>
		/// Seconds left, counted down to 0 in Update and reset to 2 during each strike window.
		/// </summary>
		public float enemyatktimercancel;
 
        /// <summary>
        /// Higher animation layers override lower ones, so each attack on layers 2 to 9 plays over
        /// the walk on layer 1.
        /// </summary>
        void Awake()
        { animation["ColossalAttack"].layer = 9;
		  animation["ColossalAttack_001"].layer = 2;
          animation["ColossalAttack_002"].layer = 3;
          animation["ColossalAttack_003"].layer = 4;
          animation["ColossalAttack_004"].layer = 5;
          animation["ColossalAttack_005"].layer = 6;
          animation["ColossalAttack_006"].layer = 7;
          animation["ColossalAttack_007"].layer = 8;
          animation["ColossalWalk"].layer = 1;
          
          animation["ColossalAttack"].speed = 1;
          animation["ColossalAttack_001"].speed = 2;
          animation["ColossalAttack_002"].speed = 2;
  
          Playerr = GameObject.FindGameObjectWithTag("Player");
          // Layers 0 and 8 stop colliding and the enemy's own collider starts disabled until
          // active() enables it. Any trigger entry calls Ignore, which turns the layer pair back
          // on.
          Physics.IgnoreLayerCollision(0, 8, true);
          collider.enabled = false;
          StartCoroutine(active());
		}
        void Start()
        { myTransform1 = transform;
 	 	  HandLcolider.active = false;
 	 	  HandRcolider.active = false;
 	 	  Corpocolider.active = false;
 	 	  FeetColider.active = false;
          Physics.IgnoreLayerCollision(10, 20, true);
          rigidbody.velocity = (destinationPosition - transform.position).normalized * moveSpeed;
          normalrotation = true;
          podeatk = false;
 		}
        void Update()
        {
          t = rigidbody.velocity;
          
          if (enemyatktimercancel > 0) enemyatktimercancel -= Time.deltaTime;
          if (enemyatktimercancel < 0) enemyatktimercancel = 0;
          if (enemyatktimercancel < 0) podeatk = false;
        
          enemiesmortos = PlayerPrefs.GetInt("inimigosmortos");
		  // The choices map as 1 to ColossalAttack, 2 to ColossalAttack_004 and 3 to
		  // ColossalAttack_002. A speed of 0.1 keeps the rigAction branch below, which needs less
		  // than 0.1, from firing.
		  if (kunfuma == true)
			  {
			   enemyatktimercancel = 2;
			  if (randonsegundoattack == 1) 
			  { animation.Play("ColossalAttack");
				moveSpeed = 0.1f;
			  }
			  if (randonsegundoattack == 2) 
			  { animation.Play("ColossalAttack_004");
				moveSpeed = 0.1f;
			  }
			  if (randonsegundoattack == 3) 
			  { animation.Play("ColossalAttack_002");
				moveSpeed = 0.1f;
			  }
			  }
	      if (grouded == false)
		      {
		      }
          if (grouded == true)
		      {
		      }
		    // Turns to face the horizontal velocity at up to 100 degrees per second.
		    if (normalrotation == true) transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation (new Vector3 (rigidbody.velocity.x, 0, rigidbody.velocity.z)), Time.deltaTime * 100);
	        
	       if (leghtchangeposition == true)
		      {
		      normalrotation = false;
		      transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(new Vector3(destinationPosition.x - transform.position.x,0,destinationPosition.z - transform.position.z)), 2 * Time.deltaTime);
		      rigidbody.velocity = (destinationPosition - transform.position).normalized * moveSpeed * 3;
		      { var b = rigidbody.velocity;
		      // Zeroing y keeps the steering on the ground plane.
		      b.y = 0;
		      rigidbody.velocity = b;
		      };
		      ball = false;
		      }
		    if (leghtchangeposition != true) normalrotation = true;
		    if(atacando == true)
		      { animation.Play("ColossalWalk");
		      animation["ColossalWalk"].speed = 3;
		      }
            if(andardirAtena == true){}
         
            // A PlayersAtaqueColisor hit sets this to 0 and calls MenosVida, so the object is
            // destroyed on the next Update.
            if (inimigovida == 0)
            { 
                Destroy(gameObject);
            }
            
            // In an attack's first second moveSpeed is 0, so this animation plays until kunfuma
            // sets 0.1.
            if(moveSpeed < 0.1f){
             
              animation.Play("rigAction");  
              }
            
            //removercolisão
            Physics.IgnoreLayerCollision(10, 10, true);
            
            z=rigidbody.velocity.z;
            if(ball == true)
              {
              // Keeps the direction but resets the speed; for example, moveSpeed 20 gives 60 units
              // per second.
              Vector3 b = rigidbody.velocity.normalized * moveSpeed * 3;
              rigidbody.velocity = b;
              }
            // Each collision adds 1 to moveSpeed, and this caps it.
            if(moveSpeed >= 75) moveSpeed = 75;
            if (Player == null) Player = GameObject.FindGameObjectWithTag("Player").transform;
            
            //destination
            if(ataque == true)
            { if (destinationDistance < 50.0f) animation.Play("ColossalWalk"); }
            if (moveSpeed > 1)
              { 
              animation.Play("ColossalWalk");
	          animation["ColossalWalk"].speed = 3;
              }
            // Only x and z follow the player; loc.y keeps its own value.
            loc.x = Player.transform.position.x;
            loc.z = Player.transform.position.z;
            if (destinationDistance > 20.0f)
              {
              }
            // Measured from myTransform against last frame's destination, because
            // destinationPosition takes loc only afterwards.
            destinationDistance = Vector3.Distance(destinationPosition, myTransform.position);
            // atacar starts every frame within 20 units, so ataque stays true while the enemy is
            // near and for 1 second after.
            if (destinationDistance < 20.0f) StartCoroutine (atacar());
              else if(destinationDistance > 20.0f)
              {
              }
            if(destinationDistance < 150.0f)
              {
              }
            destinationPosition = loc;
 			
     		// A destroyed weak point counts as a kill and removes the enemy.
     		if(Pontofraco == null)
      		{
            MenosVida();
      		Destroy(gameObject);}
        }
        public IEnumerator atacar() 
		{
		ataque = true;
		yield return new WaitForSeconds(1);
		ataque = false;
		}
        /// <summary>
        /// The trigger's name picks the action. The outer area steers toward the player via LGpos.
        /// The inner area picks an attack and starts it unless LGpos is running.
        /// </summary>
        void OnTriggerEnter(Collider hit)
        { Ignore();
		  Debug.Log("PaSoU");
          if(hit.name == "AreaNinjasMoverProPlayer")
            {
              Debug.Log("Eu To na Area");
            StartCoroutine(LGpos());
            }
          if(hit.name == "AreaNinjasFisicos")
            {
            segundoAtaque();
              if(podeatacar == false)
              {
            Debug.Log("Eu To na Area Menor");
            // Choice 2 runs kunay1, which uses the body collider; kunay and kunay2 use the
            // right-hand collider.
            if (randonsegundoattack == 1) StartCoroutine(kunay());
            if (randonsegundoattack == 2) StartCoroutine(kunay1());
            if (randonsegundoattack == 3) StartCoroutine(kunay2()); 
              }
            }
        }
        void OnCollisionEnter(Collision collision)
      	{
      	if (collision.gameObject.tag == "PlayersAtaqueColisor")
			{
			inimigovida = 0;
            MenosVida();
			}
		  // Every collision sets ball and adds 1 to moveSpeed before the tag checks override the
		  // velocity.
		  Debug.Log("HITHIT");
		  ball = true;
		  moveSpeed += 1;
		  				if (collision.gameObject.tag == "Atena")
          		Debug.Log("MMMMMMMMMMMMMMMMMMMMMMMMMMAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAATTTTTTTTTTTTTTTTTTTTTTTTOOOOOOOOOOOOOOOOOOUuuuuuuuuuuuuuuu");
      	  if (collision.gameObject.tag == "Player")
		      {
          	  Debug.Log("HiTou");
			  ball = true;
			  StartCoroutine(Hit());
		      }
		  if (collision.gameObject.tag == "GroundedUp")
		      {
		      // Edge tags push the enemy back: Up sets z velocity to -30 and Down to +30, while
		      // Right and Left set x from the fields x or xx and add 10 to z.
		      rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, -30);
          	  Debug.Log("U");
		      }
		  if (collision.gameObject.tag == "GroundedRight")
		      {
		      rigidbody.velocity = new Vector3(x, 0, rigidbody.velocity.z + 10);
          	  Debug.Log("R");
		      }
		  if (collision.gameObject.tag == "GroundedLeft")
		      {
		   	  rigidbody.velocity = new Vector3(xx, 0, rigidbody.velocity.z + 10);
	          Debug.Log("L");
		      }
		  if (collision.gameObject.tag == "GroundedDown")
		      {
		      rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, 30);
		      Debug.Log("D");
		      }
		  if (collision.gameObject.tag == "ParedeInvisivel")
		      {
		      rigidbody.velocity = (destinationPosition - transform.position).normalized * moveSpeed * 3;
		      Debug.Log("D");
		      }
		  if (collision.gameObject.tag == "Grounded")
            {
			grouded = true;
			cair = false;
			// Normalizing on landing cuts the speed to 1 unit per second, or leaves it at zero if
			// it was zero.
			rigidbody.velocity = rigidbody.velocity.normalized;
			}
		}
        void OnCollisionExit(Collision collision)
		{if (collision.gameObject.tag == "Grounded")
		grouded = false;
		}
        public void Ignore()
        { Physics.IgnoreLayerCollision(0, 8, false);}
        public IEnumerator active()
        { Instantiate(explosaoninja,new Vector3(transform.position.x, 5, transform.position.z), transform.rotation);
          yield return new WaitForSeconds(3);
          collider.enabled = true;
        }
        public IEnumerator Hit()
        { atacando = true;
          yield return new WaitForSeconds(5);
          atacando = false;
        }
        public IEnumerator andardirecaoatena()
        { andardirAtena = true;
          yield return new WaitForSeconds(0.5f);
          andardirAtena = false;
        }
		void OnDestroy () 
		{}
		public IEnumerator LGpos()
		{moveSpeed = 0.1f;
		leghtchangeposition = true;
		podeatacar = true;
		yield return new WaitForSeconds(0.5f);
		moveSpeed = 20;
		yield return new WaitForSeconds(0);
		leghtchangeposition = false;
		podeatacar = false;
		}		
		public IEnumerator kunay()
        { if(podeatk == false)
			{
			podeatk = true;
			moveSpeed = 0;
			leghtchangeposition = true;
			yield return new WaitForSeconds(1);
			kunfuma = true;
			HandRcolider.active = true;
			yield return new WaitForSeconds(1);
			leghtchangeposition = false;
			yield return new WaitForSeconds(0.5f);
			kunfuma = false;
			moveSpeed = 20;
			ball = true;
			HandRcolider.active = false;
			podeatk = false;
			}
		}
		public IEnumerator kunay1()
        { if(podeatk == false)
      		{
      		podeatk = true;
      		moveSpeed = 0;
      		leghtchangeposition = true;
      		yield return new WaitForSeconds(1);
      		kunfuma = true;
      		// The enemy's own collider stays off while the body hit collider is active.
      		collider.enabled = false;
      		Corpocolider.active = true;
      		leghtchangeposition = false;
      		yield return new WaitForSeconds(1);
      		
      		yield return new WaitForSeconds(0.5f);
      		collider.enabled = true;
      		kunfuma = false;
      		moveSpeed = 20;
      		ball = true;
      		Corpocolider.active = false;
      		// Impacts use this enemy's x and z with target's height.
      		Instantiate(impacteffect,new Vector3(transform.position.x, target.transform.position.y, transform.position.z), transform.rotation);
      		Instantiate(impactzone,new Vector3(transform.position.x, target.transform.position.y, transform.position.z), transform.rotation);
      		podeatk = false;
      		}
		}
		public IEnumerator kunay2()
        { if(podeatk == false)
			{
			podeatk = true;
			moveSpeed = 0;
			leghtchangeposition = true;
			yield return new WaitForSeconds(1);
			kunfuma = true;
			HandRcolider.active = true;
			yield return new WaitForSeconds(1);
			leghtchangeposition = false;
			// Here the impacts land on target's position, 0.5 seconds before the attack ends.
			Instantiate(impacteffect,new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z), transform.rotation);
			Instantiate(impactzone,new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z), transform.rotation);
			yield return new WaitForSeconds(0.5f);
			kunfuma = false;
			moveSpeed = 20;
			ball = true;
			
			HandRcolider.active = false;
			podeatk = false;
			}
		}
		public void MenosVida()
		{
			 // Integer Random.Range excludes the maximum, so every prefab index can be chosen.
			 var espCoin = EspCoinPrefabs[UnityEngine.Random.Range(0, EspCoinPrefabs.Length)];
             Instantiate(espCoin,new Vector3(transform.position.x, 7, transform.position.z), Quaternion.Euler(0, 0, 0));
             Instantiate(BloodSplash,new Vector3(HeadTarget.transform.position.x, HeadTarget.transform.position.y, HeadTarget.transform.position.z), transform.rotation);
             Instantiate(morto,mortetarget.transform.position,mortetarget.transform.rotation);
             // enemiesmortos is refreshed from PlayerPrefs each Update, so kills by all enemies
             // add to one shared counter.
             enemiesmortos = enemiesmortos+1;
  			 PlayerPrefs.SetInt("inimigosmortos", enemiesmortos);
		}
		public void segundoAtaque()
		{randonsegundoattack = UnityEngine.Random.Range(1, 4);}
}
