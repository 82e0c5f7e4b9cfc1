/*
 * Drives a Unity player character. Each Update reads either mouse and keyboard buttons or
 * on-screen touch buttons, depending on the Mouse flag. It moves the rigidbody from an analog pad
 * built from two GUITextures and picks the running, flying, mounted and attack animations.
 * Punches, the special attack, the hook, jumps and stuns run as coroutines that set flags such as
 * soco, atkSp, disparo, Jump and Stun; Update reads these flags every frame and the coroutines
 * clear them when their timers end. Trigger and collision callbacks apply damage, pickups, energy
 * charging and horse or bike mounting, and Update then clamps vida to 0..3 and energia to 0..100.
 * Health, coins, experience and level are mirrored into PlayerPrefs, and FixedUpdate turns a
 * stored kill count into experience and levels.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Shingeki : MonoBehaviour
{
	/// <summary>
	/// Outer pad texture: its pixelInset supplies the pad centre PosLimite and the radius raio that
	/// every stick calculation in Update depends on.
	/// </summary>
	public Transform Limite;
	/// <summary>
	/// Knob texture: its pixelInset is moved to follow the pointer while the pad is pressed and
	/// snapped back to Limite's inset on release.
	/// </summary>
	public Transform Analogico;

	/// <summary>
	/// Touch buttons hit-tested in the touch path: Botao starts the special, Botao2 the hook,
	/// Botao3 punches, and Botao4 both jumps and toggles mounting inside a mount trigger.
	/// </summary>
	public Transform Botao;
	public Transform Botao2;
	public Transform Botao3;
	public Transform Botao4;

public int weaponSelecionado;

/*Weapons */
public GameObject Kiblast;
public GameObject[] Weapon = new GameObject[5];
/// <summary>
/// Its position is the spawn point for punch, special, dash and expansion effects, so it must be
/// assigned before any of those coroutines run.
/// </summary>
public GameObject targetkiblast;
public float kiblastvelocity;

	public Vector2 PosClique;
	public Vector2 PosLimite;
	public Touch Toque;
	 public float distancia;
	/// <summary>
	/// Half the Limite width in pixels, recomputed every frame; it caps how far the knob may sit
	/// from the pad origin.
	/// </summary>
	public float raio;
	 public bool tocouAnalogico = false;
	 public float MaxAcel;
	 /// <summary>
	 /// Eased each frame toward Move() while the pad is held and toward 0 after release.
	 /// </summary>
	 public float AcelAtual = 0.0f;
	 public float MaxRot;
	 public float RotAtual = 0;
	public float rotspeed;
	public float a;
	public float b;
	public float distance;
	
	public GUITexture anlgc;
	public float radius=5;
	public float maxDistance;
	public float dist;
	public Vector2 dirVector;
	public Rect pixelInset;
	public float normalMultiplier;
	public Vector3 destinationposition;
	public Transform ad;
	

	public Vector3 movement ;
	public Vector3 aceeel ;
	
	public bool investida;
	public float investidavelocity;
	public GameObject investidaat;
	public GameObject investieffect;
	/// <summary>
	/// Kept in 0..100 by Update. Actions check a threshold before they start and subtract their
	/// cost inside their coroutines, so a cost larger than the threshold can dip it below zero
	/// until the next clamp.
	/// </summary>
	public float energia;
	//Socoatk
	public bool soco;
	public GameObject socoatk;
	
//gameplay
public float vida;
/// <summary>
/// Seconds of delay at the start of the hook, dash, cannon, expansion and shadow-step coroutines
/// before their cost and effects apply.
/// </summary>
public float targetMode;

/// <summary>
/// Gate for stick-driven movement and several actions; cleared by jumps, specials, cannon and
/// stuns, and restored by their coroutines or by landing.
/// </summary>
public bool control;
public Color col;
public bool transforme;
/// <summary>
/// Seconds left in the power-up state; set to tcTime by Transformation and counted down in Update
/// while transforme is true.
/// </summary>
public float transformcolldown;
public float tcTime;
public GameObject aura;
//kiexp
public bool kiexp;
public GameObject kiexpansionatk;

//teleport
public bool shadowstep;
public GameObject Shadowstepobj;
//hud

public int coin;
public int coinSilver;

public AudioSource coinsound;

//Level
		public int inimigosmortos;
		/// <summary>
		/// Last kill count already credited as experience, compared against the stored count in
		/// FixedUpdate.
		/// </summary>
		public int inimigosmortos1;
		public float levelExp;
		public float Level;
		
	void Start()
	{
	control = true;
	// Seeds the stored VIDA value from the inspector health before the first frame.
	PlayerPrefs.SetInt("VIDA", (int)vida);
	coin = PlayerPrefs.GetInt("Dinheiro");
	coinSilver = PlayerPrefs.GetInt("DinheiroSilver");
	
	// These scene objects must exist under these exact names; GameObject.Find returns null
	// otherwise, and reading .transform on that result throws.
	Limite = GameObject.Find("LimiteAnalogico").transform;
	 Analogico = GameObject.Find("analogico").transform;
	 Botao = GameObject.Find("Botao1(Special)").transform;
	 Botao2 = GameObject.Find("Botao2(Hook)").transform;
	 Botao3 = GameObject.Find("Botao3(Attack)").transform;
	 Botao4 = GameObject.Find("Botao4(Jump)").transform;
	 area = GameObject.Find("AreaDeToque").guiTexture;
	
	weaponSelecionado = PlayerPrefs.GetInt("WeaponSelecionado");

	}	

	 void Awake()
{

/* ANIM LAYERS*/

    float flyingRasenLayer = 2.8f;
    float stunHitLayer = 2.7f;
    float launchLayer = 3.5f;

    	animation["RunNinja"].layer = 1;
    	animation["CombatPose"].layer = 0;
    	animation["Atk2"].layer = 2;
    	animation["AtkSp_002"].layer = 3;
    	animation["flyingAtk"].layer = 6;
    	animation["FlyingRasen"].layer = (int)flyingRasenLayer;
    	animation["StunHit"].layer = (int)stunHitLayer;
    	animation["ShurikenTrow"].layer = 3;
    	animation["Lauch"].layer = (int)launchLayer;
    	animation["flying"].layer =1;
}

	public bool disparo;
	public Transform fumaca;
	public void FixedUpdate()
	{
	// At most one experience point is granted per physics step, however far the stored count
	// jumped: a change from 5 to 8 kills gives one point, because LevelExpUp then copies 8 into
	// inimigosmortos1.
	inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
	if (inimigosmortos > inimigosmortos1) LevelExpUp();
	// distan is also read by Update's hook logic, which latches only when the target is more than
	// 3 units away.
	distan = Vector3.Distance(transform.position, postofly);
	
	if (distan >=3)
	{
	}
	
	else // most easy way to fix hook bug, was remove the grudado and destry hook
	{
		grudado = false;
		
	Destroy(hookshoot);
	}
		// At 30 points LevelUp resets levelExp to 0 and raises Level by one.
		if (levelExp >= 30)
		{

LevelUp();
		}
	
		// Caps Level at 100 and rewrites the stored value so it cannot stay above the cap.
		if(Level >=100)
		{
			Level = 100;
				PlayerPrefs.SetInt("LevelTrey", (int)Level);
		}
	}
	
	public GameObject Downray;
	/// <summary>
	/// Length of the downward ground probe cast along Downray's forward axis.
	/// </summary>
	public float raysize;

	public bool airControl;
	public Vector3 postofly;
	public float distan;
	
	public bool grudado;
	public GameObject hook;
	public GameObject hookshoot;
	public GameObject targetHook;
