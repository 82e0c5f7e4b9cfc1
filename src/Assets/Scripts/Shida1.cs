/*
 * Drives a player character: it reads an on-screen joystick and buttons (from the mouse when Mouse
 * is set, otherwise from touches), turns them into rigidbody velocity and facing, and starts
 * attack coroutines that spawn prefabs after timed waits. Update and the coroutines share flags
 * such as control, soco, kame, investida, kiexp, shadowstep and transforme; the coroutines set and
 * clear them, and Update reads them each frame to choose animations and velocity. An energy pool
 * refills every frame, gates the specials and pays for them. Health, coins, experience and level
 * are mirrored into PlayerPrefs, and FixedUpdate turns the kill count read from PlayerPrefs into
 * experience and levels.
 */
using System;
using UnityEngine;
using System.Collections;


[Serializable]
public class Shida1 : MonoBehaviour
{
	/// <summary>
	/// Joystick ring, knob and the four buttons; Start replaces whatever the inspector holds with
	/// scene objects found by name, so those objects must exist when Start runs.
	/// </summary>
	public Transform Limite;
	public Transform Analogico;
	public Transform Botao;
	public Transform Botao2;
	public Transform Botao3;
	public Transform Botao4;
	/// <summary>
	/// Index into Weapon for the prefab KiBlast spawns; Start loads it from PlayerPrefs, so a
	/// stored value of 5 or more is outside the five-slot array.
	/// </summary>
	public int weaponSelecionado = 0;
	public GameObject Kiblast;
	public GameObject[] Weapon = new GameObject[5];
	/// <summary>
	/// Spawn point for projectiles, punch hits and cannon effects; its position and rotation are
	/// read when each coroutine spawns its prefab.
	/// </summary>
	public GameObject targetkiblast;
	public float kiblastvelocity = 0;
	public Vector2 PosClique;
	public Vector2 PosLimite;
	public Touch Toque;
	public float distancia;
	public float raio;
	public bool tocouAnalogico;
	public float MaxAcel;
	public float AcelAtual;
	public float MaxRot;
	public float RotAtual;
	public float rotspeed;
	public float a;
	public float b;
	
	public float distance;
	
	public GUITexture anlgc;
	public float radius = 5; // the radius of our joystick
	public float maxDistance; // the maximum distance our js can travel.
	public float dist; // the distance of the gui javascript from the origin
	public Vector2 dirVector; // the direction final vector
	public Rect pixelInset;
	public float normalMultiplier;
	
	
	//Objetos
	public Vector3 destinationposition; // Vector where our player is going to move
	public Transform ad; // position of our player.
	
	public Vector3 movement;
	
	public Vector3 aceeel;
	
	/// <summary>
	/// investida, kame, kiexp, soco and shadowstep are each raised by an input handler and lowered
	/// by the coroutine it starts, and Update plays the matching animation while the flag is up.
	/// </summary>
	public bool investida;
	public bool kame = false;
	
	/// <summary>
	/// Forward speed applied every frame while shadowstep is true, and once when Investidaatk
	/// fires.
	/// </summary>
	public float investidavelocity = 0;
	
	//modo transformado em investida
	public GameObject investidaat; // prefab of the effect
	public GameObject investieffect;
	
	//KIbar
	public float energia;
	
	//Soco
	public bool soco = false;
	public GameObject socoatk;
	public float vida;
	
	/// <summary>
	/// Delay in seconds that every special coroutine waits before acting.
	/// </summary>
	public float targetMode;
	/// <summary>
	/// While false, and no punch is running, Update zeroes velocity every frame and joystick input
	/// is ignored.
	/// </summary>
	public bool control = false;
	
	public Color col;
	public bool transforme = false;
	/// <summary>
	/// Seconds of transformation left; Update counts it down and ends the transformation at zero,
	/// and Cannon and kiexpansion set it to 0 to end the transformation early.
	/// </summary>
	public float transformcolldown = 0;
	public float tcTime;
	public GameObject aura;
	
	public bool kiexp = false;
	public GameObject kiexpansionatk;
	public bool shadowstep = false;
	public GameObject Shadowstepobj;
	public int coin;
	public int coinSilver;
	public AudioSource coinsound;
	
