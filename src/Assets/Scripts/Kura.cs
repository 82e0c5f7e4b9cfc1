/*
 * Controls a player character: it reads persisted counters from PlayerPrefs, takes input from
 * either mouse and named buttons or on-screen touch buttons, drives an on-screen analog stick that
 * sets the rigidbody's velocity and facing, and starts attack coroutines. The coroutines spend
 * energy, spawn prefabs at targetkiblast and raise or lower shared flags (kame, investida, kiexp,
 * soco, shadowstep, control, Stun). Update reads those flags each frame to pick animations and
 * velocities. Collisions change health, coins and transformation state. FixedUpdate turns a kill
 * count stored in PlayerPrefs into experience and levels.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable()]
public class Kura : MonoBehaviour
{
	public Transform Limite; 
	public Transform Analogico;
	public Transform Botao;
	public Transform Botao2;
	public Transform Botao3;
	public Transform Botao4;
	public int weaponSelecionado;
	
	public GameObject Kiblast;
	/// <summary>
	/// Indexed by weaponSelecionado in KiBlast, so the stored selection must be a valid index into
	/// this array.
	/// </summary>
	public GameObject [] Weapon = new GameObject[5];
	
	/// <summary>
	/// Spawn point for every attack prefab and effect except the shadow step object and the aura.
	/// </summary>
	public GameObject targetkiblast; 
	public float kiblastvelocity;

	public Vector2 PosClique; 
	public Vector2 PosLimite;
	public Touch Toque;
	
	public float distancia;
	/// <summary>
	/// Half the width of the stick's base texture in pixels; it limits how far the knob is drawn
	/// from the base and, divided by Screen.width, the size of the movement vector.
	/// </summary>
	public float raio; 
	
	public bool tocouAnalogico = false;

	public float MaxAcel;
	public float AcelAtual;


	public float MaxRot;
	public float RotAtual;
	public float rotspeed;

	public float a;
	public float b;

	public float distance;
	public GUITexture anlgc;
	public float radius = 5;
	public float maxDistance;

	public float dist;
	public Vector2 dirVector;
	public Rect pixelInset;

	public float normalMultiplier;
	public Vector3 destinationposition;

	public Transform ad;
	public Vector3 movement;
	public Vector3 aceeel;

	//Ataques
	public bool investida;
	public bool kame;
	public float investidavelocity;
	public GameObject investidaat;
	public GameObject investieffect;
	
	/// <summary>
	/// Kept in the range 0 to 100 by Update and regenerated at 4 per second, so going from 20 to 60
	/// takes 10 seconds.
	/// </summary>
	public float energia;

	public bool soco;
	public GameObject socoatk;
	

	
	
	/// <summary>
	/// Kept in the range 0 to 3 by Update; the character is destroyed at 0.
	/// </summary>
	public float vida;

	/// <summary>
	/// Delay in seconds before each attack coroutine takes effect.
	/// </summary>
	public float targetMode;
	public bool control;
	public Color col;
	
	public bool transforme;
	public float transformcolldown;
	public float tcTime;
	public GameObject aura;

	public bool kiexp;
	public GameObject kiexpansionatk;
	public GameObject kiexpansionatk1;
	
	public bool shadowstep;
	public GameObject Shadowstepobj;
	
	public int coin;
	
	public int coinSilver;
	
	public AudioSource coinsound;
	
	public int inimigosmortos;
	public int inimigosmortos1;

	public float levelExp;
	public float Level;

	public bool AtivarMove;
	

	public int touchcount;

	public GUITexture area;

	public bool Mouse;

	public Vector3 vel;
	public Vector3 velocidadeVec;
	public float Velocidade;
	public bool inv;

	public float combotime;
	public float combocooldown;
	public float comboanimtime;
	public float comboanimcooldown;
	public int combocont;
	/// <summary>
	/// Presses that push combocont past this value start no attack, and the next Update resets the
	/// count to 0.
	/// </summary>
	public int combocontlimit;

	public GameObject socoatkFinal;
	public GameObject socoatkeffect;
	public GameObject socoatkFinaleffect;
	public GameObject FlashUp;

	public bool Stun;

	/// <summary>
	/// Start calls GameObject.Find for scene objects by name; if one is missing, Find returns null
	/// and reading .transform or .guiTexture throws.
	/// </summary>
	public virtual void Start ()
	{
		control = true;
		PlayerPrefs.SetInt("VIDA", (int)vida);
		coin = PlayerPrefs.GetInt("Dinheiro");
		coinSilver = PlayerPrefs.GetInt("DinheiroSilver");
		
		Limite = GameObject.Find("LimiteAnalogico").transform ;
		Analogico = GameObject.Find ("analogico").transform;
		Botao = GameObject.Find ("Botao1(Shuriken)").transform;
		Botao2 = GameObject.Find ("Botao2(Chackra)").transform;
		Botao3 = GameObject.Find ("Botao3(Attack)").transform;
		Botao4 = GameObject.Find ("Botao4(ShadowStep)").transform;
		area = GameObject.Find ("AreaDeToque").guiTexture;
		weaponSelecionado = PlayerPrefs.GetInt("WeaponSelecionado");
	}
	
	public virtual void Awake(){
		float flashStepSlash = 2.8f;
		float stunHit = 2.7f;
		// Higher animation layers take precedence, so attack and hit clips override running, which
		// overrides the combat pose.
		animation["RunNinja"].layer = 1;
		animation["CombatPose"].layer = 0;
		animation["Atk"].layer = 2;
		// The float is cast to int, so 2.8f becomes layer 2, the same layer as Atk; 2.7f below
		// also becomes 2.
		animation["FlashStepSlash"].layer = (int)flashStepSlash;
		animation["FlashStepSlash_001"].layer = (int)stunHit;
		animation["StunHit"].layer = (int)stunHit;
		animation["ShurikenTrow"].layer = 3;
		
		
	}

	public virtual void FixedUpdate(){
		// The kill count is read back from PlayerPrefs every physics step; any rise since the last
		// step adds only one experience point, so a jump from 5 to 8 still gives +1.
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
		if (inimigosmortos > inimigosmortos1) LevelExpUp();
		// Levelling happens on the 31st point, because the test is greater than 30.
		if (levelExp > 30)
			LevelUp ();
		if (Level > 100) {
			Level = 100;
			PlayerPrefs.SetInt ("LevelTrey", (int)Level);
		}
	}

	public virtual void Update ()
	{
		// Health is written to PlayerPrefs before it is clamped, so a value above 3 or below 0 can
		// be stored for one frame.
		PlayerPrefs.SetInt("VIDA", (int)vida);

		if (vida <= 0) vida = 0;
		if (vida >= 3) vida = 3;

		if(vida == 0)
			Destroy(gameObject);

		energia += Time.deltaTime * 4;
		if (energia <= 0)
			energia = 0;
		if (energia >= 100) 
			energia = 100;

		if (transforme ==  true){
			// Once tcTime has run down, the transformation ends and the spawned "Chackra(Clone)"
			// object is removed; Cannon and kiexpansion set this timer to 0, which ends the
			// transformation on the next frame.
			if (transformcolldown >= 0) transformcolldown -= Time.deltaTime;
			if (transformcolldown <= 0) {
				transformcolldown = 0; 
				transforme = false;
				GameObject chakra = GameObject.Find ("Chackra(Clone)");
				if (chakra) Destroy (chakra);
			}
		}

		// When the combo window runs out, the hit count resets, so the next press starts again
		// with the first hit.
		if (combotime >= 0) combotime -= Time.deltaTime;
		if (combotime <= 0) {
			combotime = 0; 
			combocont = 0;
		}

		// comboanimtime blocks new attack presses until the current hit's animation window has
		// passed.
		if (comboanimtime >= 0) comboanimtime -= Time.deltaTime;
		if (comboanimtime <= 0) comboanimtime = 0;

		if (combocont > combocontlimit) combocont = 0;


		// The idle pose is shown only when the velocity is exactly zero.
		if (rigidbody.velocity == Vector3.zero) 
			animation.CrossFade("CombatPose");
		else 
			animation.Stop("CombatPose");

		// While stunned, collisions between layers 8 and 11 are turned off.
		if(Stun == true) Physics.IgnoreLayerCollision(8,11,true);
		else Physics.IgnoreLayerCollision(8,11,false);
		
		//Ataques
		
		
		if (kame == true) {
			animation.CrossFade("ShurikenTrow");
		}
		
		if (investida == true){
			animation.CrossFade("FlashStepSlash_001");
		}
		
		if (kiexp == true) {
			animation.CrossFade("FlashStepSlash");
		}
		
		if (shadowstep == true){
			rigidbody.velocity = transform.forward * investidavelocity;
		}
		
		// While control is off, the body is held still, except during a punch, which sets its own
		// forward push below.
		if (control == false) {
			if (soco == false) 
				rigidbody.velocity = Vector3.zero;
		}

		// Each combo step has its own animation, and the first two steps push forward at 10 and 20
		// units per second on every frame of the punch.
		if (soco == true) {
			if (combocont == 1){
				animation.CrossFade("Atk");
				rigidbody.velocity = transform.forward * 10;
			}
			if (combocont == 2){
				animation.CrossFade("ComboNaruto_003");
				rigidbody.velocity = transform.forward * 20;
			}
			if (combocont == 3) 
				animation.CrossFade("ComboK_003");
		}
		
		if (Mouse == true){
			if(Input.GetMouseButtonUp(0)) 
					transform.rigidbody.velocity = Vector3.zero;
		
			// Pressing Attack while transformed starts the ki expansion whatever the combo timers
			// say; otherwise the count is increased first, then compared with the limit.
			if (Input.GetButtonDown ("Attack") && soco == false && shadowstep == false)
			{
				if (comboanimtime <= 0 && transforme == false){
					combocont ++;
					if (combocont <= combocontlimit){
						soco = true;
						if (combocont == 1)StartCoroutine(Socoatk());
						if (combocont >= 2)StartCoroutine(SocoatkFinal());
					}
				}
				if (transforme == true) {
					kiexp = true;
					StartCoroutine(kiexpansion());
				}
			}
		
			if (Input.GetButtonDown ("Chackra") && energia > 60  && shadowstep == false && transforme == false){
				Transformation ();
				transforme = true;
			}
		
			// Only 20 energy is needed here, but Cannon later subtracts 60; Update's clamp raises
			// a negative result back to 0.
			if (Input.GetButtonDown ("Shuriken") && energia > 20 && shadowstep == false){
				if (transforme == false){
					kame = true;
					StartCoroutine(KiBlast());
				}
				if (transforme == true){
					investida = true;
					StartCoroutine(Cannon());
				}
			}
		
			if (Input.GetButtonDown ("ShadowStep") && energia > 20){
				shadowstep = true;
				StartCoroutine(ShadowStep());
			}
			
			ad = (Transform)GetComponent(typeof(Transform));
			pixelInset = Analogico.guiTexture.pixelInset;
			tocouAnalogico = false;
			// PosLimite is the centre of the stick base in screen pixels; pixelInset positions
			// here are taken as offsets from the screen centre, so half the screen size is added.
			PosLimite.x = (Screen.width/2) + Limite.guiTexture.pixelInset.position.x + (Limite.guiTexture.pixelInset.width/2);
			PosLimite.y = (Screen.height/2) + Limite.guiTexture.pixelInset.position.y + (Limite.guiTexture.pixelInset.height/2);
			raio = Limite.guiTexture.pixelInset.width/2;
			
			Vector2 limitedPixelInsetPos = new Vector2();
			Vector2 normalized = new Vector2();
			
			if (Input.GetMouseButton(0)) 
			{
				
				animation["RunNinja"].speed = 3f;
				animation.Play("RunNinja");
				tocouAnalogico = true;
				PosClique = Input.mousePosition;
				distancia = Vector2.Distance( PosClique, PosLimite);
				a = Limite.guiTexture.pixelInset.width/2;
				b = Limite.guiTexture.pixelInset.height/2;
				
				Rect rec2 = Analogico.guiTexture.pixelInset;
				// Placing the knob's corner at the click minus half the screen and half the base
				// puts its offset from the base equal to the click minus PosLimite; with
				// PosLimite.x 150, a click at 180 gives an offset of 30.
				rec2.x = PosClique.x - Screen.width/2 - Limite.guiTexture.pixelInset.width/2;
				Analogico.guiTexture.pixelInset = rec2;
				//position ini x
				
				Rect rec = Analogico.guiTexture.pixelInset;
				rec.y = PosClique.y - Screen.height/2 - Limite.guiTexture.pixelInset.height/2;
				Analogico.guiTexture.pixelInset = rec;
				//position ini y
				limitedPixelInsetPos = new Vector2();
				limitedPixelInsetPos = Analogico.guiTexture.pixelInset.position -
				Limite.guiTexture.pixelInset.position;
				// Limiting the offset to raio keeps the drawn knob inside the circle of the base.
				limitedPixelInsetPos = Vector2.ClampMagnitude(limitedPixelInsetPos, raio);
				
				normalized = new Vector2();
				normalized = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
				// The movement vector is capped at raio/Screen.width: with raio 50 and width 800,
				// an offset of (30,0) becomes (0.0625,0), and with Velocidade 200 the speed is
				// 12.5.
				normalized = Vector2.ClampMagnitude(normalized, raio/Screen.width);
				
				Rect rec4 = Analogico.guiTexture.pixelInset;
				rec4.position = limitedPixelInsetPos + Limite.guiTexture.pixelInset.position;
				Analogico.guiTexture.pixelInset = rec4;
				
				Debug.Log(Limite.guiTexture.pixelInset.position);
				Debug.Log(PosLimite);
				// AcelAtual and RotAtual ease toward Move and Rot, that is, the click's offset
				// from the base centre scaled by half the base size.
				AcelAtual = Mathf.Lerp (AcelAtual, Move(PosClique.y,
				                                       PosLimite.y ,
				                                       Limite.guiTexture.pixelInset.height/2),
				                                       Time.deltaTime);
				RotAtual = Mathf.Lerp (RotAtual, Rot(PosClique.x,
				                                       PosLimite.x,
				                                       Limite.guiTexture.pixelInset.width/2),
				                              			Time.deltaTime);
				
			}
			
			// With no press this frame, the knob snaps back onto the base and both values ease
			// toward 0.
			if (tocouAnalogico == false) 
			{
				
				Rect rec2 = Analogico.guiTexture.pixelInset;
				rec2.x = Limite.guiTexture.pixelInset.position.x;
				Analogico.guiTexture.pixelInset = rec2;
				
				Rect rec = Analogico.guiTexture.pixelInset;
				rec.y = Limite.guiTexture.pixelInset.position.y;
				Analogico.guiTexture.pixelInset = rec;
				
				AcelAtual = Mathf.Lerp (AcelAtual, 0, Time.deltaTime);
				RotAtual = Mathf.Lerp (RotAtual, 0, Time.deltaTime);
				
			}
			
			else if (control == true){
				
				// When a component is exactly 0, both branches run and the later one wins, so
				// velocidadeVec gets -Velocidade.
				if (normalized.x <= 0){
					velocidadeVec.x = Velocidade * 1;
				}
				if (normalized.x >= 0){
					velocidadeVec.x = Velocidade * -1;
				}
				if (normalized.y <= 0){
					velocidadeVec.y = Velocidade * 1;
				}
				if (normalized.y >= 0){
					velocidadeVec.y = Velocidade * -1;
				}
				
				if (control == true){
					transform.rigidbody.velocity = new Vector3 (normalized.x * Velocidade, 0, normalized.y * Velocidade);
					vel = new Vector3 (normalized.x, 0, normalized.y);
					// Y is forced to 0 every frame so the character stays on the ground plane.
					transform.position = new Vector3 (transform.position.x, 0, transform.position.z);
					transform.rotation = Quaternion.Lerp (transform.rotation,
					                                      Quaternion.LookRotation (rigidbody.velocity),
					                      Time.deltaTime * rotspeed);
				}     
			}
		} else if (Mouse == false) {
			
			
		
			// Every touch is compared with every touch index, so an action fires only when touch i
			// begins on the button and the outer touch also lies on it.
			foreach (Touch toque in Input.touches) 
		    {
				for(int i=0; i< Input.touchCount; i++)
				{
					if (Botao.guiTexture.HitTest( Input.GetTouch(i).position))
						if (Input.GetTouch(i).phase == TouchPhase.Began)
							if (Botao.guiTexture.HitTest(toque.position) && shadowstep == false && energia > 20 && control == true)
					{	
								if (transforme == false){
									kame = true;
									StartCoroutine(KiBlast());
								}
								if (transforme == true){
									investida = true;
									StartCoroutine(Cannon());
								}
					}		
		
					if (Botao3.guiTexture.HitTest( Input.GetTouch(i).position))
						if (Input.GetTouch(i).phase == TouchPhase.Began)
						if (Botao3.guiTexture.HitTest(toque.position) && shadowstep == false && soco == false && comboanimtime <= 0)
					{
								if (transforme == false){
									combocont ++;
									if (combocont <= combocontlimit){
										soco = true;
										if (combocont == 1)StartCoroutine(Socoatk());
										if (combocont >= 2)StartCoroutine(SocoatkFinal());
									}
								}
								if (transforme == true) {
									kiexp = true;
									StartCoroutine(kiexpansion());
								}
					}
					
					if (Botao2.guiTexture.HitTest( Input.GetTouch(i).position))
						if (Input.GetTouch(i).phase == TouchPhase.Began)
						if (Botao2.guiTexture.HitTest(toque.position) && shadowstep == false && energia > 60 && control == true && transforme == false)
						{ 	
								Transformation ();
								transforme = true;
						}
					
					if (Botao4.guiTexture.HitTest( Input.GetTouch(i).position))
						if (Input.GetTouch(i).phase == TouchPhase.Began)
						if (Botao4.guiTexture.HitTest(toque.position) && shadowstep == false && energia > 20 && control == true)
						{	
								shadowstep = true;
								StartCoroutine(ShadowStep());
						}
				}
			}
			
			ad = (Transform)GetComponent(typeof(Transform));
			pixelInset = Analogico.guiTexture.pixelInset;
			tocouAnalogico = false;
			PosLimite.x = (Screen.width/2) + Limite.guiTexture.pixelInset.position.x + (Limite.guiTexture.pixelInset.width/2);
			PosLimite.y = (Screen.height/2) + Limite.guiTexture.pixelInset.position.y + (Limite.guiTexture.pixelInset.height/2);
			raio = Limite.guiTexture.pixelInset.width/2;
			
			Vector2 limitedPixelInsetPos = new Vector2();
			Vector2 normalized = new Vector2();
			
			foreach (Touch toque in Input.touches) 
		    {
				for(int i=0; i< Input.touchCount; i++)
				{
					 // Moving by touch needs both a held mouse button 0 and touch i inside the
					 // touch area.
					 if (Input.GetMouseButton(0)) 
						if (area.guiTexture.HitTest(Input.GetTouch(i).position))
					{	
						
						animation["RunNinja"].speed = 3f;
						animation.Play("RunNinja");
						tocouAnalogico = true;
						PosClique = Input.GetTouch(i).position;
						distancia = Vector2.Distance( PosClique, PosLimite);
						a = Limite.guiTexture.pixelInset.width/2;
						b = Limite.guiTexture.pixelInset.height/2;
						
						Rect rec2 = Analogico.guiTexture.pixelInset;
						rec2.x = PosClique.x - Screen.width/2 - Limite.guiTexture.pixelInset.width/2;
						Analogico.guiTexture.pixelInset = rec2;
						//position ini x
						
						Rect rec = Analogico.guiTexture.pixelInset;
						rec.y = PosClique.y - Screen.height/2 - Limite.guiTexture.pixelInset.height/2;
						Analogico.guiTexture.pixelInset = rec;
						//position ini y
						
						limitedPixelInsetPos = new Vector2();
						limitedPixelInsetPos = Analogico.guiTexture.pixelInset.position -
						Limite.guiTexture.pixelInset.position;
						limitedPixelInsetPos = Vector2.ClampMagnitude(limitedPixelInsetPos, raio);
						
						normalized = new Vector2();
						normalized = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
						normalized = Vector2.ClampMagnitude(normalized, raio/Screen.width);
						
						Rect rec4 = Analogico.guiTexture.pixelInset;
						rec4.position = limitedPixelInsetPos + Limite.guiTexture.pixelInset.position;
						Analogico.guiTexture.pixelInset = rec4;
						
						Debug.Log(PosLimite);
						Debug.Log(PosClique);
						AcelAtual = Mathf.Lerp (AcelAtual, Move(PosClique.y,
						                                       PosLimite.y ,
						                                       Limite.guiTexture.pixelInset.height/2),
						                                       Time.deltaTime);
						RotAtual = Mathf.Lerp (RotAtual, Rot(PosClique.x,
						                                       PosLimite.x,
						                                       Limite.guiTexture.pixelInset.width/2),
						                              			Time.deltaTime);
						
					}
				}
			}
					
					if (tocouAnalogico == false) 
					{
						Rect rec2 = Analogico.guiTexture.pixelInset;
						rec2.x = Limite.guiTexture.pixelInset.position.x;
						Analogico.guiTexture.pixelInset = rec2;
						
						Rect rec = Analogico.guiTexture.pixelInset;
						rec.y = Limite.guiTexture.pixelInset.position.y;
						Analogico.guiTexture.pixelInset = rec;
						
						AcelAtual = Mathf.Lerp (AcelAtual, 0, Time.deltaTime);
						RotAtual = Mathf.Lerp (RotAtual, 0, Time.deltaTime);
						
				}
					
				else if (control == true){
						if (normalized.x <= 0){
							velocidadeVec.x = Velocidade * 1;
						}
						if (normalized.x >= 0){
							velocidadeVec.x = Velocidade * -1;
						}
						if (normalized.y <= 0){
							velocidadeVec.y = Velocidade * 1;
						}
						if (normalized.y >= 0){
							velocidadeVec.y = Velocidade * -1;
						}
						
						transform.rigidbody.velocity = new Vector3 (normalized.x * Velocidade, 0, normalized.y * Velocidade);
						vel = new Vector3 (normalized.x, 0, normalized.y);
						transform.position = new Vector3 (transform.position.x, 0, transform.position.z);
						transform.rotation = Quaternion.Lerp (transform.rotation,
						                                      Quaternion.LookRotation (rigidbody.velocity),
						                      Time.deltaTime * rotspeed);
					} 
				// On release, the touch at index touchcount is tested against the touch area
				// before the body is stopped.
				if(Input.GetMouseButtonUp(0)) 
				if (area.guiTexture.HitTest(Input.GetTouch(touchcount).position))
					transform.rigidbody.velocity = Vector3.zero;
		}
	}
	
	/// <summary>
	/// Returns the vertical offset divided by half the base and scaled by MaxAcel: 25 pixels above
	/// the centre, with a half height of 50 and MaxAcel 10, gives 5.
	/// </summary>
	public virtual float Move (float PosMy, float PosAy, float TamA){
		return (PosMy - PosAy) / TamA * MaxAcel;
	}
	
	public virtual float Rot (float PosMx, float PosAx, float TamA){
		return (PosMx - PosAx) / TamA * MaxRot;
	}
	
	
	
	/// <summary>
	/// Beyond maxDistance it returns the point at exactly maxDistance along the direction to
	/// endPoint; at or within that distance it returns a zero vector, not endPoint.
	/// </summary>
	public virtual Vector2 GetConstrainedPosition(Vector2 midPoint, Vector2 endPoint)
	{
		dist = Vector2.Distance(midPoint, endPoint);
		if (Vector2.Distance(midPoint, endPoint) > maxDistance)
		{
			dirVector = endPoint - midPoint;
			dirVector.Normalize();
			return dirVector*maxDistance + midPoint;
		}
		
		return new Vector2();
	}
	
	public virtual void OnCollisionEnter (Collision collision){
		// Every collision stops the body and keeps it flat and upright, before the specific cases
		// below.
		rigidbody.velocity = Vector3.zero;
		gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		
		if (collision.gameObject.tag == "EnemyAtaqueColisor"){
			animation.CrossFade("StunHit");
			StartCoroutine(StunHit());
			vida -= 1;
		}

		if (collision.gameObject.name == "HeartObj(Clone)"){
			// Health can go above 3 here; the next Update clamps it.
			vida += 1;
			Destroy (collision.gameObject);
		}

		if (collision.gameObject.name == "PowerUp(Clone)"){
			if (transforme == false) {
				Transformation ();
				transforme = true;
			}
			Destroy (collision.gameObject);
		}

		if (collision.gameObject.name == "Coin(Clone)"){
			// Coin totals are written to PlayerPrefs at once, using the same keys Start reads them
			// from.
			coin += 1;
			PlayerPrefs.SetInt("Dinheiro",coin);
			Destroy (collision.gameObject);
		}

		if (collision.gameObject.name == "CoinSilver(Clone)"){
			coinSilver += 1;
			PlayerPrefs.SetInt("DinheiroSilver",coinSilver);
			Destroy (collision.gameObject);
		}
	}

	public virtual IEnumerator Investidaatk() {
        // After the delay it spends 60 energy, sets Velocidade to 300 and pushes forward for one
        // second, then puts Velocidade back to 200.
        yield return new WaitForSeconds(targetMode);
		energia -= 60;
		Instantiate(investieffect, targetkiblast.transform.position, transform.rotation);
        inv = true;
        Velocidade = 300; 
        rigidbody.velocity = transform.forward * investidavelocity;
		investida = false;
        yield return new WaitForSeconds(1f);
        inv = false;
        Velocidade = 200;
    }

	public virtual IEnumerator Cannon() {
		// Setting the cooldown to 0 makes Update end the transformation on the next frame.
		transformcolldown = 0;
	
		yield return new WaitForSeconds(targetMode);
		
		control = false;
		energia -= 60;
		Stun = true;
		// For the rest of the move, layers 8 and 9 do not collide, and Stun also turns off
		// collisions between 8 and 11; with targetMode 0.5, control returns at 1.1 s and both are
		// restored at 2.1 s.
		Physics.IgnoreLayerCollision(8,9,true);

		Instantiate(FlashUp, targetkiblast.transform.position, transform.rotation);

		// The loop runs exactly once: one effect, 0.3 seconds after FlashUp.
		for (int i = 0; i < 1; ++i){
			yield return new WaitForSeconds(0.3f);
			Instantiate(investieffect, targetkiblast.transform.position, transform.rotation);
		}

		investida = false;
		
		yield return new WaitForSeconds(0.3f);
		control = true;
		yield return new WaitForSeconds(1f);
		Stun = false;
		Physics.IgnoreLayerCollision(8,9,false);
		
	}

	public virtual IEnumerator KiBlast() {
		// Control is taken away before the delay, so Update holds the body still for the whole
		// wind-up and the 0.7 second recovery.
		control = false;
		yield return new WaitForSeconds(targetMode);
		energia -= 20;
		Instantiate(Weapon[weaponSelecionado], targetkiblast.transform.position, targetkiblast.transform.rotation);
		yield return new WaitForSeconds(0.7f);
		kame = false;
		control = true;
	}

	public virtual IEnumerator kiexpansion() {
		transformcolldown = 0;

		yield return new WaitForSeconds(targetMode);
		energia -= 60;
		Instantiate(kiexpansionatk, targetkiblast.transform.position, transform.rotation);
		Instantiate(kiexpansionatk1, targetkiblast.transform.position, transform.rotation);
		Velocidade = 300;

		// A burst at three times investidavelocity for 0.25 seconds, after which the body is
		// stopped.
		rigidbody.velocity = transform.forward * investidavelocity * 3;
		
		yield return new WaitForSeconds(0.25f);
		kiexp = false;
		Velocidade = 200;
		rigidbody.velocity = Vector3.zero;
		yield return new WaitForSeconds(0.3f);
		
	}
	
	public virtual IEnumerator Socoatk() {
	// Starting both timers here opens the combo window and blocks further presses for
	// comboanimcooldown.
	combotime = combocooldown;
	comboanimtime = comboanimcooldown;
	Instantiate(socoatkeffect, targetkiblast.transform.position, transform.rotation);

	yield return new WaitForSeconds(0.5f);

	Instantiate(socoatk, targetkiblast.transform.position, transform.rotation);
	
	rigidbody.velocity = Vector3.zero;
		
		// Clearing soco allows the next combo press, even before control is restored half a second
		// later.
		soco = false;

		yield return new WaitForSeconds(0.5f);
		control = true;
	}

	public virtual IEnumerator SocoatkFinal() {
	// The raised turn speed applies only during the 0.5 second wind-up.
	rotspeed = 7;
	combotime = combocooldown;
	comboanimtime = comboanimcooldown;
		Instantiate(socoatkFinaleffect, targetkiblast.transform.position, transform.rotation);
		
		yield return new WaitForSeconds(0.5f);
		
		Instantiate(socoatkFinal, targetkiblast.transform.position, transform.rotation);
		rotspeed = 5;
		rigidbody.velocity = Vector3.zero;
		
		soco = false;
	}

	public virtual IEnumerator StunHit() {
	// Control is off for 0.3 seconds, while Stun, and with it the ignored collisions, lasts one
	// second.
	control = false;
	Stun = true;
	yield return new WaitForSeconds (0.3f);
	control = true;
	yield return new WaitForSeconds (0.7f);
	Stun = false;
	}

	public virtual IEnumerator ShadowStep() {
		yield return new WaitForSeconds(targetMode);
		Physics.IgnoreLayerCollision(8,9,true);
		energia -= 20;
		Instantiate(Shadowstepobj, transform.position, transform.rotation);
		// For two seconds after the delay, Update keeps setting the velocity forward from the
		// shadowstep flag while layers 8 and 9 do not collide.
		Velocidade = 300;
		



		yield return new WaitForSeconds(2f);
		Velocidade = 200;
		shadowstep = false;
		rigidbody.velocity = Vector3.zero;
		Physics.IgnoreLayerCollision(8,9,false);
		
		
	}

	public virtual void Transformation () {
		// It spends no energy itself; the cooldown counts down from tcTime in Update.
		transformcolldown = tcTime;
		Instantiate(aura, transform.position, transform.rotation);

		transforme = true;
	}

	public virtual void LevelExpUp() {
		levelExp += 1;
		PlayerPrefs.SetInt ("levelExpTrey", (int)levelExp);
		// Remembering the count read from PlayerPrefs means the same kills are not counted again
		// on the next step.
		inimigosmortos1 = inimigosmortos;
	}

	public virtual void LevelUp () {
		// Any experience above the threshold is dropped, not carried into the next level.
		levelExp = 0;
		PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
		Level += 1;
		PlayerPrefs.SetInt("LevelTrey", (int)Level);
	}
	
}