public GameObject targetHookreto;


public bool Jump;
/// <summary>
/// Used as the vertical velocity while jumping and while the hook pulls.
/// </summary>
public int jumpforce;

public float gravidade;

public bool grounded;

	
	public bool montado;
	public bool Bmontado;
public GameObject horse;
	public GameObject Bike;

	/// <summary>
	/// True while inside a horse or bike trigger; this blocks punches and jumps so that JumpP
	/// toggles mounting instead.
	/// </summary>
	public bool triggermont;


	public void Update()
	{
	// Keeps the stored VIDA value in step with vida every frame.
	PlayerPrefs.SetInt("VIDA", (int)vida);
	
		RaycastHit raycast;
		
		
		// grounded is true exactly when something lies within raysize along Downray's forward axis
		// from the player's origin.
		if(Physics.Raycast(transform.position,Downray.transform.forward ,out raycast, raysize)) // going down
		{
			grounded = true;
		}
		else
		{
			grounded = false;
		
		}
		Debug.DrawRay(transform.position, Downray.transform.forward* raysize, Color.red);
		
		if(grudado)
		{
			// Every child of fumaca needs a ParticleEmitter; emission is on only while the hook is
			// pulling.
			foreach(Transform pole in fumaca)
			{
				pole.gameObject.particleEmitter.emit = true;
			}
		}
		
		if(!grudado)
		{
			foreach(Transform pole in fumaca)
			{
				pole.gameObject.particleEmitter.emit = false;
			}
		}
		
	// Landing ends a jump, returns movement control and stops the extra fall pull that JumpProp
	// turns on.
	if(grounded)
		{
			Jump = false;
			control= true;
			airControl = false;
		}
		
		
		if(!grounded)
		{
			animation.Stop("RunNinja");
			animation.CrossFade("flying");
		}

		if(airControl)
		{
			// Subtracts gravidade times the frame time from the current y velocity, so the pull
			// builds up across frames; at gravidade 20 and 50 fps each frame removes 0.4.
			float fallSpeed = rigidbody.velocity.y - Time.deltaTime * gravidade;
			Vector3 fallVelocity = rigidbody.velocity;
			fallVelocity.y = fallSpeed;
			rigidbody.velocity = fallVelocity;
		}
		
// Speeds are reassigned every frame from the mount state: horse 300 with turn 3, bike 300 with
// turn 4, on foot 200 with turn 8. If both flags were set, the bike's turn rate would win because
// it is assigned later.
if(montado)
		{
		Velocidade = 300;
		rotspeed=3;
		}
if(!montado)
{
		// After dismounting, the held horse is told to stop walking, its parentiador is disabled
		// and the reference is dropped, so this release runs once.
		if(horse!=null)
		{
			horse.GetComponent<HorseAnim>().andando = false;
	horse.GetComponent<parentiador>().enabled = false;
			horse = null;
		}
}
		if(Bmontado)
		{
		Velocidade = 300;
		rotspeed=4;
		}
if(!Bmontado)
{
		if(Bike!=null)
		{
			Bike.GetComponent<BikeAnim>().andando = false;
	Bike.GetComponent<parentiador>().enabled = false;
		Bike = null;
		}
}
		if(Bmontado == false && montado == false)
		{
		
			Velocidade = 200;
			rotspeed = 8;
		
		}
		
		
		// The clamp runs before the zero test, so a hit that drives vida negative still destroys
		// the object in the same frame.
		if(vida < 0)
		{
		vida = 0;
		
		}
		if(vida > 3)
		{
		vida =3;
		
		}
		if(vida == 0)
		{
		Destroy(this.gameObject);
		}
		
		
		if(energia<0)
		{
		energia=0;
		}
		
		if(energia>100)
		{
		energia=100;
		}
		
		
		if (transforme)
		{
			
			if(transformcolldown>0)
			transformcolldown-= Time.deltaTime;
			// When the countdown ends, the power-up state is cleared and one object named
			// Chackra(Clone) is destroyed if one exists.
			if(transformcolldown <=0)
			{
				transformcolldown=0;
				transforme= false;
		GameObject Chackra = null;
		if (Chackra == null)
		Chackra = GameObject.Find ("Chackra(Clone)");
		if (Chackra)
		Destroy(Chackra);
			}
			
		}
		
		//Combo Controll with anim
		
		if (combotime > 0)
		{
			
			// The chain resets only once the decrement pushes combotime below zero; with 0.05 s
			// left and a 0.1 s frame it becomes -0.05, so both combotime and combocont drop to 0.
			combotime-= Time.deltaTime;
		}
		
		if (combotime < 0)
		{
			
			combotime=0;
			combocont = 0;
		}
		if (comboanimtime > 0)
		{
			
			// While comboanimtime is above zero, new attack presses are ignored.
			comboanimtime-= Time.deltaTime;
		}
		
	
		if (comboanimtime < 0)
		{
			
			comboanimtime=0;
		}
		
		// A count past the limit never starts a punch; it is reset here on the next frame.
		if(combocont > combocontlimit)
		{
			combocont =0;
		}
		
		// Only an exactly zero velocity counts as idle; mounted states replace the combat pose
		// with the mount pose.
		if(rigidbody.velocity == Vector3.zero)
		{
			animation.CrossFade("CombatPose");
			
			if(montado)
			{
				animation.CrossFade("HorseMont_001");
				animation.Stop("CombatPose");
			}
			if(Bmontado)
			{
				animation.CrossFade("BikeMont_001");
				animation.Stop("CombatPose");
			}
		}
		else
		{
			animation.Stop("CombatPose");
		}
		
		
		// ignore enemy collision with grounds
		
			if(Stun)
		{
		// StunHit holds Stun for 1 s, so this layer pair stops colliding for that second.
		Physics.IgnoreLayerCollision(8, 11, true);
		}
		
		
			if(Stun == false)
		{
		Physics.IgnoreLayerCollision(8, 11, false);
		}
		
		
		// disparo stays set for targetMode plus 0.7 s by HookShoot, keeping the launch animation
		// playing.
		if(disparo)
		{
		animation.CrossFade("Lauch");
		}
		
		//Kiexp
	
		if (kiexp)
		{
			animation.CrossFade("ShadowKakemane");
		}
	
	if(shadowstep)
	{
	// While shadowstep is set, forward speed is forced to investidavelocity every frame until
	// ShadowStep clears the flag.
	rigidbody.velocity = transform.forward * investidavelocity;
	}
		
		//Soco
		if (soco)
		{
			
			// The combo step picks the animation; step 2 also lunges forward at 20 units per
			// second.
			if(combocont ==1){animation.CrossFade("Atk2");}
			if(combocont ==2){animation.CrossFade("ComboLee_003");rigidbody.velocity = transform.forward * 20;}
			if(combocont ==3){animation.CrossFade("ComboK_003");}
		
		}
		
		if (atkSp)
		{
			
			// Holding control off every frame keeps the stick from overriding the dash that
			// AtkSpecial applies.
			control = false;
			animation["AtkSp_002"].speed = 2;
			
			animation.CrossFade("AtkSp_002");
		}
	
		Vector2 stickOffset = new Vector2(0,0);
		Vector2 stickDirection = new Vector2(0,0);
	
		// Mouse selects the mouse and keyboard path; otherwise the touch-button path in the else
		// branch runs.
		if(Mouse)
		{
			if(Input.GetMouseButtonUp(0)) // when player stops walking
			{
					// Releasing the button stops the player outright, including any vertical
					// speed.
					transform.rigidbody.velocity = Vector3.zero;
					
					if(montado)
						horse.GetComponent<HorseAnim>().andando =false;
					
					if(Bmontado)
						Bike.GetComponent<BikeAnim>().andando =false;
				
			}
		// A press is ignored while a punch is active, while inside a mount trigger, while
		// comboanimtime runs or while transformed. With combocontlimit 3, presses 1, 2 and 3 start
		// Socoatk, SocoatkFinal and SocoatkFinal, and a fourth raises combocont to 4 without
		// punching.
		if(Input.GetButtonDown("Attack"))
		{
			/*PUNCH*/
			
			if (soco == false && triggermont == false)
			{
				
				if (comboanimtime > 0)
				{
					soco = false;
					
				}
				else
				{
		
		
				if (transforme == false)
				{
				
						
					combocont+=1;
					
					if(combocont <=combocontlimit)
					{
					soco = true;
					
					if (combocont ==1)
					StartCoroutine ("Socoatk");
					if (combocont >=2)
					StartCoroutine ("SocoatkFinal");
					}
				}
				}
				
				
			}
			
		}
		
		
		if(Input.GetButtonDown("Special"))
		{
			// The special needs more than 30 energy, no special in progress and control;
			// AtkSpecial then spends 10.
			if (energia > 30)
			{
			
				if(atkSp == false)
				{
				
					
				if (control)
				{
				atkSp = true;
					
			
				StartCoroutine ("AtkSpecial");
			
				}
				}
				
		
			}
		}
		
	
		

		//HOOK	HOOK		HOOK
		if(Input.GetButtonDown("Hook"))
		{
			// Firing needs more than 2 energy, no shadow step and no power-up; HookShoot spends 5
			// after targetMode.
			if (energia > 2)
			{
		
			if (shadowstep==false)
			{
				if(transforme == false)
				{
				disparo = true;
				StartCoroutine (HookShoot());
				}
			}
			
			}
		}
		
		
		// grudado is set only while the hook object reports grudou, the target is more than 3
		// units away and the button is held; releasing the button destroys the hook.
		if(hookshoot)
		{
			
		Hook hhook = hookshoot.GetComponent<Hook>(); //script of hook
		bool grudou = hhook.grudou; // bool of script
		
		if(grudou == true)
		{
			if (distan <=3)
			{
			
			}
		else	
		{
		if(Input.GetButton("Hook"))
		{
		
		grudado = true;
		
		}
		
		}
		}
			
		if(Input.GetButtonUp("Hook"))
		{
		
		Destroy(hookshoot);
		grudado = false;
		
		}
		}
		
		// === JUMP PROPER === //
		if (Input.GetButtonDown("JumpP"))
		{
			// Jumping needs ground contact and no mount trigger, since inside a trigger JumpP
			// toggles mounting in OnTriggerStay.
			if (grounded)
			{
				if(triggermont == false)
				{
				Jump = true;
			StartCoroutine ("JumpProp");
				}
			}
		}
				
			 ad = (Transform)GetComponent(typeof(Transform));
			
			pixelInset = Analogico.guiTexture.pixelInset;
			
			
			tocouAnalogico = false;
			
			// Converts the pad's pixelInset into screen coordinates of its centre: with an
			// 800-wide screen, inset x -350 and width 100, the result is 400 - 350 + 50 = 100.
			PosLimite.x = ((Screen.width / 2) + Limite.guiTexture.pixelInset.position.x) + Limite.guiTexture.pixelInset.width / 2;
			PosLimite.y = (Screen.height / 2 +	Limite.guiTexture.pixelInset.position.y) + Limite.guiTexture.pixelInset.height / 2;
			
			raio = Limite.guiTexture.pixelInset.width / 2;
			
			
			// While the button is held, the run or mount animation plays and the knob follows the
			// pointer.
			if (Input.GetMouseButton(0))
			{	
					animation["RunNinja"].speed = 3;
					if(montado == false && Bmontado == false)
					animation.Play("RunNinja");
					
					if(montado)
					{
						horse.GetComponent<HorseAnim>().andando=true;
						animation["HorseMont"].speed = 3;
						animation.Play("HorseMont");
					}
					
					if(Bmontado)
					{
						Bike.GetComponent<BikeAnim>().andando=true;
						animation["BikeMont"].speed = 2;
						animation.Play("BikeMont");
					}
				
				tocouAnalogico = true;
				PosClique = Input.mousePosition;
                distancia = Vector2.Distance (PosClique, PosLimite);
				
				a = Limite.guiTexture.pixelInset.width / 2;
				b = Limite.guiTexture.pixelInset.height/2;
				 
				// Turns the pointer's screen position back into a pixelInset x for the knob by
				// removing the screen half-width and the pad half-width.
				float mousex = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2 ;
				pixelInset = Analogico.guiTexture.pixelInset;
				pixelInset.x = mousex;
				Analogico.guiTexture.pixelInset = pixelInset;

				float mouseY = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2 ;
				pixelInset = Analogico.guiTexture.pixelInset;
				pixelInset.y = mouseY;
				Analogico.guiTexture.pixelInset = pixelInset;

			
				
				//ENGINEERS TRICK, CREATE VECTOR2 que sao X e Y, e depois dizer que sao iguais aos Pixelsets
 stickOffset = new Vector2(0,0);
 // The knob's offset from the pad inset is clamped to raio: an offset of (80, 60), length 100,
 // with raio 50 becomes (40, 30).
 stickOffset = Analogico.guiTexture.pixelInset.position-Limite.guiTexture.pixelInset.position;
stickOffset = Vector2.ClampMagnitude(stickOffset, raio);
		
 stickDirection = new Vector2(0,0);
 stickDirection = Analogico.guiTexture.pixelInset.position-Limite.guiTexture.pixelInset.position;
// The same offset is clamped to raio divided by the screen width for use as a velocity scale: raio
// 50 on an 800-wide screen caps it at 0.0625, which gives at most 12.5 at Velocidade 200.
stickDirection = Vector2.ClampMagnitude(stickDirection, raio/Screen.width); 
		
			
				pixelInset = Analogico.guiTexture.pixelInset;
				// Writing the clamped offset back keeps the knob inside the pad even when the
				// pointer is outside it.
				pixelInset.position = new Vector2(stickOffset.x + Limite.guiTexture.pixelInset.position.x, stickOffset.y + Limite.guiTexture.pixelInset.position.y);
				Analogico.guiTexture.pixelInset = pixelInset;
				
				//player rotate
				AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height/2), Time.deltaTime);
				RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width/2), Time.deltaTime);
			
		}
		
		//soltar
			if (tocouAnalogico == false)
		{
				
				// With no press, the knob snaps back to the pad's inset position and both eased
				// values decay toward zero.
				pixelInset = Analogico.guiTexture.pixelInset;
				pixelInset.x = Limite.guiTexture.pixelInset.position.x;
				Analogico.guiTexture.pixelInset = pixelInset;
				
				pixelInset = Analogico.guiTexture.pixelInset;
				pixelInset.y = Limite.guiTexture.pixelInset.position.y;
				Analogico.guiTexture.pixelInset = pixelInset;
			
			 AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
			RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);

			}
			else if(control == true)
			{
		if(stickOffset.x > 0)
		{
		// Records only the sign of each stick axis as plus or minus Velocidade; a zero axis keeps
		// its previous value.
		velocidadeVec.x = Velocidade*1;
		}
		if(stickOffset.x < 0)
		{
		velocidadeVec.x = Velocidade*-1;
		}
		if(stickOffset.y > 0)
		{
		velocidadeVec.y = Velocidade *1;
		}
		if(stickOffset.y < 0)
		{
		velocidadeVec.y = Velocidade * -1;
		}
			
		// if in the air, he will still face forward while current moving
		if(grounded == false)
		{
		// Horizontal velocity comes from the stick while the current vertical speed is kept, so
		// falling continues.
		transform.rigidbody.velocity = new Vector3(stickDirection.x*Velocidade, rigidbody.velocity.y, stickDirection.y * Velocidade);
		
		// Adding transform.forward keeps the look target non-zero when velocity is zero; clearing
		// the quaternion's x and z components afterwards leaves the rotation about the vertical
		// axis.
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward),Time.deltaTime*rotspeed);
			Quaternion rota = transform.rotation;
			rota.z = 0;
			transform.rotation = rota;
			rota = transform.rotation;
			rota.x = 0;
			transform.rotation = rota;
			
		}
			if(control == true)
		{
		transform.rigidbody.velocity = new Vector3(stickDirection.x*Velocidade, rigidbody.velocity.y, stickDirection.y * Velocidade);
		vel = new Vector3(stickOffset.x, 0.0f, stickOffset.y);
               movement = new Vector3(transform.position.x, 0.0f, transform.position.z);
		
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward),Time.deltaTime*rotspeed);
			Quaternion rota = transform.rotation;
			rota.z = 0;
			transform.rotation = rota;
			rota = transform.rotation;
			rota.x = 0;
			transform.rotation = rota;
		}
		
		
		}
		
		if(Jump)
		{
		animation.Stop("RunNinja");
			animation.CrossFade("flying");
			control = false;
			// While Jump is set, vertical speed is forced to jumpforce every frame, together with
			// the stick's horizontal motion.
			transform.rigidbody.velocity = new Vector3(stickDirection.x*Velocidade, jumpforce, stickDirection.y * Velocidade);
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward),Time.deltaTime*rotspeed);
	
			Quaternion rota = transform.rotation;
			rota.z = 0;
			transform.rotation = rota;
			rota = transform.rotation;
			rota.x = 0;
			transform.rotation = rota;
		}
		if(Jump == false)
		{
		if(control == false)
		{
			// The y velocity is replaced by gravidade times the frame time rather than added to
			// it, so it does not build up across frames.
			float fallStep = gravidade * Time.deltaTime;
				Vector3 fallVelocity = rigidbody.velocity;
				fallVelocity.y = fallStep;
				rigidbody.velocity = fallVelocity;
		}
		}
		
		if(grudado)// HOOK 
		{
			animation.CrossFade("flying");
			rigidbody.constraints = RigidbodyConstraints.None;
		gameObject.rigidbody.constraints =  RigidbodyConstraints.FreezeRotation|RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationZ;
			// The pull points at postofly at a fixed 25 units per second, plus jumpforce upward
			// and the stick's motion, whatever the distance.
			Vector3 fwforce = (postofly - transform.position).normalized * 25;
			transform.rigidbody.velocity =new Vector3(stickDirection.x*Velocidade, jumpforce, stickDirection.y * Velocidade) +fwforce;
			
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(fwforce),Time.deltaTime*rotspeed);
			
		}
			
		}
		else 
		{
			// Each touch is compared against every touch index, so a button fires only when both
			// the outer touch and the indexed touch hit it; with one finger both are the same
			// touch.
			foreach(Touch touch in Input.touches)
		{
		for(int i = 0 ; i < Input.touchCount ; i++)
		{
			
					if(Botao2.guiTexture.HitTest (Input.GetTouch(i).position)) 
					{
						
						if (Input.GetTouch(i).phase == TouchPhase.Began) 
						{
							if(Botao2.guiTexture.HitTest (touch.position))
							{
							if(shadowstep == false)
							{
							
							if (energia > 2)
							{
							if (control)
							{
							
							disparo = true;
							StartCoroutine (HookShoot());				
							
							}
							}
							}
							}
						}
					}
					if(hookshoot)
		{
			
		Hook hhook = hookshoot.GetComponent<Hook>(); //script of hook
		bool grudou = hhook.grudou; // bool of script
		// For the first touch grudado is cleared either way, so the pull lasts only while a touch
		// stays on the hook button in the Moved or Stationary phase.
		if(i == 0 && touch.Equals(Input.GetTouch(0)))
		if(grudou == true)
		{
			grudado = false;
			
		}
		else
		{
			grudado = false;
		}
		
		if(grudou == true)
		{
			if (distan <=3)
			{
			
			}
		else	
		{
		if(Input.GetTouch(i).phase == TouchPhase.Moved 
		||Input.GetTouch(i).phase == TouchPhase.Stationary )
		if(Botao2.guiTexture.HitTest (touch.position))
		{
		
		grudado = true;
		
		}
		
		}
		}
		// Lifting a finger off the hook button destroys the hook and ends the pull.
		if(Input.GetTouch(i).phase == TouchPhase.Ended 
		&& Botao2.guiTexture.HitTest (touch.position))
		{
		
			Destroy(hookshoot);
			grudado = false;
			
		}
		}
		
					
					// Touch punches follow the same combo rules as the Attack button, without the
					// mount-trigger check.
					if(Botao3.guiTexture.HitTest (Input.GetTouch(i).position)) 
					{
						
						if (Input.GetTouch(i).phase == TouchPhase.Began) 
						{
					
		if(Botao3.guiTexture.HitTest (touch.position))
		{
			if (soco == false)
			{
				
				if (comboanimtime > 0)
				{
					soco = false;
					
				}
				else
				{
		
		
				if (transforme == false)
				{
				
						
					combocont+=1;
					
					if(combocont <=combocontlimit)
					{
					soco = true;
					
					if (combocont ==1)
					StartCoroutine ("Socoatk");
					if (combocont >=2)
					StartCoroutine ("SocoatkFinal");
					}
				}
				}
				
				
			}
		}
		
					}
					}
						if(Botao.guiTexture.HitTest (Input.GetTouch(i).position)) 
					{
						
						if (Input.GetTouch(i).phase == TouchPhase.Began) 
						{
							if(Botao.guiTexture.HitTest (touch.position))
							{
							// The touch special needs more than 30 energy and control, and is
							// ignored while one is already running.
							if (energia > 30)
						{
							if (control)
							{
								if(atkSp == false)
							{
				atkSp = true;
					
			
				StartCoroutine ("AtkSpecial");
				
							}
							}
							}
							}
							
						}
					
					
					}
					//Jump area
					
					if(Botao4.guiTexture.HitTest (Input.GetTouch(i).position)) 
					{
						
					
						if (Input.GetTouch(i).phase == TouchPhase.Began) 
						{
							if(Botao4.guiTexture.HitTest (touch.position))
							{
			
			// The touch jump also requires control, unlike the Attack-button path in the mouse
			// branch.
			if (grounded)
			{
				if(control)
				{
				if(triggermont == false)
				{
				Jump = true;
			StartCoroutine ("JumpProp");
				}
				}
			}
							}
						}
					}
		}
		}
		
		// The touch path recomputes the pad centre and radius the same way as the mouse path
		// before reading touches.
		ad = (Transform)GetComponent(typeof(Transform));
			
			pixelInset = Analogico.guiTexture.pixelInset;
			
			
			tocouAnalogico = false;
			
			PosLimite.x = ((Screen.width / 2)  + Limite.guiTexture.pixelInset.position.x) + Limite.guiTexture.pixelInset.width / 2;
			PosLimite.y = (Screen.height / 2 + Limite.guiTexture.pixelInset.position.y) + Limite.guiTexture.pixelInset.height / 2;
			
			raio = Limite.guiTexture.pixelInset.width / 2;
			
			
			
			foreach(Touch touch in Input.touches)
		{
		for(int i = 0 ; i < Input.touchCount ; i++)
		{
			
			if (Input.GetMouseButton(0))
			{
			
				// Only touches inside the area texture drive the stick; the knob maths matches the
				// mouse path.
				if(area.guiTexture.HitTest (Input.GetTouch(i).position)) 
			{	
					

					animation["RunNinja"].speed = 3;
					if(montado == false && Bmontado == false)
					animation.Play("RunNinja");
					
					if(montado)
					{
						horse.GetComponent<HorseAnim>().andando=true;
						animation["HorseMont"].speed = 3;
						animation.Play("HorseMont");
					}
					
					if(Bmontado)
					{
						Bike.GetComponent<BikeAnim>().andando=true;
						animation["BikeMont"].speed = 2;
						animation.Play("BikeMont");
					}
				
				tocouAnalogico = true;
				PosClique = Input.GetTouch(i).position;
				
                distancia = Vector2.Distance (PosClique, PosLimite);
				
				a = Limite.guiTexture.pixelInset.width / 2;
				b = Limite.guiTexture.pixelInset.height/2;
				 
				float touchx = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2 ;
				pixelInset = Analogico.guiTexture.pixelInset;
				pixelInset.x = touchx;
				Analogico.guiTexture.pixelInset = pixelInset;

				float touchY = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2 ;
				pixelInset = Analogico.guiTexture.pixelInset;
				pixelInset.y = touchY;
				Analogico.guiTexture.pixelInset = pixelInset;

			
				
 stickOffset = new Vector2(0,0);
 stickOffset = Analogico.guiTexture.pixelInset.position-Limite.guiTexture.pixelInset.position;
stickOffset = Vector2.ClampMagnitude(stickOffset, raio);
		
 stickDirection = new Vector2(0,0);
 stickDirection = Analogico.guiTexture.pixelInset.position-Limite.guiTexture.pixelInset.position;
stickDirection = Vector2.ClampMagnitude(stickDirection, raio/Screen.width); 
		
			
				pixelInset = Analogico.guiTexture.pixelInset;
				pixelInset.position = new Vector2(stickOffset.x + Limite.guiTexture.pixelInset.position.x, stickOffset.y + Limite.guiTexture.pixelInset.position.y);
				Analogico.guiTexture.pixelInset = pixelInset;
				
				
				// Logs the pad centre and touch position on every frame that a touch is inside the
				// area.
				Debug.Log(PosLimite);
			
				Debug.Log(PosClique);
				
				//player rotate
				AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height/2), Time.deltaTime);
				RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width/2), Time.deltaTime);
			
			}
			
		}
		}
		}
		
			if (tocouAnalogico == false)
		{
				
				pixelInset = Analogico.guiTexture.pixelInset;
				pixelInset.x = Limite.guiTexture.pixelInset.position.x;
				Analogico.guiTexture.pixelInset = pixelInset;
				
				pixelInset = Analogico.guiTexture.pixelInset;
				pixelInset.y = Limite.guiTexture.pixelInset.position.y;
				Analogico.guiTexture.pixelInset = pixelInset;
			
			 AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
			RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);

			}
			else if(control == true)
			{
			if(stickOffset.x > 0)
		{
		velocidadeVec.x = Velocidade*1;
		}
		if(stickOffset.x < 0)
		{
		velocidadeVec.x = Velocidade*-1;
		}
		if(stickOffset.y > 0)
		{
		velocidadeVec.y = Velocidade *1;
		}
		if(stickOffset.y < 0)
		{
		velocidadeVec.y = Velocidade * -1;
		}
			
		if(grounded == false)
		{
		transform.rigidbody.velocity = new Vector3(Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height/2)*Velocidade, rigidbody.velocity.y, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width/2) * Velocidade);
		
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward),Time.deltaTime*rotspeed);
			Quaternion rota = transform.rotation;
			rota.z = 0;
			transform.rotation = rota;
			rota = transform.rotation;
			rota.x = 0;
			transform.rotation = rota;
			
		}
			
		if(control == true)
		{	
			
		
			transform.rigidbody.velocity = new Vector3(stickDirection.x*Velocidade, rigidbody.velocity.y, stickDirection.y * Velocidade);
		vel = new Vector3(stickOffset.x, 0.0f, stickOffset.y);
               movement = new Vector3(transform.position.x, 0.0f, transform.position.z);
		
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward),Time.deltaTime*rotspeed);
				
			Quaternion rota = transform.rotation;
			rota.z = 0;
			transform.rotation = rota;
			rota = transform.rotation;
			rota.x = 0;
			transform.rotation = rota;
		

		}
	
		}
		if(Jump)
		{
		animation.Stop("RunNinja");
			animation.CrossFade("flying");
			control = false;
			transform.rigidbody.velocity = new Vector3(stickDirection.x*Velocidade, jumpforce, stickDirection.y * Velocidade);
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward),Time.deltaTime*rotspeed);
	
			Quaternion rota = transform.rotation;
			rota.z = 0;
			transform.rotation = rota;
			rota = transform.rotation;
			rota.x = 0;
			transform.rotation = rota;
		}
		if(Jump == false)
		{
			if(control == false)
		{
			float fallStep = gravidade * Time.deltaTime;
				Vector3 fallVelocity = rigidbody.velocity;
				fallVelocity.y = fallStep;
				rigidbody.velocity = fallVelocity;
		}
		}
		
			if(Input.GetMouseButtonUp(0))
			{
				// On release, the touch at index touchcount decides whether the player stops.
				if(area.guiTexture.HitTest (Input.GetTouch(touchcount).position)) 
			{
					transform.rigidbody.velocity = Vector3.zero;
					
					if(montado)
						horse.GetComponent<HorseAnim>().andando =false;
					
					if(Bmontado)
						Bike.GetComponent<BikeAnim>().andando =false;
					
			}
			}
			
			if(grudado)
		{
			
			animation.CrossFade("flying");
			rigidbody.constraints = RigidbodyConstraints.None;
		gameObject.rigidbody.constraints =  RigidbodyConstraints.FreezeRotation|RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationZ;
			// Same hook pull as the mouse path: 25 units per second toward postofly, plus
			// jumpforce and the stick's motion.
			Vector3 fwforce = (postofly - transform.position).normalized * 25;
			transform.rigidbody.velocity =new Vector3(stickDirection.x*Velocidade, jumpforce, stickDirection.y * Velocidade) +fwforce;
			
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(fwforce),Time.deltaTime*rotspeed);
			
		}
		
		}
		
	}
	

	
		
	 /// <summary>
	 /// Scales the pointer's offset by the pad half-size: 50 px above centre with half-height 100
	 /// and MaxAcel 2 gives 1.0, and the result is not clamped, so points outside the pad exceed
	 /// MaxAcel.
	 /// </summary>
	 public float Move(float PosMy, float PosAy, float TamA)
	 {
		return (((PosMy - PosAy) / TamA) * MaxAcel);
	 }

	 public float Rot(float PosMx, float PosAx, float TamA)
	 {
		// Same scaling on the x axis with MaxRot.
		return (((PosMx - PosAx) / TamA) * MaxRot);
	 }
	
	
	
	 public Vector2 GetConstrainedPosition(Vector2 midPoint, Vector2 endPoint)
    {
	    dist = Vector2.Distance(midPoint, endPoint);
	
	   
	Vector2 constrainedPos = new Vector2(0,0);
        // Beyond maxDistance the point is pulled onto the circle: midpoint (0,0), end (6,8) and
        // maxDistance 5 give (3,4). The dist and dirVector fields keep the last values.
        if (Vector2.Distance(midPoint, endPoint) > maxDistance)
        {
            dirVector = endPoint - midPoint;
			
            dirVector.Normalize();
           
			constrainedPos = dirVector * maxDistance + midPoint;
		}

return constrainedPos;
    }
	
	
	
	
	public void OnTriggerEnter(Collider hit)
	{
	
	// Attacks from enemies with weaponSelecionado 1 arrive as triggers and cost one life and a
	// stun; other weapons are handled in OnCollisionEnter.
	if(hit.gameObject.tag =="EnemyAtaqueColisor") {
		if(hit.gameObject.GetComponent<ControlePirata>().weaponSelecionado == 1){

			animation.CrossFade("StunHit");
			StartCoroutine ("StunHit");
			vida -=1;
			
		}
	}

    
	}
	
	public void OnTriggerStay(Collider hit)
	{
	
	if(hit.gameObject.name == "ChargeArea")
		{
		
		// Standing in ChargeArea adds 8 energy per second, so filling from 0 past the special's
		// threshold of 30 takes 3.75 s.
		energia = energia + Time.deltaTime*8;
		}
		
    if(hit.gameObject.name == "HorseTrigger")
	{
	triggermont = true;
	
		// Each JumpP press inside the trigger toggles montado and takes the trigger's parent as
		// the horse; Update's release block handles dismounting.
		if (Input.GetButtonDown("JumpP") && soco ==false) 
			{
				montado = !montado;

horse = hit.gameObject.transform.parent.gameObject;

			horse.GetComponent<HorseAnim>().andando=true;

	horse.GetComponent<parentiador>().enabled = true;
		}

		foreach(Touch touch in Input.touches)
		{
		for(int i = 0 ; i < Input.touchCount ; i++)
		{
			
			if(Botao4.guiTexture.HitTest (Input.GetTouch(i).position)) 
			{
						
						if (Input.GetTouch(i).phase == TouchPhase.Began) 	
						{
							if(Botao4.guiTexture.HitTest (touch.position))
							{
			
								// Touch mounting also requires ground contact and control.
								if (grounded)
								{
									if(control)
									{
										montado = !montado;

horse =hit.gameObject.transform.parent.gameObject;

			horse.GetComponent<HorseAnim>().andando=true;

	horse.GetComponent<parentiador>().enabled = true;
									}
								}
							}
						}
			}
		}
		}
	}
	
		if(hit.gameObject.name == "BikeTrigger")
	{
	triggermont = true;
	
		if (Input.GetButtonDown("JumpP") && soco ==false) 
			{
				Bmontado = !Bmontado;

Bike = hit.gameObject.transform.parent.gameObject;

			Bike.GetComponent<BikeAnim>().andando=true;

	Bike.GetComponent<parentiador>().enabled = true;
		}

		foreach(Touch touch in Input.touches)
		{
		for(int i = 0 ; i < Input.touchCount ; i++)
		{
			
			if(Botao4.guiTexture.HitTest (Input.GetTouch(i).position)) 
			{
						
						if (Input.GetTouch(i).phase == TouchPhase.Began) 	
						{
							if(Botao4.guiTexture.HitTest (touch.position))
							{
			
								if (grounded)
								{
									if(control)
									{
										Bmontado = !Bmontado;

Bike = hit.gameObject.transform.parent.gameObject;

			Bike.GetComponent<BikeAnim>().andando=true;

	Bike.GetComponent<parentiador>().enabled = true;
									}
								}
							}
						}
			}
		}
		}
	}
	
	}
	
	public void OnTriggerExit(Collider hit)
	{
	    // Leaving either trigger re-enables punching and jumping.
	    if(hit.gameObject.name == "HorseTrigger")
		{
	triggermont = false;
		}
		
			    if(hit.gameObject.name == "BikeTrigger")
		{
	triggermont = false;
		}
	
	}
	
	public void OnCollisionStay(Collision collision)
{
// Touching an enemy cancels vertical speed on first contact and on every contact frame.
if(collision.gameObject.tag == "Enemy"){
				Vector3 velocity = rigidbody.velocity;
				velocity.y = 0;
				rigidbody.velocity = velocity;
		}
}
	public void OnCollisionEnter(Collision collision)
{


	if(collision.gameObject.tag == "Enemy"){
				Vector3 velocity = rigidbody.velocity;
				velocity.y = 0;
				rigidbody.velocity = velocity;
		}




	if(collision.gameObject.tag =="EnemyAtaqueColisor") {
		// Weapons other than 1 hit as solid collisions; together with OnTriggerEnter, each hit
		// costs one life.
		if(collision.gameObject.GetComponent<ControlePirata>().weaponSelecionado != 1){
			animation.CrossFade("StunHit");
			StartCoroutine ("StunHit");
			vida -=1;
		}
	}

	if(collision.gameObject.name == "HeartObj(Clone)")
	{
		// The extra life is clamped to 3 by the next Update.
		vida +=1;
				Destroy(collision.gameObject);
	}
	
	if(collision.gameObject.name == "PowerUp(Clone)")
	{
	
	// Picking up a power-up while already transformed only consumes it.
	if(transforme == false)
	{
	Transformation();
	transforme = true;
	}
	
	Destroy(collision.gameObject);
	}
	
	if(collision.gameObject.name == "Coin(Clone)")
{
// Coin counts are saved immediately, so the totals Start loads next time include this pickup.
coin = coin+1;
PlayerPrefs.SetInt("Dinheiro", coin);
	Destroy(collision.gameObject);
}
	
		if(collision.gameObject.name == "CoinSilver(Clone)")
{
coinSilver = coinSilver+1;
PlayerPrefs.SetInt("DinheiroSilver", coinSilver);
	Destroy(collision.gameObject);
}
}