	//LEVEL
	public int inimigosmortos = 0;
	public int inimigosmortos1 = 0;
	public float levelExp;
	public float Level;
	public bool AtivarMove = false;
	
	public GUITexture area;
	public bool Mouse;
	public Vector3 vel;
	public Vector3 velocidadeVec; 
	public float Velocidade; //velocidade que o cara vai andar
	public int touchcount;
	public bool inv;
	
	
	/// <summary>
	/// combotime is the window in which the next press continues the combo; comboanimtime blocks
	/// new presses until it expires. Both are reloaded from their cooldown fields by each punch
	/// coroutine.
	/// </summary>
	public float combotime = 0;
	public float combocooldown;
	public float comboanimtime = 0;
	public float comboanimcooldown;
	/// <summary>
	/// combocont is the 1-based step of the current combo; a press that pushes it past
	/// combocontlimit starts no attack, and Update resets it to 0.
	/// </summary>
	public int combocont = 0;
	public int combocontlimit = 0;
	public GameObject socoatkFinal;
	public GameObject socoatkFinaleffect;
	
	public bool Stun = false;
	
	
	
	void  Start ()
	{
		// Enables movement; every coroutine that disables control sets it back to true when it
		// finishes.
		control = true;
		
		// Health is saved as an int, so a fractional value such as 2.5 is stored as 2.
		PlayerPrefs.SetInt("VIDA", (int)vida);
		coin = PlayerPrefs.GetInt("Dinheiro");
		coinSilver = PlayerPrefs.GetInt("DinheiroSilver");
		
		Limite = GameObject.Find("LimiteAnalogico").transform;
		Analogico = GameObject.Find("analogico").transform;
		Botao = GameObject.Find("Botao1(Shuriken)").transform;
		Botao2 = GameObject.Find("Botao2(Chackra)").transform;
		Botao3 = GameObject.Find("Botao3(Attack)").transform;
		Botao4 = GameObject.Find("Botao4(ShadowStep)").transform;
		area = GameObject.Find("AreaDeToque").guiTexture;
	   
		weaponSelecionado = PlayerPrefs.GetInt("WeaponSelecionado");
	}
	
	void  Awake() {
		// The casts drop the fractions, so (int)2.1f through (int)2.9f all give 2 and every one of
		// these clips shares layer 2 with ComboK, above walking on 0 and below ShurikenTrow on 3.
		float combo1 = 2.1f;
		float combo2 = 2.2f;
		float combo3 = 2.3f;
		float combo4 = 2.4f;
		float comboShika2 = 2.5f;
		float comboShika3= 2.6f;
		float shadowKakemane = 2.8f;
		float handSummon = 2.9f;
		float stunHit = 2.7f;
		
		animation["andar_001"].layer = 0;
		animation["ComboK"].layer = 2;
		animation["ComboK_001"].layer = (int)combo1;
		animation["ComboK_002"].layer = (int)combo2;
		animation["ComboK_003"].layer = (int)combo3;
		animation["ComboK_004"].layer = (int)combo4;
		animation["ComboShika_002"].layer = (int)comboShika2;
		animation["ComboShika_003"].layer = (int)comboShika3;
		animation["ShadowKakemane"].layer = (int)shadowKakemane;
		animation["HandSummon"].layer = (int)handSummon;
		animation["StunHit"].layer = (int)stunHit;
		animation["ShurikenTrow"].layer = 3;
	}
	
