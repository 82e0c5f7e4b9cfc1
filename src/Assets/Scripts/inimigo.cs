/*
 * Drives a ground enemy that walks toward the Player-tagged object and spawns a doton prefab from
 * trigger zones. Update steers the rigidbody toward the player's previous-frame position, chooses
 * throw, combo, idle or walk clips, and destroys the object once inimigovida is 0. Trigger-started
 * coroutines toggle leghtchangeposition, kunfuma, podeatacar and ball and reset moveSpeed, which
 * Update reads each frame. A PlayersAtaqueColisor hit drops a coin and an explosion and counts the
 * kill in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class inimigo : MonoBehaviour
{
	public bool podeatacar = false;
	//Efeitos
	public int enemiesmortos;
	public GameObject explosaoninja;
	public GameObject doton;
	public bool kunfuma =false;
	
	//detector
	public   bool atacando;
	public bool leghtchangeposition=false;

	public Vector3 ab;
	public int inimigovida = 0;
	public Transform Player;
	public GameObject Playerr;
	public  Transform myTransform;
	public  float destinationDistance;
	public  Vector3 destinationPosition;

	public float moveSpeed ;

	public float x ;
	public float xx ;
	public float z ;
	public  Vector3 loc ;

	public bool ataque;
	public bool ball = false;
	public bool andardirAtena = false;
	public GameObject[] EspCoinPrefabs;
	
	public GameObject AttackZetsu;

	public GameObject target;
	
	public  void  Awake (){
	animation ["andar_001"].layer = 0;
	animation ["CombatPose_004"].layer = 1;
	animation ["ShurikenTrow"].layer = 3;
	animation ["ShurikenTrow"].speed = 1.7f;
	Playerr = GameObject.FindGameObjectWithTag ("Player");
	// Turns off collisions between layers 0 and 8 for the whole scene. Ignore turns them back on
	// when any instance enters a trigger.
	Physics.IgnoreLayerCollision(0,8,true);
	}

	public  void  Start (){
		rigidbody.velocity = (destinationPosition- transform.position).normalized * moveSpeed;
	}

	public  void  Update (){
		enemiesmortos = PlayerPrefs.GetInt("inimigosmortos");
		// While kunfuma is set, speed is forced to 0.1 every frame, so steering during the throw
		// runs at 0.15.
		if(kunfuma==true){
			animation.Play("ShurikenTrow");
			moveSpeed=0.10f;
		}
		transform.rotation=Quaternion.LookRotation(rigidbody.velocity.normalized);
		if(leghtchangeposition==true){
			rigidbody.velocity = (destinationPosition- transform.position).normalized * moveSpeed*1.5f;
			ball=false;
		}

		if(atacando==true)animation.Play("ComboK_001");
		if (inimigovida==0){
			Destroy(gameObject);
		}
		// With zero velocity the combat pose plays. Any motion plays the walk cycle at triple
		// speed.
		if(rigidbody.velocity == Vector3.zero ) animation.Play("CombatPose_004");
		else { 
			animation.Play("andar_001");
			animation["andar_001"].speed=3;
			}
		// This is a global setting: objects on layer 10 stop colliding with one another.
		Physics.IgnoreLayerCollision(10,10,true);
		z = rigidbody.velocity.z;
		if (ball){
			// Rescales velocity to three times moveSpeed, which is capped at 5 just below, so
			// straight travel tops out at 15.
			rigidbody.velocity = rigidbody.velocity.normalized * moveSpeed*3;
		}
		if (!(moveSpeed<=5))moveSpeed=5;
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		
		if (ataque){
			if (destinationDistance< 50.0f)
			{
				animation.Play("andar_001");
			}
		}
		loc = Player.transform.position;
		
		// Distance uses last frame's target before the refresh. Within 20 units, a fresh atacar
		// starts every frame.
		destinationDistance = Vector3.Distance(destinationPosition, myTransform.position);
		if (destinationDistance< 20.0f)
		{
			StartCoroutine(atacar());
		}
		destinationPosition = loc;
	
	}

	public IEnumerator atacar (){
		ataque = true;
		yield return new WaitForSeconds (1);
		ataque = false;
	}

	public  void  OnTriggerEnter ( Collider hit){
		StartCoroutine(andardirecaoatena());
		Ignore();
		Debug.Log("PaSoU");
		// Zone names map the other way round from enemi. podeatacar, set by LGpos, blocks kunay
		// for half a second.
		if(hit.name =="AreaNinjasMoverProPlayer" ){
			Debug.Log("Eu To na Area");
			StartCoroutine(LGpos());
		}
		if(hit.name =="AreaNinjasJutsus" && !podeatacar){
			Debug.Log("Eu To na Area Menor");
			StartCoroutine(kunay());
		}
	}

	public  void  OnCollisionEnter ( Collision collision  ){
		// The kill is recorded here, before Update sees inimigovida at 0 and destroys the object.
		if (collision.gameObject.tag == "PlayersAtaqueColisor") {
			inimigovida = 0;
			MenosVida();	
			}
		Debug.Log("HITHIT");
		ball = true;
		if (collision.gameObject.tag == "Atena") {
			Debug.Log("MMMMMMMMMMMMMMMMMMMMMMMMMMAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAATTTTTTTTTTTTTTTTTTTTTTTTOOOOOOOOOOOOOOOOOOUuuuuuuuuuuuuuuu");
		}

		if (collision.gameObject.tag == "Player") {
			Debug.Log("HiTou");
			ball = true;
			StartCoroutine(Hit());
		}

		// Landing on Ground snaps Y to the player's height and freezes Y and rotation, so movement
		// stays horizontal afterwards.
		if (collision.gameObject.name == "Ground") {
			float posY= Player.transform.position.y;
			// Pega a transformacao do inimigo (centro do inimigo).
			Vector3 pos = transform.position;
			// Troca sua posição em Y.
			pos.y = posY;
			// faz com que sua posição seja a nova.
			transform.position = pos;
			rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
		}
		// Boundary rebound: Up and Down force z to -30 or 30, while Right and Left take x from x
		// or xx and add 10 to z.
		if (collision.gameObject.name == "GroundedUp") {
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0,-30);
			Debug.Log("U");
		}
		
		if(collision.gameObject.name == "GroundedRight"){
			rigidbody.velocity = new Vector3(x,0,rigidbody.velocity.z+10);
			Debug.Log("R");
		}
		
		
		if (collision.gameObject.name == "GroundedLeft") {
			rigidbody.velocity = new Vector3(xx,0,rigidbody.velocity.z+10);
			Debug.Log("L");
		}
		
		if (collision.gameObject.name == "GroundedDown") {
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0,30);
			Debug.Log("D");
		}
	}
	public void Ignore(){
		
		Physics.IgnoreLayerCollision(0,8,false);
	}

	public IEnumerator active(){
		yield return new WaitForSeconds(1);
		collider.enabled = true;
	}

	public IEnumerator Hit(){
		atacando = true;
		yield return new WaitForSeconds(5);
		atacando = false;
	}

	public IEnumerator andardirecaoatena (){
		andardirAtena=true;
		yield return new WaitForSeconds(0.5f);
		andardirAtena=false;
	}


	public  void  OnDestroy (){
	}

	public IEnumerator LGpos(){
		moveSpeed=0.10f;
		leghtchangeposition = true;
		podeatacar = true;
		yield return new WaitForSeconds(0.5f);
		moveSpeed=5;
		yield return new WaitForSeconds(0);
		leghtchangeposition = false;
		podeatacar = false;
	}
	/// <summary>
	/// Throws for 1 second while steering slowly, then spawns doton at the target transform. After
	/// 0.5 s it resumes at speed 5 with ball set.
	/// </summary>
	public IEnumerator kunay(){
		kunfuma=true;
		leghtchangeposition = true;
		yield return new WaitForSeconds(1);
		Instantiate(doton,target.transform.position, target.transform.rotation);
		leghtchangeposition =false;
		yield return new WaitForSeconds(0.5f);
		kunfuma=false;
		moveSpeed=5;
		ball= true;
	}
	
	/// <summary>
	/// The coin spawns at height 7 with no rotation and the explosion at height 5, both at the
	/// enemy's x and z.
	/// </summary>
	public void MenosVida(){
		GameObject Drop;
		Drop = EspCoinPrefabs[UnityEngine.Random.Range(0,EspCoinPrefabs.Length)];
		Instantiate(Drop,new Vector3(transform.position.x,7,transform.position.z), Quaternion.Euler(0,0,0));
		Instantiate(explosaoninja,new Vector3(transform.position.x,5,transform.position.z),transform.rotation);
		enemiesmortos++;
		PlayerPrefs.SetInt("inimigosmortos",enemiesmortos);
	}
}