public IEnumerator Investidaatk()
{
// After targetMode it spends 60 energy, spawns the effect and dashes forward at Velocidade 300 for
// 1 s.
yield return new WaitForSeconds(targetMode);

energia-=60;

Instantiate (investieffect, targetkiblast.transform.position, targetkiblast.transform.rotation);
inv = true;
Velocidade = 300;
rigidbody.velocity = transform.forward * investidavelocity;
investida = false;
yield return new WaitForSeconds(1);
inv = false;
Velocidade = 200;
}

public IEnumerator Cannon()
{
transformcolldown=0;
yield return new WaitForSeconds(targetMode);
control = false;
energia-=60;
int i=0;

// The loop runs exactly once, so one effect spawns 0.7 s after the delay; control stays off until
// 0.3 s later.
while(i<1)
{
yield return new WaitForSeconds(0.7f);
Instantiate (investieffect, targetkiblast.transform.position, targetkiblast.transform.rotation);
i+=1;				
}
investida = false;
yield return new WaitForSeconds(0.3f);

 control = true;
}
//HOOK
public IEnumerator HookShoot()
{
	// After targetMode it spends 5 energy and stores the spawned hook in hookshoot, which Update
	// reads to latch and destroys on release; disparo clears 0.7 s later.
	yield return new WaitForSeconds(targetMode);

	energia -=5;

	GameObject hs = (GameObject)Instantiate (hook, targetHook.transform.position, targetHook.transform.rotation);
	hookshoot = hs; 
	
	yield return new WaitForSeconds(0.7f);
		disparo = false;
}
public IEnumerator kiexpansion()
{
transformcolldown=0;
// After targetMode and a further 0.3 s it spends nothing more than the 60 already taken, spawns
// the expansion, then stops the player and clears kiexp 0.5 s later.
yield return new WaitForSeconds(targetMode);

energia-=60;


yield return new WaitForSeconds(0.3f);
Instantiate (kiexpansionatk, targetkiblast.transform.position, transform.rotation); 
Velocidade = 300;
yield return new WaitForSeconds(0.5f);
kiexp = false;
 Velocidade = 200;
rigidbody.velocity = Vector3.zero;
yield return new WaitForSeconds(0.3f);
}
public IEnumerator Socoatk()
{
	// Arms both combo timers, spawns the effect at 0 s and 0.25 s and the hit object at 0.55 s,
	// then frees soco and restores control 0.5 s after that.
	combotime = combocooldown;
	comboanimtime = comboanimcooldown;

	Instantiate (SocoEffect, targetkiblast.transform.position, transform.rotation); 
	
	yield return new WaitForSeconds(0.25f);
	Instantiate (SocoEffect, targetkiblast.transform.position, transform.rotation); 
	yield return new WaitForSeconds(0.3f);
	Instantiate (socoatk, targetkiblast.transform.position, transform.rotation); 
	
	soco = false;
	yield return new WaitForSeconds(0.5f);
	control = true;
}
public IEnumerator SocoatkFinal()
{
	// The finishing step turns slower while it plays, spawns its hit object after 0.5 s, stops the
	// player and frees soco.
	rotspeed =7;
	combotime = combocooldown;
	comboanimtime = comboanimcooldown;

	Instantiate (SocoEffect, targetkiblast.transform.position, transform.rotation); 
	yield return new WaitForSeconds(0.5f);
	Instantiate (socoatkFinal, targetkiblast.transform.position, transform.rotation); 
	rotspeed = 5;
	rigidbody.velocity = Vector3.zero;
	soco = false;
}

