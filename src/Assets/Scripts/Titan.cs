/*
 * Drives a rigidbody enemy that chases the Player-tagged object. Each Update copies the player's
 * position into destinationPosition, faces along its velocity and picks animations from moveSpeed
 * and distance. FixedUpdate re-aims the velocity at the destination when stopped or repositioning,
 * and triples it while ball is set. Hits lower inimigovida and reset the confusion timer, and
 * named trigger areas start the LGpos and kunay coroutines, which toggle flags and moveSpeed in
 * timed steps. At zero health it drops a random coin and an explosion, adds one to inimigosmortos
 * in PlayerPrefs and destroys itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Titan : MonoBehaviour{
	

	public bool podeatacar = false;

public int enemiesmortos;
	
	public GameObject explosaoninja;
	public GameObject doton;
	public bool kunfuma = false;
	
	public GameObject AttackZetsu;
	public GameObject target;
	
	public bool atacando;

	public bool leghtchangeposition = false;
	
	public Vector3 ab;
	public int inimigovida;
	public Transform Player;
	
	public GameObject Playerr;
	
	public Transform myTransform; // current transform data of this enemy
	public float destinationDistance; // current distance between enemy and its destination
	public Vector3 destinationPosition; // current destination
	public float moveSpeed; // speed
	public float speed;
	
	public float x;
	public float xx;
	public float z;
	
	
	public Vector3 loc;
	
	public bool ataque = false; // shows if agent is attacking player
	public bool ball = false;
	
	public bool andardirAtena = false;
	
	public GameObject[] EspCoinPrefabs;
	
	public Vector3 velo;
	
	public bool confusion = false;
	public float confusiontime ;
	public float confusiontimecooldown;
	public GameObject ConfusionObj;
	

public int t = 0;
		
	public void  Awake (){
		
		Playerr = GameObject.FindGameObjectWithTag("Player");
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		
		// Run sits on layer 0 and Atk on layer 3, so the attack clip plays over running.
		animation["Run"].layer = 0; // humanoid layer
		animation["Atk"].layer = 3; // just attack layer
		animation["Atk"].speed = 1; 
	}
	
	public void  Start (){
		
		// destinationPosition still holds its inspector value here, because Update has not yet
		// copied the player's position.
		rigidbody.velocity = (destinationPosition - transform.position).normalized * moveSpeed;
				
	

	}

	

	public void  FixedUpdate(){


		if (leghtchangeposition == true) {
			// Velocity is re-aimed every physics step at 1.5 times moveSpeed; with LGpos's 0.1
			// that gives 0.15.
			rigidbody.velocity = (destinationPosition - transform.position).normalized * moveSpeed *1.5f ;
		}
		

		if ( ball ){
		// Keeps the current direction but sets the magnitude to three times moveSpeed.
		var a  = rigidbody.velocity.normalized * moveSpeed *3 ;
		rigidbody.velocity = a;}



		if (rigidbody.velocity == Vector3.zero ){
			rigidbody.velocity = (destinationPosition - transform.position).normalized * moveSpeed*1.5f ;
		}
		
	}
	
	public void  Update (){

velo = rigidbody.velocity;
		
// Reread each frame so the death increment below adds to the latest stored total.
enemiesmortos = PlayerPrefs.GetInt("inimigosmortos");




if (kunfuma == true ) {



animation.CrossFade("Atk");

		moveSpeed = 0.1f;



		}
if (leghtchangeposition == true ) {
		ball = false;
		}

		
		if (atacando == true) {
			animation.Play("ComboK_001");
		}
	
	if (confusion == true ){
		
		// Once confusiontime drops below zero, finalconfusion restores health and speed and the
		// timer is clamped back to 0.
		confusiontime -= Time.deltaTime;
		moveSpeed = 0.1f;
	}
	
	if (confusiontime >= 0 ){
		
	}else {
		
		finalconfusion ();
		confusiontime = 0;
		
		
	}
	if (inimigovida <= 0){
		// Integer Random.Range excludes the upper bound, so any index from 0 to Length-1 can be
		// picked.
		var Esp = EspCoinPrefabs[UnityEngine.Random.Range(0, EspCoinPrefabs.Length)];
			Instantiate(Esp,new Vector3(transform.position.x, 0.5f, transform.position.z), transform.rotation);

			Instantiate (explosaoninja, transform.position, transform.rotation);
			enemiesmortos = enemiesmortos +1;
			PlayerPrefs.SetInt ("inimigosmortos", enemiesmortos);
			Destroy (this.gameObject);
	}



	
	if (moveSpeed >= 0.1f){
	} else {
		animation.Play("CombatPose_004");
	}
	
		z = rigidbody.velocity.z;
	
	// Caps moveSpeed at speed each frame, undoing any higher value set elsewhere.
	if (moveSpeed > speed){
		moveSpeed = speed;
	}
	
	
	if (ataque == true && destinationDistance < 50){
		animation.Play ("Run");
	}

	
	if(moveSpeed > 1){
				animation.Play ("Run");
				animation["Run"].speed = 3; /*speed control*/
				
		}

		
		if (Player){ // chase player
			loc = Player.transform.position;
	
		}
		
		
		// Measured against the previous frame's destination, since destinationPosition is updated
		// from loc only further down.
		destinationDistance = Vector3.Distance(destinationPosition, myTransform.position);

		
		// Each frame within 20 units starts another atacar, so several can overlap, each holding
		// ataque for one second.
		if (destinationDistance < 20){
			StartCoroutine(atacar());
	
		}
		
	if (destinationDistance > 40){
	
		animation.Stop();
		
	}

		destinationPosition = loc;
		
		if (!Equals(Player, myTransform.position)){			
			
			transform.rotation = Quaternion.LookRotation (rigidbody.velocity.normalized);
				
			
		}

	
	}
	