	void FixedUpdate(){
	  // Each check that sees the stored kill count above the last seen value adds exactly one
	  // experience point, whatever the gap: a jump from 4 to 7 kills gives 1 point, because
	  // LevelExpUp then records 7.
	  inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
	  if (inimigosmortos > inimigosmortos1) LevelExpUp();
		
	  // Thirty points make one level; LevelUp resets experience to 0, so any excess is discarded.
	  if(levelExp >= 30){
	  	LevelUp();
	  }
	  
	  // Level is capped at 100; the cap is saved again on every fixed step while it holds.
	  if(Level >= 100){
	  	Level = 100;
	  	PlayerPrefs.SetInt("LevelTrey", (int)Level);
	  }
	}
	
	
	void Update (){
		
		
		
		// Saved before clamping, so for one frame the stored value can be outside 0 to 3, for
		// example 4 right after a heart is picked up at full health.
		PlayerPrefs.SetInt("VIDA", (int)vida);
		
		if(vida < 0){
			vida = 0;
		}
		if(vida > 3){
			vida = 3;
		}
		
		
		// Health 0 destroys the player object, which also ends its running coroutines.
		if(vida == 0){
			Destroy(gameObject);
		}
		
		
		//KI
		
		energia += Time.deltaTime * 3;
		// Energy rises by 3 per second and is clamped to 0..100; from empty it passes the 20
		// needed by shuriken and shadow step after about 6.7 s, and the 60 needed to transform
		// after 20 s.
		if(energia < 0){
			energia = 0;
		}
		if(energia > 100){
			energia = 100;
		}
		
		//transformacao
		if(transforme){
			// When the countdown reaches 0 the transformation ends and the aura spawned by
			// Transformation is looked up by its instance name and destroyed if present.
			if(transformcolldown > 0){
				transformcolldown -= Time.deltaTime;
			}
			if(transformcolldown <= 0){
				transformcolldown = 0;
				transforme = false;
				
				GameObject auraClone = null;
				if(auraClone == null) {
					auraClone = GameObject.Find("Chackra(Clone)");
				}
				
				if(auraClone){
					Destroy(auraClone);
				}
			}
		}
		
		if(combotime > 0){
			combotime -= Time.deltaTime;
		}
		// Only a value below zero resets the combo, which happens on the frame the countdown
		// overshoots: 0.01 minus a 0.016 s frame gives -0.006, so the step count returns to 0.
		if(combotime < 0){
			combotime = 0;
			combocont = 0;
		}
		
		if(comboanimtime > 0){
			comboanimtime -= Time.deltaTime;
		}
		if(comboanimtime < 0){
			comboanimtime = 0;
		}
		
		
		// With combocontlimit 3, a fourth press raises combocont to 4 and starts nothing, and this
		// line resets it to 0 so the next press opens a new combo.
		if(combocont > combocontlimit){
			combocont = 0;
		}
		
		
		
		//animations
		
		if(rigidbody.velocity == Vector3.zero){
			animation.CrossFade("CombatPose_002");
		}
		
		
		if(Stun == true){
			// While stunned, collisions between physics layers 8 and 11 are ignored, and
			// re-enabled once StunHit clears Stun.
			Physics.IgnoreLayerCollision(8, 11, true);
		}else{
			Physics.IgnoreLayerCollision(8, 11, false);
		}
		
		if (kame){
			animation.CrossFade("ShurikenTrow");
		}
		
		if(investida){
			animation.CrossFade("ShadowKakemane");
		}
		
		if(kiexp){
			animation.CrossFade("HandSummon");
		}
		
		if(shadowstep){
			// Shadow step drives the body straight forward every frame until its coroutine clears
			// the flag.
			rigidbody.velocity = transform.forward * investidavelocity;
			animation.CrossFade("chackrabackdash");
			
		}
		
		
		// Zeroing comes before the combo block, so a punch can still set its own lunge velocity in
		// the same frame.
		if(control == false && soco == false){
			rigidbody.velocity = Vector3.zero;
		}
		
		if(soco){
			// Steps 1 and 2 lunge forward at 10 and 20 units per second; step 3 only changes the
			// animation.
			if(combocont == 1){
				animation.CrossFade("ComboShika_002");
				rigidbody.velocity = transform.forward * 10;	
			}
			if(combocont == 2){
				animation.CrossFade("ComboShika_003");
				rigidbody.velocity = transform.forward * 20;
			}
			if(combocont == 3){
				animation.CrossFade("ComboK_003");
			}
		}
		
		if(Mouse == true){
			// Releasing the mouse button stops the body at once.
			if(Input.GetMouseButtonUp(0)){
				transform.rigidbody.velocity = Vector3.zero;
			}
			if(Input.GetButtonDown("Attack") && (soco == false) && shadowstep == false){
				
				
				// A press while transformed runs the ki expansion instead of a combo step.
				if(comboanimtime <= 0 && transforme == false){
					combocont = combocont + 1;
					if(combocont <= combocontlimit){
						soco = true;
						if(combocont == 1){
							StartCoroutine(Socoatk());
						}
						
						// Step 1 runs the plain punch and every later step runs the finisher.
						if(combocont >= 2){
							StartCoroutine(SocoatkFinal());
						}
					}
				}
				
				if(transforme == true){
					kiexp = true;
					StartCoroutine(kiexpansion());
				}
				
			}
			
			//transformacao
			if(Input.GetButtonDown("Chackra") && !(energia <= 60) && shadowstep == false && transforme == false){
				Transformation();
				transforme = true;
			}
			
			//shuriken
			if(Input.GetButtonDown("Shuriken") && !(energia <= 20) && shadowstep == false){
				
				
				// The same button throws a weapon when normal and fires the cannon when
				// transformed.
				if(transforme == false){
					kame = true;
					
					StartCoroutine(KiBlast());
				}
				
				if(transforme == true){
					investida = true;
					StartCoroutine(Cannon());
				}
			}
			
			if(Input.GetButtonDown("ShadowStep") && !(energia <= 20)){
				shadowstep = true;
				StartCoroutine(ShadowStep());	
			}
		
		
					//Analogico
		//Posição do player utilizando as variaveis do start, posição do player, posição do limite do analogico e posição do dedo.
		ad = (Transform)GetComponent(typeof (Transform));
		// Screen position of the ring centre: the inset is taken as an offset from the middle of
		// the screen. Screen.width / 2 is integer division, so a 1025-pixel screen gives 512.
		pixelInset = Analogico.guiTexture.pixelInset;
		// Fim da Trativa
		
		//Zerar a booleana
		tocouAnalogico = false;
		
		//Calcular a posição 
		PosLimite.x = (Screen.width / 2) + Limite.guiTexture.pixelInset.position.x + (Limite.guiTexture.pixelInset.width/2);
		PosLimite.y = (Screen.height / 2) + Limite.guiTexture.pixelInset.position.y + (Limite.guiTexture.pixelInset.height/2);
		
		
		// Half the ring width is the farthest the knob may be drawn from the ring's inset
		// position.
		raio = Limite.guiTexture.pixelInset.width / 2;//definir raio
		Vector2 moveDistance = Vector2.zero;
		Vector2 moveAmount = Vector2.zero;
		//Trasitiva
		if(Input.GetMouseButton (0)){  			
      			animation["andar_001"].speed = 5;
				animation.Play("andar_001");
      			tocouAnalogico = true;
      			PosClique = Input.mousePosition;
      			distancia = Vector2.Distance(PosClique, PosLimite);
				a = Limite.guiTexture.pixelInset.width / 2;
				b = Limite.guiTexture.pixelInset.height / 2;
				Rect insetAnalogico = Analogico.guiTexture.pixelInset;
      			// Places the knob inset so the texture is centred on the click.
      			insetAnalogico.x = (PosClique.x - (Screen.width/2) - Limite.guiTexture.pixelInset.width/2);
      			insetAnalogico.y = (PosClique.y - (Screen.height/2) - Limite.guiTexture.pixelInset.height/2);
      			Analogico.guiTexture.pixelInset = insetAnalogico;
      			
        		moveDistance = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
        
        		// Keeps the knob inside the ring: with raio 50 and an offset of (60, 80), length
        		// 100, the result is (30, 40).
        		moveDistance = Vector2.ClampMagnitude(moveDistance, raio);
        
        		moveAmount = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
        		// The clamp radius is raio divided by the screen width, so with raio 50 on a
        		// 1000-pixel screen the offset is at most 0.05 long, and at Velocidade 200 the top
        		// speed is 10.
        		moveAmount = Vector2.ClampMagnitude(moveAmount, raio / Screen.width);
        
        		Vector2 newPosition;
        		newPosition = moveDistance + Limite.guiTexture.pixelInset.position;
        
        		insetAnalogico = Analogico.guiTexture.pixelInset;
        		insetAnalogico.position = newPosition;
        		Analogico.guiTexture.pixelInset = insetAnalogico;
        		
				Debug.Log(PosLimite);
      			Debug.Log(PosClique);
      			// Both values ease toward the joystick reading at a rate of Time.deltaTime per
      			// frame; Move and Rot turn the offset from the ring centre into a share of MaxAcel
      			// and MaxRot.
      			AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y,PosLimite.y,Limite.guiTexture.pixelInset.height/2), Time.deltaTime);
      			RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x,PosLimite.x,Limite.guiTexture.pixelInset.width/2), Time.deltaTime);
      	}
		
		
		// With no press, the knob returns to the ring's inset position and both values ease back
		// toward zero.
		if(tocouAnalogico ==  false){
      			//Zera o analogico quando nao esta mexendo
      			Rect insetAnalogico = Analogico.guiTexture.pixelInset;
      			insetAnalogico.x = Limite.guiTexture.pixelInset.position.x;
      			insetAnalogico.y = Limite.guiTexture.pixelInset.position.y;
      			Analogico.guiTexture.pixelInset = insetAnalogico;
      			
    			//interagir com o Acelerador(?)
      			AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
      			RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);
      			
      			
		}else{
      		if(control == true){
      			// When an axis offset is exactly 0, both branches run and the later one wins,
      			// leaving -Velocidade on that axis.
      			if(moveDistance.x <= 0){
				velocidadeVec.x = Velocidade * 1;}
				if(moveDistance.x >= 0){
				velocidadeVec.x = Velocidade * -1;}
				if(moveDistance.y <= 0){
				velocidadeVec.y = Velocidade * 1;}
				if(moveDistance.y >= 0){
				velocidadeVec.y = Velocidade * -1;
				}
				
			  	if(control == true){
				// Joystick x and y become world x and z; the height is pinned to 0 and the body
				// turns toward its velocity at a rate set by rotspeed.
				transform.rigidbody.velocity = new Vector3(moveAmount.x * Velocidade,0, moveAmount.y * Velocidade); 
				vel = new Vector3 (moveDistance.x, 0, moveDistance.y);
				
				transform.position = new Vector3(transform.position.x, 0, transform.position.z);
				
				transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime * rotspeed);
				
				
				}
				
			}
		}
		
  	}else{
  		// Each touch is checked at every touch index; a button fires only when the touch at that
  		// index has just begun on the button and the touch from the outer loop also lies on it.
  		foreach (Touch toque in Input.touches)
  		{	
  			
  		
  			
  			for(int i = 0; i < Input.touchCount; i++) {
  			
  		//Trativa do botao de kamekame
			if(Botao.guiTexture.HitTest(Input.GetTouch(i).position)){
			if(Input.GetTouch(i).phase == TouchPhase.Began && Botao.guiTexture.HitTest(toque.position) && shadowstep == false && !(energia <= 20) && control == true){
				if(transforme == false){
					kame = true;
					
					StartCoroutine(KiBlast());
				}
				
				if(transforme == true){
					investida = true;
					StartCoroutine(Cannon());
				}
			}
		}
		//Trativa do botao de soco
		if(Botao3.guiTexture.HitTest(Input.GetTouch(i).position)){ 
			// Touch attacks also require comboanimtime to have expired, and the combo path runs
			// only when not transformed.
			if(Input.GetTouch(i).phase == TouchPhase.Began && Botao3.guiTexture.HitTest(toque.position) && shadowstep == false && (soco == false) && comboanimtime <= 0){
				if(transforme == false){
					combocont = combocont + 1;
					if(combocont <= combocontlimit){
						soco = true;
						if(combocont == 1){
							StartCoroutine(Socoatk());
						}
						
						if(combocont >=  2){
							StartCoroutine(SocoatkFinal());
						}
					}
				}
				if(transforme == true){
					kiexp = true;
					StartCoroutine(kiexpansion());
				}
			}
		}
		
		//Trativa do botao de Transformacao
		if(Botao2.guiTexture.HitTest(Input.GetTouch(i).position)){
			// Transforming by touch needs energy above 60, movement enabled, no shadow step and no
			// transformation in progress.
			if(Input.GetTouch(i).phase == TouchPhase.Began && Botao2.guiTexture.HitTest(toque.position) && shadowstep == false && !(energia <= 60) && control == true && !(transforme == true)){
				Transformation();
				transforme = true;
				
			}
		}
		
		if(Botao4.guiTexture.HitTest(Input.GetTouch(i).position)){
			if(Input.GetTouch(i).phase == TouchPhase.Began && Botao4.guiTexture.HitTest(toque.position) && shadowstep == false && !(energia <= 20) && control == true){
				shadowstep = true;
				StartCoroutine(ShadowStep());				
			}
		}
		
			
		}
		
  		}
  		
     	//Calcular a posição 
		ad = (Transform)GetComponent(typeof (Transform));
		pixelInset = Analogico.guiTexture.pixelInset;
		tocouAnalogico = false;
		
		PosLimite.x = (Screen.width / 2) + Limite.guiTexture.pixelInset.position.x + (Limite.guiTexture.pixelInset.width/2);
		PosLimite.y = (Screen.height / 2) + Limite.guiTexture.pixelInset.position.y + (Limite.guiTexture.pixelInset.height/2);
		
		
		raio = Limite.guiTexture.pixelInset.width / 2;
		Vector2 moveDistance = Vector2.zero;
		Vector2 moveAmount = Vector2.zero;
		foreach (Touch toque in Input.touches)	{
		for(int i = 0; i < Input.touchCount; i++) {
			//Trativa
		if(Input.GetMouseButton(0)){
		if(area.guiTexture.HitTest(Input.GetTouch(i).position)){  			
      			animation["andar_001"].speed = 5;
				animation.Play("andar_001");
      			tocouAnalogico = true;
      			// The knob follows the touch at index i, so with several touches on the area the
      			// last one visited wins.
      			PosClique = Input.GetTouch(i).position;
      			distancia = Vector2.Distance(PosClique, PosLimite);
		 
				a = Limite.guiTexture.pixelInset.width / 2;
				b = Limite.guiTexture.pixelInset.height / 2;
				Rect insetAnalogico = Analogico.guiTexture.pixelInset;
      			insetAnalogico.x = (PosClique.x - (Screen.width/2) - Limite.guiTexture.pixelInset.width/2);
      			insetAnalogico.y = (PosClique.y - (Screen.height/2) - Limite.guiTexture.pixelInset.height/2);
      			Analogico.guiTexture.pixelInset = insetAnalogico;
      			
        		moveDistance = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
        
        		moveDistance = Vector2.ClampMagnitude(moveDistance, raio);
        
        		moveAmount = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
        		moveAmount = Vector2.ClampMagnitude(moveAmount, raio / Screen.width);
        
        		Vector2 newPosition;
        		newPosition = moveDistance + Limite.guiTexture.pixelInset.position;
        
        		insetAnalogico = Analogico.guiTexture.pixelInset;
        		insetAnalogico.position = newPosition;
        		Analogico.guiTexture.pixelInset = insetAnalogico;
      			
      			Debug.Log(PosLimite);
      			Debug.Log(PosClique);
      			AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y,PosLimite.y,Limite.guiTexture.pixelInset.height/2), Time.deltaTime);
      			RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x,PosLimite.x,Limite.guiTexture.pixelInset.width/2), Time.deltaTime);
		}
		}
		}
		}
	
      			
		if(tocouAnalogico ==  false){
      			//Zera o analogico quando nao esta mexendo
      			Rect insetAnalogico = Analogico.guiTexture.pixelInset;
      			insetAnalogico.x = Limite.guiTexture.pixelInset.position.x;
      			insetAnalogico.y = Limite.guiTexture.pixelInset.position.y;
      			Analogico.guiTexture.pixelInset = insetAnalogico;
      		
      			AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
      			RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);
      			
      		
		}else{
      		if(control == true){
      			if(moveDistance.x <= 0){
				velocidadeVec.x = Velocidade * 1;}
				if(moveDistance.x >= 0){
				velocidadeVec.x = Velocidade * -1;}
				if(moveDistance.y <= 0){
				velocidadeVec.y = Velocidade * 1;}
				if(moveDistance.y >= 0){
				velocidadeVec.y = Velocidade * -1;
				}
				
			  	transform.rigidbody.velocity = new Vector3(moveAmount.x * Velocidade,0, moveAmount.y * Velocidade);
				
				vel = new Vector3 (moveDistance.x, 0, moveDistance.y);
				
				transform.position = new Vector3(transform.position.x, 0, transform.position.z);
				
				transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime * rotspeed);
				}
				
		}
		// On release inside the touch area the body stops; the touch read is the one at index
		// touchcount.
		if(Input.GetMouseButtonUp (0)){
			if(area.guiTexture.HitTest(Input.GetTouch(touchcount).position)){  
				transform.rigidbody.velocity = Vector3.zero;
			}
		}
		
		}
						
	}
	
	//Calculo do movimento do analogico
	public float Move(float PosMy, float PosAy, float TamA){
		// Linear scale of the offset from the centre: a touch 100 pixels above a centre with
		// half-height 50 and MaxAcel 2 gives (100 / 50) * 2 = 4; touches outside the ring give
		// values beyond MaxAcel.
		return (PosMy-PosAy)/TamA * MaxAcel;
	}
	public float Rot(float PosMx, float PosAx, float TamA){
		return (PosMx-PosAx)/TamA * MaxRot;
	}
	/// <summary>
	/// Caps how far endPoint may be from midPoint: with midPoint (0, 0), endPoint (6, 8) and
	/// maxDistance 5, the distance is 10, so the result is (3, 4); closer points are returned
	/// unchanged. dist and dirVector keep the last values computed.
	/// </summary>
	public Vector2 GetConstrainedPosition(Vector2 midPoint, Vector2 endPoint){
        dist = Vector2.Distance(midPoint, endPoint);
        if(Vector2.Distance(midPoint, endPoint) > maxDistance){
            dirVector = endPoint - midPoint;
            dirVector.Normalize();
            return dirVector * maxDistance + midPoint;
        }
        else{
            return endPoint;
        }
    }
    
    
	
	//COLIDER PARA OS INIMIGOS
	void OnCollisionEnter(Collision collision){
		// Any collision stops the body first, including pickups.
		rigidbody.velocity = Vector3.zero;
		
		// An enemy attack costs one health and stuns for one second.
		if(collision.gameObject.tag == "EnemyAtaqueColisor"){
				animation.CrossFade("StunHit");
            	StartCoroutine(StunHit());
            	vida -= 1;
        }
		
		// Hearts add one health, which Update then caps at 3.
		if(collision.gameObject.name == "HeartObj(Clone)"){
			vida += 1;
			Destroy(collision.gameObject);
		}
		
		// A power-up transforms for free, without the energy check, when not already transformed.
		if(collision.gameObject.name == "PowerUp(Clone)"){
			if(transforme == false){
				Transformation();
				transforme = true;
			}
			Destroy(collision.gameObject);
		}
		
		if(collision.gameObject.name == "Coin(Clone)"){
			
			// Coin counts are saved at once, so they persist even if the player is destroyed
			// later.
			coin = coin + 1;
			PlayerPrefs.SetInt("Dinheiro", coin);
			Destroy(collision.gameObject);
		}
		
		if(collision.gameObject.name == "CoinSilver(Clone)"){
			
			coinSilver = coinSilver + 1;
			PlayerPrefs.SetInt("DinheiroSilver", coinSilver);
			Destroy(collision.gameObject);
		}
	}
	
	
	//Investida
	IEnumerator Investidaatk(){
		
    // Pays 60 energy, spawns the effect, dashes forward, and raises the speed to 300 for one
    // second before returning it to 200.
    yield return new WaitForSeconds(targetMode);
    
    energia -=  60;
    // instantiate the effect 
    	Instantiate(investieffect, targetkiblast.transform.position, transform.rotation);
    	inv = true;
    	Velocidade = 300;
    	rigidbody.velocity = transform.forward * investidavelocity;
    	investida = false;
    yield return new WaitForSeconds(1);
    	inv = false;
    	Velocidade = 200;
    	}
	
	IEnumerator Cannon(){
		
    // Ending the transformation here makes Update remove the aura on the next frame while the
    // cannon is still firing.
    transformcolldown = 0;
    yield return new WaitForSeconds(targetMode);
    
    control = false;
    energia -=  60;
    
    // The loop runs a single iteration: 0.5 s later the effect appears at the spawn point.
    for(int i  =  0; i  <  1; i++){
    	yield return new WaitForSeconds(0.5f);
    	// instantiate the effect
    	Instantiate (investieffect, targetkiblast.transform.position, transform.rotation);
    
    }
    	investida = false;
    yield return new WaitForSeconds(0.3f);
    control = true;
    }

	IEnumerator KiBlast(){
		
    //wait according to the value on the attack animation the dash atatck should start
   	 control = false;
    // Movement stays off from the press until 0.7 s after the weapon spawns.
    yield return new WaitForSeconds(targetMode);
    
    // Energy is subtracted without a floor here; Update clamps a negative value back to 0.
    energia -=  20;
    // instantiate the effect
    	Instantiate (Weapon[weaponSelecionado], targetkiblast.transform.position, targetkiblast.transform.rotation);
    
    yield return new WaitForSeconds(0.7f);
    	kame = false;
    	control  =  true;
    }
    //karin attack
    IEnumerator kiexpansion(){
		
    // Ends the transformation at once, as Cannon does; the blast spawns targetMode + 0.7 s after
    // the press, at the player's position.
    transformcolldown = 0;
    yield return new WaitForSeconds(targetMode);
    energia -=  60;
    yield return new WaitForSeconds(0.7f);
    	Instantiate (kiexpansionatk, transform.position, transform.rotation);
    	Velocidade = 300;
    yield return new WaitForSeconds(0.3f);
    	kiexp = false;
    	Velocidade = 200;
    	rigidbody.velocity = Vector3.zero;
    yield return new WaitForSeconds(0.3f);
    
    
    } 
    
    IEnumerator Socoatk(){
    // Opens the combo window and blocks new presses until comboanimtime expires.
    combotime = combocooldown;
    comboanimtime = comboanimcooldown;
    yield return new WaitForSeconds(0.5f);
    
    
    // instantiate the effect
    	Instantiate (socoatk, targetkiblast.transform.position, transform.rotation);
    	// The hit spawns 0.5 s after the press; clearing soco lets the next press continue the
    	// combo and ends the lunge driven by Update.
    	rigidbody.velocity = Vector3.zero;
    	
    	soco = false;
    yield return new WaitForSeconds(0.5f);
    	control = true;
    	}
    	
    IEnumerator SocoatkFinal(){
    // A faster turn rate while the finisher is active; the finisher effect appears at once and the
    // hit after 0.5 s.
    rotspeed = 7;
    combotime = combocooldown;
    comboanimtime = comboanimcooldown;
     	Instantiate (socoatkFinaleffect, targetkiblast.transform.position, transform.rotation);
    yield return new WaitForSeconds(0.5f);
    
    
    // instantiate the effect
    	Instantiate (socoatkFinal, targetkiblast.transform.position, transform.rotation);
    	
    	
    	rotspeed = 5;
    	rigidbody.velocity = Vector3.zero;
    	soco = false;
    	}
    	
    IEnumerator StunHit(){
    // For one second the player cannot move and the layer 8 and 11 collision ignore in Update
    // applies.
    control = false;
    Stun = true;
   	yield return new WaitForSeconds(1);
    
    	Stun = false;
    	control  =  true;
    	}
    	
    IEnumerator ShadowStep(){
    yield return new WaitForSeconds(targetMode);
    // Layers 8 and 9 stop colliding for the two seconds of the step; shadowstep stays true the
    // whole time, so Update keeps driving the body forward.
    Physics.IgnoreLayerCollision(8, 9, true);
    energia -=  20;
    // instantiate the effect
    	Instantiate (Shadowstepobj, transform.position, transform.rotation);
    	
    	Velocidade = 300;
    	yield return new WaitForSeconds(2);
    	Velocidade = 200;
    	shadowstep = false;
    	rigidbody.velocity = Vector3.zero;
    
    	Physics.IgnoreLayerCollision(8, 9, false);
    	}
    	
    
    
    
    
    
    //Funções
    
    
    //Utilitario das transformações
    public void Transformation(){
    	// Starts the countdown at tcTime and spawns the aura, which the end-of-transformation code
    	// destroys by its instance name.
    	transformcolldown = tcTime;
		Instantiate(aura, transform.position, transform.rotation);
		transforme = true;
    }
    
    //Level UP
    public void LevelExpUp(){
    	levelExp = levelExp+1;
    	PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
    	// Recording the current count lets the next FixedUpdate award a point only when the stored
    	// count rises again.
    	inimigosmortos1 = inimigosmortos;
    }
    
    public void LevelUp(){
    	levelExp = 0;
    	PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
    	Level = Level+1;
    	PlayerPrefs.SetInt("LevelTrey", (int)Level);
    }
    
}