public IEnumerator StunHit()
{
// Control returns after 0.3 s, but Stun, and with it the ignored layer collision, lasts 1 s in
// total.
control = false;
		Stun = true;
yield return new WaitForSeconds(0.3f);
		control = true;
	yield return new WaitForSeconds(0.7f);
	Stun = false;
}

public IEnumerator AtkSpecial()
{

// Spends 10 energy and cancels a jump, dashes forward at 30 after 0.25 s, and releases control and
// stops the player 1 s after that.
energia -=10;
			Jump = false;
	
	Instantiate (AtkSpEffect, targetkiblast.transform.position, transform.rotation); 
	

	
	yield return new WaitForSeconds(.25f);
	rigidbody.velocity = transform.forward * 30;
	Instantiate (AtkSpObj, targetkiblast.transform.position, transform.rotation); 

	
	yield return new WaitForSeconds(1f);

	atkSp = false;
			control = true;
rigidbody.velocity = Vector3.zero;

}

public IEnumerator JumpProp()
{
// Rotation is frozen on all axes for the jump; after 1 s control returns and airControl starts the
// extra fall pull until landing.
rigidbody.constraints = RigidbodyConstraints.None;
		gameObject.rigidbody.constraints =  RigidbodyConstraints.FreezeRotation|RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationZ;
		
	yield return new WaitForSeconds(1f);
	
	Jump = false;
			control = true;
			airControl = true;
		
}