public IEnumerator  atacar (){
		ataque = true;
		 yield return new WaitForSeconds(1);
		ataque = false;

	}

	
	public IEnumerator  andardirecaoatena (){


		andardirAtena = true;
		yield return new WaitForSeconds (0.5f);


		andardirAtena = false;
		
	}


	/// <summary>
	/// Slows to 0.1 while FixedUpdate steers toward the destination, sets podeatacar to block
	/// kunay, then after 0.5 seconds restores full speed and clears both flags after one more
	/// yield.
	/// </summary>
	public IEnumerator  LGpos () {
		moveSpeed = 0.1f;
		leghtchangeposition = true;
		podeatacar = true;
		yield return new WaitForSeconds(0.5f);


		
		moveSpeed  = speed;
		
		yield return new WaitForSeconds(0);
		leghtchangeposition = false;

		podeatacar = false;


	}
			
	/// <summary>
	/// Skipped while confused: plays Atk through kunfuma, steers for 0.7 seconds, spawns doton at
	/// target unless confusion began meanwhile, then after 0.3 seconds restores speed and sets ball
	/// for the fast charge.
	/// </summary>
	public IEnumerator  kunay (){
		

	if (confusion != true) {		
		kunfuma =true;

		leghtchangeposition = true;

		
		yield return new WaitForSeconds(0.7f);
if (confusion != true) {

		Instantiate(doton, target.transform.position, target.transform.rotation);
}
		leghtchangeposition = false;
			yield return new WaitForSeconds(0.3f);


		kunfuma = false;


		moveSpeed = speed;


		
		ball = true;
	

	}
	
	}


	/// <summary>
	/// PlayersAtaqueColisor kills outright; NormalAtk costs one health, resets the confusion timer
	/// and shows ConfusionObj if the enemy survives.
	/// </summary>
	public void  OnTriggerEnter ( Collider hit ){
		if (hit.gameObject.tag == "PlayersAtaqueColisor") {
			inimigovida = 0;
		}
		
		if (hit.gameObject.tag == "NormalAtk") {
			animation.CrossFade("StunHit");
			inimigovida = inimigovida -1;
			confusiontime = confusiontimecooldown;
			
			if (inimigovida > 0){
				Instantiate (ConfusionObj, transform.position, transform.rotation);
			}
			
		}
		
		// Started on every trigger entry, whatever its tag or name.
		StartCoroutine(andardirecaoatena());
		
		


	if (hit.name == "AreaNinjasMoverProPlayer" ) {

	StartCoroutine(LGpos ());
	}
	// podeatacar is true during LGpos, so the jutsu area is ignored while repositioning.
	if (hit.name == "AreaNinjasJutsus" && podeatacar == false){
		if (confusion != true) {
			StartCoroutine (kunay ());
		}
	}
	
}
	
	
/// <summary>
/// Applies the same damage rules as the trigger to solid contacts, and every collision sets ball.
/// </summary>
public void OnCollisionEnter (Collision collision) {





 	if (collision.gameObject.tag == "PlayersAtaqueColisor") {
 	
 	Debug.Log("ADADADADAD");
 	inimigovida = 0;
 	
 	}
 	
	
	if (collision.gameObject.tag == "NormalAtk") {
		inimigovida = inimigovida -1;
		confusiontime = confusiontimecooldown;

		if (inimigovida > 0){
			Instantiate (ConfusionObj, transform.position, transform.rotation);
		}

	}

	ball = true;
	
	if ( collision.gameObject.tag == "Atena" ){
		
		Debug.Log ("MMMMMMMMMMMMMMMMMMMMMMMMMMAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAATTTTTTTTTTTTTTTTTTTTTTTTOOOOOOOOOOOOOOOOOOOOOOOOOOOOooooooooooooooooo");
		

	} 
	
	if (collision.gameObject.tag == "Player"){
		ball = true;
		Hit();
		}

	 // On the first Ground contact only, guarded by t, snaps to the player's height and freezes Y
	 // position and rotation so movement stays on that plane.
	 if ( collision.gameObject.tag == "Ground" && t == 0 ){
	 
	    var playery = Player.position.y;
	    
	     
	     var TitanPosition = transform.position;
	     TitanPosition.y = playery;
	     
	     transform.position = TitanPosition;
	     
	 		rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY;
	
     t = 1; 
	 }
 
	// Named boundary walls push it back: GroundedUp and GroundedDown set z to -30 and 30, and the
	// side walls take x from the x or xx fields and add 10 to z.
	if (collision.gameObject.name == "GroundedUp"){
		
	rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, -30);

 }

	if (collision.gameObject.name == "GroundedRight"){
		
	rigidbody.velocity = new Vector3(x, 0, rigidbody.velocity.z +10);

 }

	if (collision.gameObject.name == "GroundedLeft"){
		
	rigidbody.velocity = new Vector3(xx, 0, rigidbody.velocity.z +10);

 }

	if (collision.gameObject.name == "GroundedDown"){
		
	rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, 30);

 }
	
	
}

public void Ignore () { 

}

/// <summary>
/// Re-enables the collider after one second; it only works when started as a coroutine.
/// </summary>
public IEnumerator active () {
		
		yield return new WaitForSeconds(1);
		
		
		collider.enabled = true;

		
}




public void Hit () {

}


/// <summary>
/// Ends confusion and resets health to 2 and moveSpeed to speed.
/// </summary>
public void finalconfusion () {
	
		confusion = false;
		inimigovida = 2;
		moveSpeed = speed;


}

/// <summary>
/// Drops a random coin at height 7 with no rotation and counts a kill, without destroying the
/// enemy.
/// </summary>
public void MenosVida () {


	
	var Esp = EspCoinPrefabs[UnityEngine.Random.Range(0, EspCoinPrefabs.Length)];
	
	
			Instantiate(Esp,new Vector3(transform.position.x,7,transform.position.z), Quaternion.Euler(0, 0, 0));

		

	
		enemiesmortos = enemiesmortos +1;
		PlayerPrefs.SetInt("inimigosmortos", enemiesmortos);


}




}
