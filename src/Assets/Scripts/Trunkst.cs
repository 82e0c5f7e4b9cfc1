/*
 * Drives a flying player character from mouse or touch input. Each frame it regenerates energy,
 * starts attack coroutines from buttons, and turns the pointer's offset from an on-screen stick
 * into Rigidbody velocity and facing. An attack sets a flag that picks an animation in Update, and
 * its coroutine clears the flag after a delay; some attacks also clear control to freeze movement.
 * Health, coins, experience and level are kept in PlayerPrefs, and FixedUpdate polls a stored kill
 * count to grant experience. Touching spawned power-up or coin clones starts the timed
 * transformation or adds a coin.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class Trunkst : MonoBehaviour{
	//Analogico
	public Transform Limite;
	public Transform Analogico;
	//Botao Ataque Super
	public Transform Botao;
	//Botao Transformar
	public Transform Botao2;
	//Botao Socar
	public Transform Botao3;
	//SuperBlast
	public GameObject Kiblast;
	/// <summary>
	/// Its position is the spawn point for the kiblast, punch and charge objects.
	/// </summary>
	public GameObject targetkiblast;
	public float kiblastvelocity;
	//Analogico
	public Vector2 PosClique;
	public Vector2 PosLimite;
	public Touch Toque;
	public float  distancia;
	/// <summary>
	/// Half the width of Limite's pixelInset, used as the pixel radius that clamps the knob offset.
	/// </summary>
	public float raio;
	public bool tocouAnalogico;
	
	public float MaxAcel;
	public float AcelAtual;
	
	public float MaxRot;
	public float RotAtual;
	
	//Ataque Comum
	public bool investida;
	public bool kame;
	public float investidavelocity;
	public GameObject investidaat;
	public GameObject investieffect;
	
	//Enegia
	public float energia;
	
	//Socar
	public bool soco;
	public GameObject socoatk;
	
	//Vida
	public float vida;
	
	//Comandos
	public float targetMode;
	/// <summary>
	/// While false, Update zeroes the velocity every frame and skips stick movement, and touch
	/// buttons ignore presses.
	/// </summary>
	public bool control;
	
	//PowerUps
	public Color col;
	/// <summary>
	/// Set by a power-up pickup and cleared when transformcolldown drops below zero; while set,
	/// Fire2 and Botao2 fire Cannon instead of kiexpansion.
	/// </summary>
	public bool transforme;
	public float transformcolldown;
	public float tcTime;
	public GameObject aura;
	
	//Socar de novo
	public bool kiexp; //Defensive Explosion
	public GameObject kiexpansionatk;// KiExpansion
	
	//Coins
	public int coin;
	public AudioSource coinsound;
	
	//Level
	public int inimigosmortos;
	/// <summary>
	/// Kill count already rewarded; FixedUpdate compares the stored count against it.
	/// </summary>
	public int inimigosmortos1;
	public float levelExp;
	public float Level;
	
	public float rotspeed;//Rotation Speed
	
	//Variaveis Obsoletas
	public float a;
	public float b;
	public float distance;
	public GUITexture anlgc;
	/// <summary>
	/// maxDistance is the radius GetConstrainedPosition clamps to; dist holds its last measured
	/// distance.
	/// </summary>
	public float radius = 5, maxDistance, dist;
	public Vector2 dirVector;
	public Rect pixelInset;
	public float normalMultiplier;
	
	
	public Vector3 destinationposition;
	public Transform ad;
	public Vector3 movement;
	public Vector3 aceeel;
	
	public bool AtivarMove;
	public int touchcount;
	
	public GUITexture area;
	
	//Boolean para Mouse
	public bool Mouse;
	
	//Vetores de movimento
	public Vector3 vel;
	public Vector3 velocidadeVec;

	/// <summary>
	/// Scales the clamped normalized stick offset into Rigidbody speed.
	/// </summary>
	public float Velocidade;
	
	
	/// <summary>
	/// Every GameObject.Find below must find its object, or reading .transform throws. The kill
	/// baseline is copied from the serialized value so FixedUpdate only rewards later increases.
	/// </summary>
	public virtual void Start () {
		control = true;
		energia = 100;
		PlayerPrefs.SetInt("VIDA", (int)vida);
		coin = PlayerPrefs.GetInt ("Dinheiro");
		Physics.IgnoreLayerCollision (8, 10, true);
		Physics.IgnoreLayerCollision (10, 15, true);
		Limite = GameObject.Find ("LimiteAnalogico").transform;
		Analogico = GameObject.Find ("analogico").transform;
		Botao = GameObject.Find ("Botao1").transform;
		Botao2 = GameObject.Find ("Botao2").transform;
		Botao3 = GameObject.Find ("Botao3").transform;
		area = GameObject.Find("AreaDeToque").GetComponent<GUITexture>();
		levelExp = PlayerPrefs.GetInt("levelExpTrey");
		Level = PlayerPrefs.GetInt("LevelTrey");
		inimigosmortos1 = inimigosmortos;
	}
	
	/// <summary>
	/// Higher animation layers take precedence, so attack clips on layer 3 play over flight on 2
	/// and idle on 1.
	/// </summary>
	public virtual void Awake () {
		GetComponent<Animation>()["voo_parado"].layer = 1;
		GetComponent<Animation>()["voo"].layer = 2;
		GetComponent<Animation>()["Kiblast"].layer = 3;
		GetComponent<Animation>()["investida"].layer = 3;
		GetComponent<Animation>()["kame"].layer = 3;
		GetComponent<Animation>()["RiseAttack"].layer = 3;
	}
	
	public virtual void FixedUpdate () {
		// Re-reads all three values from PlayerPrefs each step, so values written elsewhere take
		// effect here.
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
		levelExp = PlayerPrefs.GetInt("levelExpTrey");
		Level = PlayerPrefs.GetInt("LevelTrey");
		
		// One point is added per check however many kills occurred, e.g. a stored count going 4 to
		// 7 adds 1 and moves the baseline to 7.
		if (inimigosmortos > inimigosmortos1){
			LevelExpUp();
		}
		// Levels up at 31 experience, which LevelUp resets to 0.
		if (levelExp > 30){
			LevelUp ();
		}
		if (Level > 100)
		{
			Level = 100;
			PlayerPrefs.SetInt("LevelTrey", (int)Level);
		}
	}
	
	public virtual void Update () {
		
		// Health is saved before it is clamped, so a negative value can be written this frame; at
		// exactly 0 the object is destroyed.
		PlayerPrefs.SetInt("VIDA", (int)vida);
		if (vida < 0)
			vida = 0;
		
		if (vida == 0)
			Destroy(gameObject);
		
		// Regenerates 3 energy per second, clamped to 0–100; from 40 it takes about 6.7 seconds to
		// pass 60 again.
		energia += Time.deltaTime*3;
		if (energia < 0)
			energia = 0;
		if (energia > 100)
			energia = 100;
		
		
		if(transforme){
			// Counts the transformation down by frame time; once below zero it resets to 0 and
			// ends the transformation.
			if(transformcolldown > 0)transformcolldown -= Time.deltaTime;
			if(transformcolldown < 0){
				transformcolldown = 0;
				transforme = false;
			}
		}
		
		
		if(GetComponent<Rigidbody>().velocity == Vector3.zero)
			GetComponent<Animation>().CrossFade ("voo_parado");
		
		if(kame)
			GetComponent<Animation>().CrossFade("Kiblast");
		
		if(investida)
			GetComponent<Animation>().CrossFade("kame");
		
		if(kiexp)
			GetComponent<Animation>().CrossFade("RiseAttack");
		
		
		if(control == false)
			GetComponent<Rigidbody>().velocity = Vector3.zero;
		
		
		if(soco){
			GetComponent<Animation>().CrossFade("investida");
			GetComponent<Animation>()["investida"].speed = 2;
		}
		
		
		if(Mouse){
			
			if (Input.GetButtonDown ("Fire1") && !soco) {
				soco = true;
				StartCoroutine(Socoatk());
			}
			
			// The else pairs with the inner if, so with Fire2 and energy above 60 it runs
			// kiexpansion when untransformed and Cannon when transformed; otherwise neither.
			if (Input.GetButtonDown ("Fire2") && energia > 60) if(!transforme){
				kiexp = true;
				StartCoroutine(kiexpansion());
			}else{
				investida = true;
				StartCoroutine(Cannon());
			}
			
			if (Input.GetButtonDown ("Fire3") && energia > 20) {
				kame = true;
				StartCoroutine(KiBlast());
			}
			
			ad = GetComponent(typeof(Transform)) as Transform;
			
			pixelInset = Analogico.guiTexture.pixelInset;
			
			tocouAnalogico = false;
			
			// Inset positions are offsets from screen centre, so adding half the screen and half
			// the inset gives the stick centre in screen pixels. On an 800x480 screen with inset
			// x=-350, y=-200, 100x100, PosLimite is (100, 90) and raio is 50.
			PosLimite.x = Screen.width/2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width/2;
			PosLimite.y = Screen.height/2 +  Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height/2;
			raio = Limite.guiTexture.pixelInset.width/2;
			
			Vector2 posAnalogico = Vector2.zero;
			Vector2 posNormalizada = Vector2.zero;
			
			if(Input.GetMouseButton(0)){
				
				GetComponent<Animation>().CrossFade ("voo");
				
				tocouAnalogico = true;
				
				PosClique = Input.mousePosition;
				
				distancia = Vector2.Distance(PosClique, PosLimite);
				
				a = Limite.guiTexture.pixelInset.width/2;
				
				b = Limite.guiTexture.pixelInset.height/2;
				
				
				Rect analogicoInset = Analogico.guiTexture.pixelInset;
				// Converts the click into inset space, shifted by half the stick size. Clicking
				// (130, 90) in the example puts the knob at (-320, -200).
				analogicoInset.x = PosClique.x - Screen.width/2 - Limite.guiTexture.pixelInset.width/2;
				Analogico.guiTexture.pixelInset = analogicoInset;
				
				analogicoInset = Analogico.guiTexture.pixelInset;
				analogicoInset.y = PosClique.y - Screen.height/2 - Limite.guiTexture.pixelInset.height/2;
				Analogico.guiTexture.pixelInset = analogicoInset;
				
				// Knob offset from the stick, clamped to raio: the example gives (30, 0).
				posAnalogico = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
				posAnalogico = Vector2.ClampMagnitude(posAnalogico, raio);
				
				
				posNormalizada = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
				// The same offset is clamped to raio/Screen.width (50/800 = 0.0625), so almost any
				// offset yields a fixed speed of 0.0625*Velocidade in the offset's direction.
				posNormalizada = Vector2.ClampMagnitude(posNormalizada, raio / Screen.width);
				
				
				analogicoInset = Analogico.guiTexture.pixelInset;
				// Writes back the clamped offset so the knob stays inside the stick circle.
				analogicoInset.position = posAnalogico + Limite.guiTexture.pixelInset.position;
				Analogico.guiTexture.pixelInset = analogicoInset;
				
				Debug.Log (PosLimite);
				Debug.Log (PosClique);
				
				// Move and Rot give the offset as a fraction of the half-size times the max; the
				// example gives 0 and 0.6*MaxRot. The Lerp by deltaTime eases toward it.
				AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height/2), Time.deltaTime);
				RotAtual  = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width/2), Time.deltaTime);
				
				
			}
			
			
			// With no press the knob snaps back onto the stick origin and both values decay toward
			// zero.
			if(tocouAnalogico == false){
				
				Rect analogicoReset = Analogico.guiTexture.pixelInset;
				analogicoReset.x = Limite.guiTexture.pixelInset.position.x;
				Analogico.guiTexture.pixelInset = analogicoReset;
				
				analogicoReset = Analogico.guiTexture.pixelInset;
				analogicoReset.y = Limite.guiTexture.pixelInset.position.y;
				Analogico.guiTexture.pixelInset = analogicoReset;
				
				
				AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
				RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);
				
			}
			else if (control)  {
				
				
				// Each axis is set only for a nonzero offset, so a zero component keeps its
				// previous value.
				if(posAnalogico.x > 0)
					velocidadeVec.x = Velocidade*1;
				
				if(posAnalogico.x < 0)
					velocidadeVec.x = Velocidade*-1;
				
				if(posAnalogico.y > 0)
					velocidadeVec.y = Velocidade*1;
				
				if(posAnalogico.y < 0)
					velocidadeVec.y = Velocidade*-1;
				
				
				// Screen x maps to world x and screen y to world z; height is pinned to 0 two
				// lines later.
				transform.GetComponent<Rigidbody>().velocity = new Vector3(posNormalizada.x*Velocidade, 0, posNormalizada.y*Velocidade);
				
				vel = new Vector3(posAnalogico.x, 0, posAnalogico.y);
				
				transform.position = new Vector3(transform.position.x, 0, transform.position.z);
				
				// Turns the character toward its new velocity at a rate set by rotspeed.
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(GetComponent<Rigidbody>().velocity), Time.deltaTime * rotspeed);
				
			}
			
		}else {
			
			foreach(Touch atck in Input.touches){
				for(int fingerCount = 0; fingerCount < Input.touchCount; fingerCount++){
					
					// A button fires only if the indexed touch began this frame and both it and
					// the outer touch lie over the button.
					if(Botao.guiTexture.HitTest(Input.GetTouch(fingerCount).position))
					if(Input.GetTouch(fingerCount).phase == TouchPhase.Began && Botao.guiTexture.HitTest(atck.position) && energia > 20 && control){
						kame = true;
						StartCoroutine(KiBlast());
					}
					
					if(Botao3.guiTexture.HitTest(Input.GetTouch(fingerCount).position))
					if(Input.GetTouch(fingerCount).phase == TouchPhase.Began && Botao3.guiTexture.HitTest(atck.position) && !soco && control){
						soco = true;
						StartCoroutine(Socoatk());
					}
					
					if(Botao2.guiTexture.HitTest(Input.GetTouch(fingerCount).position))
					if(Input.GetTouch(fingerCount).phase == TouchPhase.Began && Botao2.guiTexture.HitTest(atck.position) && energia > 60 && control) if(!transforme){
						kiexp = true;
						StartCoroutine(kiexpansion());
					}else{
						investida = true;
						StartCoroutine(Cannon());
					}
					
				}
			}
			
			
			ad = GetComponent(typeof(Transform)) as Transform;
			
			pixelInset = Analogico.guiTexture.pixelInset;
			
			tocouAnalogico = false;
			
			PosLimite.x = Screen.width/2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width/2;
			PosLimite.y = Screen.height/2 +  Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height/2;
			raio = Limite.guiTexture.pixelInset.width/2;
			
			Vector2 posAnalogico = Vector2.zero;
			Vector2 posNormalizada = Vector2.zero;
			
			// Each touch inside the touch area overwrites PosClique, so the last one checked
			// drives the stick.
			foreach (Touch touch in Input.touches) {
				for(int fingerCount1 = 0; fingerCount1 < Input.touchCount; fingerCount1++){
				
				if(Input.GetMouseButton(0))
				if(area.guiTexture.HitTest(Input.GetTouch(fingerCount1).position)){
					
					GetComponent<Animation>().CrossFade ("voo");
					
					tocouAnalogico = true;
					
					PosClique = Input.GetTouch(fingerCount1).position;
					
					distancia = Vector2.Distance(PosClique, PosLimite);
					
					a = Limite.guiTexture.pixelInset.width/2;
					
					b = Limite.guiTexture.pixelInset.height/2;
					
					
					Rect analogicoInset1 = Analogico.guiTexture.pixelInset;
					analogicoInset1.x = PosClique.x - Screen.width/2 - Limite.guiTexture.pixelInset.width/2;
					Analogico.guiTexture.pixelInset = analogicoInset1;
					
					analogicoInset1 = Analogico.guiTexture.pixelInset;
					analogicoInset1.y = PosClique.y - Screen.height/2 - Limite.guiTexture.pixelInset.height/2;
					Analogico.guiTexture.pixelInset = analogicoInset1;
					
					posAnalogico = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
					posAnalogico = Vector2.ClampMagnitude(posAnalogico, raio);
					
					
					posNormalizada = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
					posNormalizada = Vector2.ClampMagnitude(posNormalizada, raio / Screen.width);
					
					
					analogicoInset1 = Analogico.guiTexture.pixelInset;
					analogicoInset1.position = posAnalogico + Limite.guiTexture.pixelInset.position;
					Analogico.guiTexture.pixelInset = analogicoInset1;
					
					Debug.Log (PosLimite);
					Debug.Log (PosClique);
					AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height/2), Time.deltaTime);
					RotAtual  = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width/2), Time.deltaTime);
					
					
				}
				}
			}
				
				
				// Same reset and movement as the mouse branch, fed by the touch offset.
				if(tocouAnalogico == false){
					
					Rect analogicoReset1 = Analogico.guiTexture.pixelInset;
					analogicoReset1.x = Limite.guiTexture.pixelInset.position.x;
					Analogico.guiTexture.pixelInset = analogicoReset1;
					
					analogicoReset1 = Analogico.guiTexture.pixelInset;
					analogicoReset1.y = Limite.guiTexture.pixelInset.position.y;
					Analogico.guiTexture.pixelInset = analogicoReset1;
					
					
					AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
					RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);
					
				}
				else if(control){
					
					if(posAnalogico.x > 0)
						velocidadeVec.x = Velocidade*1;
					
					if(posAnalogico.x < 0)
						velocidadeVec.x = Velocidade*-1;
					
					if(posAnalogico.y > 0)
						velocidadeVec.y = Velocidade*1;
					
					if(posAnalogico.y < 0)
						velocidadeVec.y = Velocidade*-1;
					
					transform.GetComponent<Rigidbody>().velocity = new Vector3(posNormalizada.x*Velocidade, 0, posNormalizada.y*Velocidade);
					
					vel = new Vector3(posAnalogico.x, 0, posAnalogico.y);
					
					transform.position = new Vector3(transform.position.x, 0, transform.position.z);
					
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(GetComponent<Rigidbody>().velocity), Time.deltaTime * rotspeed);
					
				}
		}
	}
	
	//Move for y
	public virtual float Move(float PosMy, float PosAy, float TamA){
		//Move
		return (PosMy - PosAy)/TamA * MaxAcel;
		
	}
	
	//Rot for x
	public virtual float Rot (float PosMx, float PosAx, float TamA){
		//Rot
		return (PosMx - PosAx)/TamA * MaxRot;
	}
	
	
	
	/// <summary>
	/// Keeps endPoint within maxDistance of midPoint. With midPoint (0,0), endPoint (6,8) and
	/// maxDistance 5, the distance 10 exceeds 5, so the result is (0.6,0.8)*5 = (3,4).
	/// </summary>
	public	virtual Vector2 GetConstrainedPosition(Vector2 midPoint, Vector2 endPoint){
		
		
		dist = Vector2.Distance(midPoint,endPoint);
		Vector2 constrainedPos;
		
		
		if(Vector2.Distance(midPoint, endPoint) > maxDistance){
			
			
			dirVector = endPoint-midPoint;
			dirVector.Normalize();
			constrainedPos = (dirVector*maxDistance)+midPoint;
		}else{
			constrainedPos = endPoint;
		}
		
		
		return constrainedPos;
	}
	
	public virtual void OnCollisionEnter(Collision collision) {
		// Unity names instantiated copies with a "(Clone)" suffix, so only spawned instances
		// match. An already transformed player still destroys the power-up without resetting the
		// timer.
		if(collision.gameObject.name == "PowerUp(Clone)"){
			if(transforme == false){
				Transformation();
				transforme = true;
			}
			Destroy(collision.gameObject);
		}
		
		//Coin
		if(collision.gameObject.name == "Coin(Clone)"){
			// Each coin adds one and saves the total immediately.
			coinsound.Play();
			coin++;
			PlayerPrefs.SetInt("Dinheiro", coin);
			Destroy(collision.gameObject);
		}
	}
	
	
	//Ataques
	public virtual IEnumerator Investidaatk(){
		
		// Spends 60 energy after the delay, shows the effect, then a second later spawns the
		// attack and launches the character forward.
		yield return new WaitForSeconds(targetMode);
		energia -= 60;
		Instantiate(investieffect, targetkiblast.transform.position, transform.rotation);
		yield return new WaitForSeconds(1);
		Instantiate(investidaat, targetkiblast.transform.position, transform.rotation);
		GetComponent<Rigidbody>().velocity = transform.forward*investidavelocity;
		investida = false;
	}
	
	/// <summary>
	/// The energy check happens at the press and the cost is paid after targetMode, so 61 energy
	/// drops to about 1 plus regeneration. Movement is frozen from the deduction until 0.3 seconds
	/// after firing, and the effect prefab needs a Rigidbody to be launched.
	/// </summary>
	public virtual IEnumerator Cannon(){
		yield return new WaitForSeconds(targetMode);
		control = false;
		energia -= 60;
		yield return new WaitForSeconds(1);
		GameObject kb = Instantiate(investieffect, targetkiblast.transform.position, transform.rotation) as GameObject;
		kb.GetComponent<Rigidbody>().velocity = transform.forward*kiblastvelocity;
		investida = false;
		yield return new WaitForSeconds(0.3f);
		control = true;
		
	}
	
	/// <summary>
	/// Costs 20 energy after the delay and fires the Kiblast prefab forward a second later.
	/// Clearing kame ends the blast animation flag.
	/// </summary>
	public virtual IEnumerator KiBlast (){
		
		yield return new WaitForSeconds(targetMode);
		energia -= 20;
		yield return new WaitForSeconds(1);
		GameObject kb1 = Instantiate(Kiblast, targetkiblast.transform.position, transform.rotation) as GameObject;
		kb1.GetComponent<Rigidbody>().velocity = transform.forward*kiblastvelocity;
		kame = false;
		
	}
	
	public virtual IEnumerator kiexpansion(){
		// Control is cleared before the delay, so the character stops as soon as the move starts.
		control = false;
		
		yield return new WaitForSeconds(targetMode);
		energia -= 60;
		// Unlike the other attacks, it spawns at the character's own position rather than at
		// targetkiblast.
		Instantiate(kiexpansionatk, transform.position, transform.rotation);
		yield return new WaitForSeconds(1);
		
		kiexp = false;
		yield return new WaitForSeconds(0.3f);
		control = true;
	}
	
	public virtual IEnumerator Socoatk (){
		
		// A punch has no energy cost; soco blocks a new punch until this clears it.
		yield return new WaitForSeconds(0.5f);
		Instantiate(socoatk, targetkiblast.transform.position, transform.rotation);
		soco = false;
		
	}
	
	public virtual void Transformation(){
		// Restarts the countdown from tcTime and spawns the aura.
		transformcolldown = tcTime;
		Instantiate(aura, transform.position, transform.rotation);
		transforme = true;
	}
	
	//Level
	public virtual void LevelExpUp(){
		// Saved immediately and the baseline moved up, so the same kills are not counted again.
		levelExp += 1;
		PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
		inimigosmortos1 = inimigosmortos;
	}
	
	public virtual void LevelUp(){
		// Experience restarts from zero and the level rises by one; FixedUpdate caps it at 100.
		levelExp = 0;
		PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
		Level += 1;
		PlayerPrefs.SetInt("LevelTrey", (int)Level);
	}
}

//Analogico
[System.Serializable]
public enum ConstraintAxis {
	X,	// X axis constraint, object can only move along X axis
	Y,	// Y axis constraint, object can only move along Y axis
	Z	// Z axis constraint, object can only move along Z axis
}

[System.Serializable]
public enum ControlState {
	WaitingForFirstTouch,	// Waiting for a touch
	WaitingForSecondTouch,	// Waiting for a second touch
	MovingCharacter,		// Move char
	WaitingForMovement,		// Have to wait for movment
	// to prevent an accidental
	// weird input, so wait for
	// movement
	ZoomingCamera,			// Zoom camera
	RotatingCamera,		// Rotate camera
	WaitingForNoFingers	// Wait until user lets go
}