public IEnumerator ShadowStep()
{
yield return new WaitForSeconds(targetMode);

	// After targetMode, collisions between this layer pair are ignored for 2 s while the step runs
	// at Velocidade 300; energy drops by 20.
	Physics.IgnoreLayerCollision (8, 9, true);
	energia -=20;
	
	Instantiate (Shadowstepobj, transform.position, transform.rotation);
	
	Velocidade = 300;
		
		
	yield return new WaitForSeconds(2f);
Velocidade = 200;
	shadowstep = false;
	rigidbody.velocity = Vector3.zero;
	
				
	Physics.IgnoreLayerCollision (8, 9, false);
}

public void Transformation()
{
	// Starts the power-up countdown from tcTime and spawns the aura once.
	transformcolldown = tcTime;
	
Instantiate (aura, transform.position, transform.rotation);
transforme = true;
	
		
	
}
public void LevelExpUp()
{
	// Adds one point, saves it, and marks the current kill count as credited.
	levelExp = levelExp + 1;
	PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
	inimigosmortos1 = inimigosmortos;
}
public void LevelUp()
{
// Resets experience to 0 and adds one level, saving both values.
levelExp = 0;
					 PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
	Level = Level + 1;
	PlayerPrefs.SetInt("LevelTrey", (int)Level);
}

	public bool AtivarMove;
	/// <summary>
	/// Index of the touch checked when the button is released in the touch path.
	/// </summary>
	public int touchcount;
	/// <summary>
	/// Chooses between the mouse and keyboard input path and the touch-button path in Update.
	/// </summary>
	public bool Mouse;
	public Vector3 vel;
	public Vector3 velocidadeVec;
	/// <summary>
	/// Movement speed scale; Update resets it every frame from the mount state, and the dash
	/// coroutines also write it.
	/// </summary>
	public float Velocidade;
	public bool inv;
	public float combotime;
	public float combocooldown;
	public float comboanimtime;
	public float comboanimcooldown;
	public int combocont;
	/// <summary>
	/// Highest combo step that still starts a punch; a count above it is reset to 0 by Update.
	/// </summary>
	public int combocontlimit;
	public GameObject socoatkFinal;
		
		public GameObject SocoEffect;
		//stunhit
	public bool Stun;
		//atkspecial
	public bool atkSp;
	public GameObject AtkSpObj;
	public GameObject AtkSpEffect;
	/// <summary>
	/// Touch area that must be hit for a touch to drive the stick; Start finds it by name.
	/// </summary>
	public GUITexture area;
}
