/*
 * Drives a flying enemy that chases the Player-tagged object. Update steers its rigidbody toward
 * the player, picks a flight clip from moveSpeed and removes the enemy with a coin drop once
 * inimigovida is 0. Trigger zones start timed coroutines that set shared flags
 * (leghtchangeposition, olharplayer, attackanim, ball, podeatacar) and reset moveSpeed, and Update
 * reads these each frame. Kills are counted under the PlayerPrefs key inimigosmortos.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class enemi : MonoBehaviour
{
	public int inimigovida = 0;
	public bool podeatacar = false;
	//Efeitos
	public int enemiesmortos;
	public GameObject explosao;
	
	public GameObject Kiblast;

	public GameObject Attack;
	public GameObject target;
	//detector
	public   bool atacando;
	public bool leghtchangeposition=false;
	public bool olharplayer = false;

	public Vector3 ab;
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
	public bool attackanim=false;
	public bool ball = false;
	public bool anadardirPlayer = false;
	public GameObject[] EspCoinPrefabs;
	
	/// <summary>
	/// The collider stays off until active() re-enables it 3 seconds later, so no trigger or
	/// collision fires before then.
	/// </summary>
	public  void  Awake (){
		animation ["Nave_Voo"].layer = 1;
		animation ["Nave_Voo_001"].layer = 1;
		Playerr = GameObject.FindGameObjectWithTag ("Player");
		collider.enabled = false;
		StartCoroutine(active());
	}
	
	public  void  Start (){
		// Pega a altura da player.
		float posY= Playerr.transform.position.y+0.01f;
		// Pega a transformacao do inimigo (centro do inimigo).
		Vector3 pos = transform.position;
		// Troca sua posição em Y.
		pos.y = posY;
		// faz com que sua posição seja a nova.
		transform.position = pos;
		// destinationPosition still holds its serialized value here, because Update has not yet
		// run.
		rigidbody.velocity = (destinationPosition - transform.position).normalized * moveSpeed;
	}
	
	public  void  Update (){
		enemiesmortos = PlayerPrefs.GetInt("inimigosmortos");
		transform.rotation=Quaternion.LookRotation(rigidbody.velocity.normalized);
		if(leghtchangeposition==true){
			rigidbody.velocity = (destinationPosition- transform.position).normalized * moveSpeed*1;
			ball=false;
		}
		if(olharplayer==true){
			// While KiBlast is aiming, attackanim holds moveSpeed at 0.1, so this steers toward
			// the player at about 0.3.
			rigidbody.velocity = (destinationPosition- transform.position).normalized * moveSpeed*3;
			ball=false;
		}
		
		if(attackanim==true)moveSpeed=0.1f;
		// Any nonzero inimigovida keeps the enemy alive. A PlayersAtaqueColisor hit sets it to 0,
		// which spawns one random EspCoinPrefabs entry, counts the kill and destroys the object.
		if (inimigovida==0){
			GameObject Drop;
			Drop = EspCoinPrefabs[UnityEngine.Random.Range(0,EspCoinPrefabs.Length)];
			Instantiate(Drop,transform.position, transform.rotation);
			MenosVida();
			Destroy(gameObject);
		}
		
		// Below 1 plays Nave_Voo and 1.5 or more plays Nave_Voo_001. At 1.2 neither condition
		// holds, so the current clip continues.
		if(!(moveSpeed>=1))animation.CrossFade("Nave_Voo");
		if(!(moveSpeed<1.5f))animation.CrossFade("Nave_Voo_001");
		z = rigidbody.velocity.z;
		if (ball){
			rigidbody.velocity = rigidbody.velocity.normalized * moveSpeed*1;
		}
		// Caps the +1 each collision adds, so speed never exceeds 1.5.
		if(!(moveSpeed<=1.5f))moveSpeed=1.5f;
		
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		
		loc = Player.transform.position;
		
		// Distance is measured to last frame's target before destinationPosition is refreshed, so
		// steering lags one frame. A new atacar starts every frame within 20 units, which keeps
		// ataque true while any of them runs.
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
		StartCoroutine(andardirecaoplayer());
		Ignore();
		Debug.Log("PaSoU");
		// LGpos sets podeatacar for half a second, which blocks KiBlast from
		// AreaNinjasMoverProPlayer during that time.
		if(hit.name =="AreaNinjasJutsus" ){
			Debug.Log("Eu To na Area");
			StartCoroutine(LGpos());
		}
		if(hit.name =="AreaNinjasMoverProPlayer" && !podeatacar){
			Debug.Log("Eu To na Area Menor");
			StartCoroutine(KiBlast());
		}
		
	}
	
	public  void  OnCollisionEnter ( Collision collision  ){
		if (collision.gameObject.tag == "PlayersAtaqueColisor") {
			inimigovida = 0;
			}
		Debug.Log("HITHIT");
		ball = true;
		moveSpeed+=1;
		if (collision.gameObject.tag == "Atena") {
			Debug.Log("MMMMMMMMMMMMMMMMMMMMMMMMMMAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAATTTTTTTTTTTTTTTTTTTTTTTTOOOOOOOOOOOOOOOOOOUuuuuuuuuuuuuuuu");

		}
		
		if (collision.gameObject.tag == "Player") {
			Debug.Log("HiTou");
			ball = true;
			StartCoroutine(Hit());
		}
		
		// Named boundary walls send the enemy back. Up and Down force z to -30 or 30, while Right
		// and Left take x from x or xx and add 10 to z.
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
		
		if (collision.gameObject.name == "Kiblast(Clone)") {
			rigidbody.velocity = collision.transform.forward*2;
			Debug.Log("aaaahhh");
		}
		
	}
	public void Ignore(){
	}
	
	public IEnumerator active(){
		yield return new WaitForSeconds(3);
		collider.enabled = true;
	}
	
	public IEnumerator Hit(){
		atacando = true;
		yield return new WaitForSeconds(5);
		atacando = false;
	}
	
	public IEnumerator andardirecaoplayer (){
		anadardirPlayer=true;
		yield return new WaitForSeconds(0.5f);
		anadardirPlayer=false;
	}
	
	public  void  OnDestroy (){
	}
	
	/// <summary>
	/// WaitForSeconds(0) still yields to a later frame, so the flags clear one frame after speed
	/// returns to 1.5.
	/// </summary>
	public IEnumerator LGpos(){
		moveSpeed=0.10f;
		leghtchangeposition = true;
		podeatacar = true;
		yield return new WaitForSeconds(0.5f);
		moveSpeed=1.5f;
		yield return new WaitForSeconds(0);
		leghtchangeposition = false;
		podeatacar = false;
	}
	/// <summary>
	/// Aims for 1 second, then spawns Kiblast at the target transform and pushes it with force 100
	/// along its forward axis. After another second it restores speed 1.5 and straight flight
	/// through ball.
	/// </summary>
	public IEnumerator KiBlast(){
		attackanim = true;
		olharplayer=true;
		yield return new WaitForSeconds(1);
		GameObject clone;
		clone = (GameObject)Instantiate(Kiblast,target.transform.position, target.transform.rotation);
		clone.transform.position = target.transform.position;
		clone.rigidbody.AddForce(clone.transform.forward * 100);
		olharplayer=false;
		yield return new WaitForSeconds(1);
		transform.Rotate(0,transform.rotation.y+30,0);
		attackanim = false;
		moveSpeed=1.5f;
		ball=true;
	}
	/// <summary>
	/// Increments the count reloaded in this frame's Update and writes it back.
	/// </summary>
	public void MenosVida(){
		enemiesmortos++;
		PlayerPrefs.SetInt("inimigosmortos",enemiesmortos);
	}
}
