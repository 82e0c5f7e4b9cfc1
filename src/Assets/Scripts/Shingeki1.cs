/*
 * Drives a player character from either mouse and named input buttons or on-screen touch buttons,
 * steering a rigidbody with an analog stick drawn as two GUITextures, a ring and a knob. Update
 * reads input and sets public flags such as soco, atkSp, Jump, disparo and grudado, then starts
 * coroutines that spawn prefabs and later clear those flags. Each frame, Update also reads the
 * flags to pick animations and velocity. Health, energy, coins, kill count and level live in
 * fields that are clamped and mirrored to PlayerPrefs. Triggers and collisions handle enemy hits,
 * pickups, charge zones and mounting a horse or bike.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Shingeki1 : MonoBehaviour {
	
	/// <summary>
	/// Outer ring of the stick; its pixelInset gives the stick centre and the radius, and Start
	/// replaces this reference with the object found by name.
	/// </summary>
	public Transform Limite; 
	/// <summary>
	/// Knob of the stick; Update moves its pixelInset to follow the pointer, clamped to within raio
	/// of the ring.
	/// </summary>
	public Transform	Analogico;
	/// <summary>
	/// In touch mode these four are hit-tested: Botao fires the special, Botao2 the hook, Botao3
	/// attacks, Botao4 jumps or mounts.
	/// </summary>
	public Transform	Botao;
	public Transform	Botao2;
	public Transform	Botao3;
	public Transform	Botao4;
	
	public int weaponSelecionado;
	public GameObject	Kiblast;
	public GameObject[]	Weapon = new GameObject[5];
	
	/// <summary>
	/// Spawn point used by most attack coroutines, which instantiate their hit and effect prefabs
	/// at its position.
	/// </summary>
	public GameObject	targetkiblast;
	
	public float kiblastvelocity;
	
	/// <summary>
	/// Pointer position in screen pixels while the stick is held.
	/// </summary>
	public Vector2 PosClique;
	/// <summary>
	/// Screen-space centre of the ring, computed by treating the ring's pixelInset as an offset
	/// from the screen centre.
	/// </summary>
	public Vector2 PosLimite;
	public Touch Toque;
	public float distancia;
	/// <summary>
	/// Half the ring width in pixels; the knob offset is clamped to this length.
	/// </summary>
	public float raio;
	public bool tocouAnalogico;
	/// <summary>
	/// MaxAcel and MaxRot scale the outputs of Move and Rot; AcelAtual and RotAtual are eased
	/// toward those outputs while the stick is held and toward zero when it is released.
	/// </summary>
	public float MaxAcel;
	public float AcelAtual;
	public float MaxRot;
	public float RotAtual;
	/// <summary>
	/// Multiplies Time.deltaTime in the turn lerps; Update resets it every frame to 3 on the horse,
	/// 4 on the bike, or 8 on foot.
	/// </summary>
	public float rotspeed;
	public float a;
	public float b;
	public float distance;
	public GUITexture anlgc;
	public float radius = 5;
	/// <summary>
	/// Radius used by GetConstrainedPosition; dist keeps the last distance it measured.
	/// </summary>
	public float maxDistance;	
	public float dist;
	
	public Vector2 dirVector;
	public Rect pixelInset;
	public float normalMultiplier;
	public Vector3 destinationposition;
	public Transform ad;
	
	public Vector3 movement;
	public Vector3 aceeel;
	
	public bool	 investida;
	/// <summary>
	/// Forward speed used by the dash in Investidaatk and by shadowstep in Update.
	/// </summary>
	public float investidavelocity; 
	public GameObject investidaat;
	public GameObject investieffect;
	/// <summary>
	/// Energy, clamped by Update to 0..100; attacks subtract their costs and standing in ChargeArea
	/// refills it.
	/// </summary>
	public float	energia;
	
	public bool soco;
	public GameObject socoatk;
	
	/// <summary>
	/// Health, clamped by Update to 0..3 and written to PlayerPrefs "VIDA"; reaching 0 destroys
	/// this GameObject.
	/// </summary>
	public float	vida;
	/// <summary>
	/// Seconds that several coroutines wait before they act.
	/// </summary>
	public float	targetMode;
	
	/// <summary>
	/// Gates stick-driven movement; attacks, jumps and stun clear it, and their coroutines or
	/// landing set it again.
	/// </summary>
	public bool		control;
	public Color col;
	
	public bool transforme;
	/// <summary>
	/// Seconds left in the transformation; Transformation sets it from tcTime and Update counts it
	/// down.
	/// </summary>
	public float transformcolldown;
	public float tcTime;
	public GameObject aura;
	
	public bool		kiexp;
	public GameObject		kiexpansionatk;
	
	public bool		shadowstep;
	public GameObject		Shadowstepobj;
	
	public int  coin;
	public int  coinSilver;
	public AudioSource coinsound;
	
	/// <summary>
	/// inimigosmortos is the kill count read from PlayerPrefs; inimigosmortos1 is the count that
	/// has already been turned into experience.
	/// </summary>
	public int inimigosmortos;
	public int inimigosmortos1;
	public float levelExp;
	public float Level;
	public int touchcount;
	
	public bool AtivarMove;
	
	public GUITexture	area;
	/// <summary>
	/// Chooses the input scheme: true reads the mouse and named buttons, false reads touches on the
	/// on-screen GUITextures.
	/// </summary>
	public bool Mouse;
	
	public Vector3 vel;
	public Vector3 velocidadeVec;
	/// <summary>
	/// Speed multiplier for stick movement; Update sets it to 200 on foot and 300 when mounted.
	/// </summary>
	public float Velocidade;
	
	public bool inv;

	/// <summary>
	/// combotime is the window in which the next attack continues the combo, and comboanimtime is
	/// the lockout before another attack press is accepted; each is refilled from its cooldown
	/// field when a hit starts.
	/// </summary>
	public float combotime;
	public float combocooldown;
	public float comboanimtime;
	public float comboanimcooldown;
	public int combocont;
	public int combocontlimit;
	public GameObject socoatkFinal;
	public GameObject SocoEffect;

	/// <summary>
	/// While true, Update makes physics layers 8 and 11 ignore each other.
	/// </summary>
	public bool Stun;

	public bool atkSp;

	public GameObject AtkSpObj;

	public GameObject AtkSpEffect;

	/// <summary>
	/// Point the hook pulls toward; the pull ends once the player is within 3 units of it.
	/// </summary>
	public Vector3 postofly;
	
	public float distan;
	
	/// <summary>
	/// True while the player is attached to the hook; it drives the smoke emitters and the pull
	/// velocity.
	/// </summary>
	public bool grudado;
	public GameObject		hook;
	public GameObject			hookshoot;
	public GameObject		targetHook;
	public GameObject		targetHookreto;
	public bool Jump;
	public int jumpforce;
	
	public float gravidade;
	public bool grounded;
	public bool airControl;
	
	/// <summary>
	/// The forward axis of this object is the direction of the ground ray, and raysize is the ray's
	/// length.
	/// </summary>
	public GameObject			Downray;
	public float raysize;
	
	/// <summary>
	/// True while a hook shot is launching; it keeps the "Lauch" animation playing.
	/// </summary>
	public bool disparo;
	public Transform fumaca;
	
	public bool montado;
	public bool Bmontado;
	public GameObject horse;
	public GameObject Bike;
	/// <summary>
	/// True while inside a horse or bike trigger; it blocks attacks and jumps so the jump input can
	/// toggle mounting instead.
	/// </summary>
	public bool triggermont;

	/// <summary>
	/// Runs once before the first frame and prepares input and saved state; the GameObject.Find
	/// calls need objects with these exact names, since .transform on a missing one throws.
	/// </summary>
	public virtual void Start () {
		
		control	=	true;
		
		// Saves the starting health so "VIDA" holds a value before Update begins writing it.
		PlayerPrefs.SetInt ("VIDA",(int)vida);
		
		coin	= PlayerPrefs.GetInt ("Dinheiro");
		coinSilver	= PlayerPrefs.GetInt ("DinheiroSilver");
		
		Limite	= GameObject.Find("LimiteAnalogico").transform;
		Analogico	= GameObject.Find("analogico").transform;
		Botao	= GameObject.Find("Botao1(Special)").transform;
		Botao2	= GameObject.Find("Botao2(Hook)").transform;
		Botao3	= GameObject.Find("Botao3(Attack)").transform;
		Botao4	= GameObject.Find("Botao4(Jump)").transform;
		// Region of the screen that counts as the stick in touch mode.
		area = GameObject.Find("AreaDeToque").guiTexture;
		
		this.weaponSelecionado	=	PlayerPrefs.GetInt("WeaponSelecionado");
	}

	/// <summary>
	/// Sets animation layers so higher-layer clips such as attacks and stun override locomotion on
	/// layer 1 and the idle pose on layer 0 while they play.
	/// </summary>
	public virtual void Awake ()
	{
		{
			// These floats are cast to int below, so the fractions are dropped: 2.8 and 2.7 both
			// become layer 2 and 3.5 becomes layer 3.
			var  flyingRasenLayer = 2.8f;
			var  stunHitLayer = 2.7f;
			var  launchLayer = 3.5f;

			this.animation["RunNinja"].layer = 1;

			this.animation["CombatPose"].layer	=	0;

			this.animation["Atk2"].layer	=	2;

			this.animation["AtkSp_002"].layer	=	3;

			this.animation["flyingAtk"].layer	=	6;

			this.animation["FlyingRasen"].layer	=	(int) flyingRasenLayer;

			this.animation["StunHit"].layer	=	(int) stunHitLayer;

			this.animation["ShurikenTrow"].layer	=	3;

			this.animation["Lauch"].layer	=	(int) launchLayer;

			this.animation["flying"].layer	=	1;
		}
	}

	/// <summary>
	/// Each physics step, turns new kills into experience, releases the hook near its target, and
	/// applies level-up and the level cap.
	/// </summary>
	public virtual void FixedUpdate ()
	{
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
		// Only one point of experience is added per step, however many kills arrived: stored 5
		// against credited 2 gives +1, then the credited count becomes 5.
		if (inimigosmortos > inimigosmortos1) LevelExpUp();
		{
			// Once closer than 3 units to the hook target, detaches and removes the hook object.
			distan	=	Vector3.Distance(this.transform.position, postofly);

			if(distan	<	3)
			{
				grudado	=	false;

				Destroy(hookshoot);
			}

			// More than 30 experience, for example 31, triggers LevelUp, which resets experience
			// to 0.
			if(levelExp	<=	30)
			{

			}

			else
			{
				LevelUp ();
			}

			// Level is capped at 100 and the capped value is saved.
			if(Level	<=	100)
			{

			}

			else
			{
				Level	=	100;

				PlayerPrefs.SetInt ("LevelTrey",(int)Level);
			}
		}
	}

	/// <summary>
	/// Each frame, updates ground state, mount speeds, clamps, timers and animation, then handles
	/// input for the active scheme and sets the rigidbody velocity.
	/// </summary>
	public virtual void Update ()
	{
		PlayerPrefs.SetInt ("VIDA",(int)vida);

		var  chao = new RaycastHit();

		// Ground check: a ray of length raysize from the body along Downray's forward axis.
		if(Physics.Raycast(this.transform.position, Downray.transform.forward, out chao,raysize))
		{
			grounded	=	true;

		}

		else
		{
			grounded	=	false;
		}

		Debug.DrawRay(this.transform.position,Downray.transform.forward*raysize,Color.red);

		if(grudado)
		{

			// Turns on every particle emitter under fumaca while hooked; the block below turns
			// them off otherwise.
			foreach(Transform ind in fumaca)
			{

				ind.gameObject.particleEmitter.emit	=	true;
			}
		}

		if(!grudado)
		{

			foreach(Transform inde in fumaca)
			{

				inde.gameObject.particleEmitter.emit	=	false;
			}
		}

		// Landing ends the jump and the extra air gravity and gives control back.
		if(grounded)
		{
			Jump	=	false;

			this.control	=	true;

			airControl	=	false;
		}

		if(!grounded)
		{

			animation.Stop("RunNinja");

			animation.CrossFade("flying");
		}

		// While airControl is on, extra gravity pulls the body down: with gravidade 20 and a 0.02
		// s frame, vertical speed drops by 0.4 each frame.
		if(airControl)
		{
			Vector3 queda	=	this.rigidbody.velocity;

			queda.y	=	this.rigidbody.velocity.y - Time.deltaTime * gravidade;

			this.rigidbody.velocity	=	queda;

		}

		if(montado)
		{

			Velocidade=300;

			rotspeed	=	3;

		}
		
		// On dismount, stops the horse animation, detaches it and clears the reference, so this
		// cleanup runs only once per dismount.
		if(!montado)
		{
			if(horse)
			{
				horse.GetComponent<HorseAnim>().andando	=	false;
				
				horse.GetComponent<parentiador>().enabled	=	false;

				horse	=	null;
			}
		}

		if(Bmontado)
		{

			Velocidade=300;

			rotspeed	=	4;

		}
		
		if(!Bmontado)
		{
			if(Bike)
			{
				Bike.GetComponent<BikeAnim>().andando	=	false;
				
				Bike.GetComponent<parentiador>().enabled	=	false;

				Bike	=	null;
			}
		}
		
		// On foot neither mount block applies, so speed and turn rate fall back to 200 and 8.
		if(!Bmontado)
		{

			if(!montado)
			{

				Velocidade=200;

				rotspeed	=	8;
			}
		}

		// Health is kept in 0..3; extra hearts above 3 are lost here.
		if(vida	>=	0)
		{

		}

		else
		{
			vida	=	0;
		}

		if(vida	<=	3)
		{

		}

		else
		{
			vida	=	3;
		}

		if(vida	==	0)
		{
			Destroy(this.gameObject);
		}

		if(energia	>=	0)
		{

		}

		else
		{
			energia	=	0;
		}

		if(energia	<=	100)
		{

		}

		else
		{
			energia	=	100;
		}

		// Counts the transformation down; at zero it clears the flag and destroys the first object
		// named "Chackra(Clone)".
		if(transforme)
		{

			if(transformcolldown	<=	0)
			{

			}

			else
			{
				transformcolldown	-=	Time.deltaTime;
			}

			if(transformcolldown	>	0)
			{

			}

			else
			{
				transformcolldown	=	0;

				transforme	=	false;

				GameObject  auraClone = null;

				if(auraClone	==	null)
				{
					auraClone	=	GameObject.Find("Chackra(Clone)");
				}
				if(auraClone)
				{
					Destroy(auraClone);
				}
			}

		}

		// Counts the combo window down; when it passes below zero the combo count resets. For
		// example, 0.01 left with a 0.02 s frame gives -0.01, which resets to 0 with combocont 0.
		if(combotime	<=	0)
		{

		}

		else
		{
			combotime	-=	Time.deltaTime;
		}

		if(combotime	>=	0)
		{

		}

		else
		{
			combotime	=	0;

			combocont	=	0;
		}

		// The attack input is accepted only once this lockout reaches 0.
		if(comboanimtime	<=	0)
		{

		}

		else
		{
			comboanimtime	-=	Time.deltaTime;
		}

		if(comboanimtime	>=	0)
		{

		}

		else
		{
			comboanimtime	=	0;
		}

		// A press past the combo limit starts no attack and leaves combocont above the limit; this
		// check resets it on the next frame.
		if(combocont	>	combocontlimit)
		{
			combocont	=	0;
		}

		// The idle pose plays only when velocity is exactly zero; when mounted, the mount's idle
		// clip replaces it.
		if(rigidbody.velocity	==	Vector3.zero)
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

		if(Stun)
		{

			Physics.IgnoreLayerCollision(8,11,true);

		}

		else
		{
			Physics.IgnoreLayerCollision(8,11,false);
		}

		if(disparo)
		{

			animation.CrossFade("Lauch");
		}

		if(kiexp)
		{

			animation.CrossFade("ShadowKakemane");
		}

		if(shadowstep)
		{

			rigidbody.velocity	=	transform.forward * investidavelocity;
		}

		// Picks the clip for the current combo step; step 2 also pushes the body forward at 20
		// units per second.
		if(soco)
		{

			if(combocont	==	1)
			{
				animation.CrossFade("Atk2");
			}

			if(combocont	==	2)
			{
				animation.CrossFade("ComboLee_003");

				this.rigidbody.velocity	=	this.transform.forward * 20;
			}

			if(combocont	==	3)
			{
				animation.CrossFade("ComboK_003");
			}
		}

		// The special attack holds control off every frame until AtkSpecial clears atkSp.
		if(atkSp)
		{
			this.control	=	false;
			
			this.animation["AtkSp_002"].speed	=	1;
			
			this.animation.CrossFade("AtkSp_002");
		}

		if(Mouse)
		{
			Vector2 stickOffset = Vector2.zero;

			Vector2 stickDirection = Vector2.zero;

			// Releasing the mouse stops the body and the mount's walk animation.
			if(Input.GetMouseButtonUp(0))
			{
				transform.rigidbody.velocity = Vector3.zero;

				if(montado)
				{
					horse.GetComponent<HorseAnim>().andando	=	false;
				}

				if(Bmontado)
				{
					Bike.GetComponent<BikeAnim>().andando	=	false;
				}
			}		
			// Each accepted press advances combocont: the first hit runs Socoatk and later hits
			// run SocoatkFinal. With a limit of 3, presses 1 to 3 attack, and a 4th press makes
			// combocont 4, which starts nothing.
			if(Input.GetButtonDown("Attack") && soco == false && triggermont == false && comboanimtime <= 0 && transforme == false)
			{
				combocont++;
				
				if(combocont <= combocontlimit)
				{
					soco		=	true;

					if(combocont	==	1)
					{
						StartCoroutine(Socoatk());
					}

					if(combocont	>=	2)
					{
						StartCoroutine(SocoatkFinal());
					}
				}
			}
			
			// Requires more than 30 energy, although AtkSpecial itself subtracts only 10.
			if(Input.GetButtonDown("Special") && energia	>	30 && atkSp == false)
			{
				atkSp		=	true;
				
				StartCoroutine(AtkSpecial());
			}
			
			if(Input.GetButtonDown("Hook") && energia	>	2 && shadowstep == false && transforme == false)
			{
				disparo		=	true;

				StartCoroutine(HookShoot());
			}
			
			// The hook attaches only when the Hook component reports grudou, the player is more
			// than 3 units from the target, and the button is still held; releasing the button
			// removes the hook.
			if(hookshoot)
			{	
				var  hookAttached	=	hookshoot.GetComponent<Hook>().grudou;

				if(hookAttached)
				{
					if(distan	<=	3)
					{

					}
					
					else
					{
						if(Input.GetButton("Hook"))
						{
							grudado	=	true;
						}
					}
				}

				if(Input.GetButtonUp("Hook"))
				{

					Destroy(hookshoot);

					grudado	=	false;
				}
			}
			
			if(Input.GetButtonDown("JumpP") && grounded && triggermont == false)
			{
				Jump	=	true;

				StartCoroutine(JumpProp ());
			}
			
			ad	=	this.GetComponent(typeof(Transform)) as Transform;
			
			pixelInset =  Analogico.guiTexture.pixelInset;

				tocouAnalogico = false;


				// With an 800x600 screen and a ring inset at (-300,-250) of size 100x100,
				// PosLimite is (400-300+50, 300-250+50) = (150,100) and raio is 50.
				PosLimite.x = 		Screen.width/2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width/2;

				PosLimite.y =		Screen.height /2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height/2;

				raio	=	Limite.guiTexture.pixelInset.width/2;
			
			// In mouse mode, holding the left button anywhere on the screen counts as using the
			// stick.
			if (Input.GetMouseButton(0))
			{
				animation["RunNinja"].speed	=	3;

				if(!horse && !Bike)
				{
					animation.Play("RunNinja");
				}

				if(montado)
				{
					horse.GetComponent<HorseAnim>().andando	=	true;

					animation["HorseMont"].speed	=	3;

					animation.Play("HorseMont");
				}

				if(Bmontado)
				{
					Bike.GetComponent<BikeAnim>().andando	=	true;

					animation["BikeMont"].speed	=	2;

					animation.Play("BikeMont");
				}


				tocouAnalogico = true;
				
				PosClique = Input.mousePosition;
					
				distancia = Vector2.Distance(PosClique, PosLimite);
				
				a = Limite.guiTexture.pixelInset.width/2;
			
				b = Limite.guiTexture.pixelInset.height/2;

					// Places the knob so it is offset from the screen centre like the pointer: a
					// pointer at (200,130) gives an inset of (200-400-50, 130-300-50) =
					// (-250,-220).
					float  newX = PosClique.x - Screen.width/2 - Limite.guiTexture.pixelInset.width/2;
					Rect  insetAnalogico = Analogico.guiTexture.pixelInset;
					insetAnalogico.x = newX;
					Analogico.guiTexture.pixelInset = insetAnalogico;

					float  newY = PosClique.y - Screen.height/2- Limite.guiTexture.pixelInset.height/2;
					insetAnalogico = Analogico.guiTexture.pixelInset;
					insetAnalogico.y = newY;
					Analogico.guiTexture.pixelInset = insetAnalogico;
				

					stickOffset = Vector2.zero;
			
					// The knob offset from the ring is (50,30), length about 58.3; clamping to
					// raio 50 gives about (42.9,25.7).
					stickOffset =	Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
					stickOffset =	Vector2.ClampMagnitude(stickOffset, raio);
					
					stickDirection = Vector2.zero;
		
					stickDirection =	Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
					// The same offset clamped to raio/Screen.width, here 50/800 = 0.0625, gives
					// about (0.0536,0.0322); at Velocidade 200 the body moves at about (10.7, 6.4)
					// on x and z.
					stickDirection =	Vector2.ClampMagnitude(stickDirection, raio / Screen.width);
			
				
					insetAnalogico = Analogico.guiTexture.pixelInset;
					// Moves the knob back to the clamped offset so it never leaves the ring.
					insetAnalogico.position =	stickOffset + Limite.guiTexture.pixelInset.position;
					Analogico.guiTexture.pixelInset = insetAnalogico;
				
					AcelAtual	=	Mathf.Lerp	(	AcelAtual,									
											Move(	PosClique.y,
													PosLimite.y,
					                            	Limite.guiTexture.pixelInset.height/2),						           
												Time.deltaTime
											);
						
					RotAtual	=	Mathf.Lerp	(	RotAtual, 
											Rot(	PosClique.x,
													PosLimite.x,
					                            	Limite.guiTexture.pixelInset.width/2),
					   			       			Time.deltaTime
				                   			);
			}
		
			// With no stick input, the knob snaps back onto the ring and the eased values decay
			// toward zero.
			if(tocouAnalogico == false)
			{
					float  newX = Limite.guiTexture.pixelInset.position.x;
					Rect  insetAnalogico = Analogico.guiTexture.pixelInset;
					insetAnalogico.x = newX;
					Analogico.guiTexture.pixelInset = insetAnalogico;

					float  newY = Limite.guiTexture.pixelInset.position.y;
				
					insetAnalogico = Analogico.guiTexture.pixelInset;
					insetAnalogico.y = newY;
					Analogico.guiTexture.pixelInset = insetAnalogico;
				
					AcelAtual =	Mathf.Lerp(AcelAtual,0,Time.deltaTime);
					RotAtual =	Mathf.Lerp(RotAtual,0,Time.deltaTime);
			}
			
			else if (control == true)
			{ 
				// Only the sign of each stick axis is stored, and an axis at exactly zero keeps
				// its previous value.
				if(stickOffset.x > 0) { velocidadeVec.x=Velocidade*1; }
				if(stickOffset.x < 0) { velocidadeVec.x=Velocidade*-1; }
				
				if(stickOffset.y > 0) { velocidadeVec.y=Velocidade*1; }
				if(stickOffset.y < 0) { velocidadeVec.y=Velocidade*-1; } 
				
				if(!grounded)
				{
					
					this.transform.rigidbody.velocity = new Vector3(stickDirection.x*Velocidade,this.rigidbody.velocity.y,stickDirection.y*Velocidade);
						
					this.transform.rotation = Quaternion.Lerp(	this.transform.rotation, 
						                                  			Quaternion.LookRotation(	this.rigidbody.velocity + this.transform.forward),
				                                                	Time.deltaTime*rotspeed);
					ZerarInclinacao();
				}
				
				if(control == true)
				{
					// Vertical speed is kept so gravity still acts; the look target adds forward
					// so it is not a zero vector when the body is still.
					this.transform.rigidbody.velocity = new Vector3(stickDirection.x*Velocidade,this.rigidbody.velocity.y,stickDirection.y*Velocidade);
					
					vel = new Vector3(stickOffset.x,0,stickOffset.y);
					
					this.transform.rotation = Quaternion.Lerp(	this.transform.rotation, 
						                                 			Quaternion.LookRotation(this.rigidbody.velocity + this.transform.forward),
				                                               		Time.deltaTime*rotspeed);
					
					ZerarInclinacao();
				}
		
			}
			
			// For the whole second that JumpProp keeps Jump on, the vertical speed is set to
			// jumpforce every frame, so the climb is steady rather than a single impulse.
			if(Jump)
			{

				animation.Stop("RunNinja");

				animation.CrossFade("flying");
				
				control	=	false;

				this.transform.rigidbody.velocity = new Vector3(	stickDirection.x*Velocidade,
				                                                    	jumpforce,
				                                                    	stickDirection.y*Velocidade
				                                                );

				this.transform.rotation = Quaternion.Lerp(	this.transform.rotation, 
				                                          		Quaternion.LookRotation(this.rigidbody.velocity + this.transform.forward),
				                                        		Time.deltaTime*rotspeed);
				
				ZerarInclinacao();
			}
			
			// When neither jumping nor in control, the vertical speed is replaced, not changed, by
			// gravidade * Time.deltaTime, so the sign of gravidade sets the direction.
			if(Jump == false && control == false)
			{
				Vector3 queda	=	this.rigidbody.velocity;

				queda.y 	=	gravidade * Time.deltaTime;

				this.rigidbody.velocity	=	queda;
			}
			
			// While hooked, positions are unfrozen but rotation stays frozen, and velocity is the
			// stick plus jumpforce upward plus a 25 units per second pull toward postofly.
			if(grudado)
			{
				animation.CrossFade("flying");

				this.rigidbody.constraints = RigidbodyConstraints.None;
				
				this.gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
				
				Vector3  hookPull	=	(postofly - this.transform.position).normalized * 25;
				
				this.transform.rigidbody.velocity =  new Vector3(	stickDirection.x*Velocidade,
				                                                    	jumpforce,
				                                                    	stickDirection.y*Velocidade
				                                                 ) + hookPull;
				
				this.transform.rotation =  Quaternion.Lerp(	this.transform.rotation, 
				                                           		Quaternion.LookRotation(hookPull),									                                     
				                                           		Time.deltaTime*rotspeed);
			}
				
		}
		
		else
		{
			// Touch scheme: each button needs the indexed touch and the outer touch to hit it,
			// with the indexed touch in the Began phase.
			Vector2 stickOffset = Vector2.zero;

			Vector2 stickDirection = Vector2.zero;
			
			foreach (Touch  boq in Input.touches)
			{
				for (int  i = 0; i < Input.touchCount; i++)
				{
					if(Botao2.guiTexture.HitTest(Input.GetTouch (i).position))
					{
						
						if(Input.GetTouch(i).phase == TouchPhase.Began)
						if ( Botao2.guiTexture.HitTest(boq.position) && shadowstep == false && energia	>	2 && control == true)
						{
							disparo		=	true;
				
							StartCoroutine(HookShoot());
						}
						
						// A Stationary touch on the hook button attaches once the hook has grudou
						// and the target is more than 3 units away; an Ended touch on the button
						// removes the hook.
						if(hookshoot)
						{	
							var  hookAttached	=	hookshoot.GetComponent<Hook>().grudou;
							
							if(hookAttached)
							{
								if(distan	<=	3)
								{

								}
								
								else
								if(Input.GetTouch(i).phase == TouchPhase.Stationary && Botao2.guiTexture.HitTest(boq.position))
								{
					
									grudado	=	true;
								}
							}

							if(Input.GetTouch(i).phase == TouchPhase.Ended && Botao2.guiTexture.HitTest(boq.position))
							{

								Destroy(hookshoot);

								grudado	=	false;
							}
						}
					}
											
						if(Botao3.guiTexture.HitTest(Input.GetTouch (i).position))
						if(Input.GetTouch(i).phase == TouchPhase.Began)
						if ( Botao3.guiTexture.HitTest(boq.position) && soco == false && comboanimtime <= 0 && transforme == false)
						{
							combocont++;
							
							if(combocont <= combocontlimit)
							{
								soco		=	true;
								
								if(combocont	==	1)
								{
									StartCoroutine(Socoatk ());
								}
								
								if(combocont	>=	2)
								{
									StartCoroutine(SocoatkFinal());
								}
							}
						}
						
						if(Botao.guiTexture.HitTest(Input.GetTouch (i).position))
						if(Input.GetTouch(i).phase == TouchPhase.Began)
						if ( Botao.guiTexture.HitTest(boq.position) && energia	>	30 && control == true && atkSp == false)
						{
							atkSp		=	true;
							
							StartCoroutine(AtkSpecial());
						}

					if(Botao4.guiTexture.HitTest(Input.GetTouch (i).position))
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					if ( Botao4.guiTexture.HitTest(boq.position) && grounded && control == true && triggermont == false)
						{	
							Jump	=	true;

							StartCoroutine(JumpProp ());
						}
				}
			}
			
			ad	=	this.GetComponent(typeof(Transform)) as Transform;
			
			pixelInset =  Analogico.guiTexture.pixelInset;

				tocouAnalogico = false;


				PosLimite.x = 		Screen.width/2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width/2;
				
				PosLimite.y =		Screen.height /2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height/2;		
			
				raio	=	Limite.guiTexture.pixelInset.width/2;	

			// The stick responds only when Input.GetMouseButton(0) is true and a touch lies inside
			// the touch area; the maths matches the mouse scheme, with the touch position in place
			// of the pointer.
			foreach( Touch  ela in Input.touches)
			{
				for( int  i = 0; i < Input.touchCount; i++)
				{
				if(Input.GetMouseButton(0))
				if(area.guiTexture.HitTest(Input.GetTouch(i).position))
				{

					animation["RunNinja"].speed	=	3;

					if(!horse && !Bike)
					{
						animation.Play("RunNinja");
					}

					if(montado)
					{
						horse.GetComponent<HorseAnim>().andando	=	true;

						animation["HorseMont"].speed	=	3;

						animation.Play("HorseMont");
					}

					if(Bmontado)
					{
						Bike.GetComponent<BikeAnim>().andando	=	true;

						animation["BikeMont"].speed	=	2;

						animation.Play("BikeMont");
					}


					tocouAnalogico = true;
					
					PosClique = Input.GetTouch(i).position;
					
					distancia = Vector2.Distance(PosClique, PosLimite);

					a = Limite.guiTexture.pixelInset.width/2;
			
					b = Limite.guiTexture.pixelInset.height/2;
				
						float  newX = PosClique.x - Screen.width/2 - Limite.guiTexture.pixelInset.width/2;
						Rect  insetAnalogico = Analogico.guiTexture.pixelInset;
						insetAnalogico.x = newX;
						Analogico.guiTexture.pixelInset = insetAnalogico;

						float  newY = PosClique.y - Screen.height/2- Limite.guiTexture.pixelInset.height/2;
						insetAnalogico = Analogico.guiTexture.pixelInset;
						insetAnalogico.y = newY;
						Analogico.guiTexture.pixelInset = insetAnalogico;						

						stickOffset = Vector2.zero;
			
						stickOffset =	Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
						stickOffset =	Vector2.ClampMagnitude(stickOffset, raio);
						
						stickDirection = Vector2.zero;
		
						stickDirection =	Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
						stickDirection =	Vector2.ClampMagnitude(stickDirection, raio / Screen.width);
				
					
						insetAnalogico = Analogico.guiTexture.pixelInset;
						insetAnalogico.position =	stickOffset + Limite.guiTexture.pixelInset.position;
						Analogico.guiTexture.pixelInset = insetAnalogico;
						
						Debug.Log(PosLimite);
						Debug.Log(PosClique);

											
						AcelAtual	=	Mathf.Lerp	(	AcelAtual,									
												Move(	PosClique.y,
														PosLimite.y,
						                                Limite.guiTexture.pixelInset.height/2),
												    Time.deltaTime
											);
					
						RotAtual	=	Mathf.Lerp	(	RotAtual, 
		                                     	Rot(	PosClique.x,
														PosLimite.x,
						                                Limite.guiTexture.pixelInset.width/2),
						    			       	Time.deltaTime
						                  	 );
					}
				}
			}
			
				// Release handling and movement repeat the mouse scheme, using the stick values
				// from the touch loop above.
				if(tocouAnalogico == false)
				{
						float  newX = Limite.guiTexture.pixelInset.position.x;
						Rect  insetAnalogico = Analogico.guiTexture.pixelInset;
						insetAnalogico.x = newX;
						Analogico.guiTexture.pixelInset = insetAnalogico;

						float  newY = Limite.guiTexture.pixelInset.position.y;
					
						insetAnalogico = Analogico.guiTexture.pixelInset;
						insetAnalogico.y = newY;
						Analogico.guiTexture.pixelInset = insetAnalogico;
					
						AcelAtual =	Mathf.Lerp(AcelAtual,0,Time.deltaTime);
						RotAtual =	Mathf.Lerp(RotAtual,0,Time.deltaTime);
				}
				
				else if (control == true)
				{ 
					if(stickOffset.x > 0) { velocidadeVec.x=Velocidade*1; }
					if(stickOffset.x < 0) { velocidadeVec.x=Velocidade*-1; }
					
					if(stickOffset.y > 0) { velocidadeVec.y=Velocidade*1; }
					if(stickOffset.y < 0) { velocidadeVec.y=Velocidade*-1; } 
					
					if(!grounded)
					{
						
						this.transform.rigidbody.velocity = new Vector3(stickDirection.x*Velocidade,this.rigidbody.velocity.y,stickDirection.y*Velocidade);
							
						this.transform.rotation = Quaternion.Lerp(	this.transform.rotation, 
							                                  			Quaternion.LookRotation(	this.rigidbody.velocity + this.transform.forward),
					                                                	Time.deltaTime*rotspeed);
							
						ZerarInclinacao();
					}
					
					if(control == true)
					{
						this.transform.rigidbody.velocity = new Vector3(stickDirection.x*Velocidade,this.rigidbody.velocity.y,stickDirection.y*Velocidade);
						
						vel = new Vector3(stickOffset.x,0,stickOffset.y);
						
						this.transform.rotation = Quaternion.Lerp(	this.transform.rotation, 
							                                 			Quaternion.LookRotation(this.rigidbody.velocity + this.transform.forward),
					                                               		Time.deltaTime*rotspeed);
						
						ZerarInclinacao();
					}
					
				}
				
				// Stops the body and the mount's walk animation when the touch at index touchcount
				// is inside the area as the button is released.
				if(Input.GetMouseButtonUp(0))
				{
					if(area.guiTexture.HitTest(Input.GetTouch(touchcount).position))
					{
						
							transform.rigidbody.velocity = Vector3.zero;
						
							if(montado)
							{
								horse.GetComponent<HorseAnim>().andando	=	false;
							}
							
							if(Bmontado)
							{
								Bike.GetComponent<BikeAnim>().andando	=	false;
							}
					}
				}
			
			// The jump, fall and hook-pull handling repeats the mouse scheme.
			if(Jump)
			{

				animation.Stop("RunNinja");

				animation.CrossFade("flying");
				
				control	=	false;

				this.transform.rigidbody.velocity = new Vector3(	stickDirection.x*Velocidade,
				                                                    	jumpforce,
				                                                    	stickDirection.y*Velocidade
				                                                );

				this.transform.rotation = Quaternion.Lerp(	this.transform.rotation, 
				                                          		Quaternion.LookRotation(this.rigidbody.velocity + this.transform.forward),
				                                        		Time.deltaTime*rotspeed);
				
				ZerarInclinacao();
			}
			
			if(Jump == false && control == false)
			{
				Vector3 queda	=	this.rigidbody.velocity;

				queda.y 	=	gravidade * Time.deltaTime;

				this.rigidbody.velocity	=	queda;
			}
			
			if(grudado)
			{
				animation.CrossFade("flying");

				this.rigidbody.constraints = RigidbodyConstraints.None;
				
				this.gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
				
				Vector3  hookPull	=	(postofly - this.transform.position).normalized * 25;
				
				this.transform.rigidbody.velocity =  new Vector3(	stickDirection.x*Velocidade,
				                                                    	jumpforce,
				                                                    	stickDirection.y*Velocidade
				                                                 ) + hookPull;
				
				this.transform.rotation =  Quaternion.Lerp(	this.transform.rotation, 
				                                           		Quaternion.LookRotation(hookPull),									                                     
				                                           		Time.deltaTime*rotspeed);
			}
			
		}
		
	}

	/// <summary>
	/// Removes pitch and roll by zeroing the quaternion's x and z parts, leaving y and w, the only
	/// nonzero parts of a turn about the vertical axis.
	/// </summary>
	void ZerarInclinacao ()
	{
		Quaternion rotacao	=	this.transform.rotation;

		rotacao.z	=	0;

		this.transform.rotation	=	rotacao;

		rotacao	=	this.transform.rotation;

		rotacao.x	=	0;

		this.transform.rotation	=	rotacao;
	}

	/// <summary>
	/// Pointer distance from the ring centre, in ring half-sizes, times MaxAcel: 30 px above the
	/// centre with half-height 50 and MaxAcel 10 gives 6. The result is not clamped, so 100 px
	/// gives 20.
	/// </summary>
	public virtual float Move (float PosMy, float PosAy, float TamA)
	{
		return (((PosMy)-(PosAy))/(TamA))*(MaxAcel);
	}
	
	/// <summary>
	/// The horizontal counterpart of Move, scaled by MaxRot.
	/// </summary>
	public virtual float Rot (float PosMx, float PosAx, float TamA)
	{
		return (((PosMx)-(PosAx))/(TamA))*(MaxRot);
	}

	/// <summary>
	/// When endPoint is farther than maxDistance from midPoint, returns the point at that distance
	/// in the same direction: midpoint (0,0), endpoint (10,0) and maxDistance 4 give (4,0).
	/// </summary>
	public virtual Vector2 GetConstrainedPosition (Vector2 midPoint, Vector2 endPoint)
	{
		dist = Vector2.Distance(midPoint, endPoint);
		
		Vector2  constrainedPos = Vector2.zero;
		
		if(Vector2.Distance(midPoint,endPoint)	<=	maxDistance)
		{

		}

		else
		{

				dirVector = endPoint - midPoint;

				dirVector.Normalize();

				constrainedPos = dirVector * maxDistance + midPoint;
		}

		return constrainedPos;
	}

	
	/// <summary>
	/// Touching an enemy attack trigger plays the stun clip, starts StunHit and costs one health.
	/// </summary>
	public virtual void OnTriggerEnter (Collider hit)
	{

		if(hit.gameObject.tag	==	"EnemyAtaqueColisor")
		{
	
			animation.CrossFade("StunHit");

			StartCoroutine(StunHit());

			vida -=	1;
		}
	}

	public virtual void OnTriggerStay (Collider hit)
	{

		// Standing in ChargeArea adds 8 energy per second.
		if(hit.gameObject.name == "ChargeArea")
		{

			energia	+=	Time.deltaTime*8;
		}

		// The jump input toggles montado and claims the trigger's parent as the horse. Toggling
		// off also sets the horse walking again, but Update then sees montado false and stops and
		// releases it.
		if(hit.gameObject.name == "HorseTrigger")
		{

			triggermont	=	true;

			if(Input.GetButtonDown("JumpP") && soco == false)
			{
				montado = !montado;

				horse	=	hit.gameObject.transform.parent.gameObject;

				horse.GetComponent<HorseAnim>().andando	=	true;
				
				horse.GetComponent<parentiador>().enabled	=	true;
			}

			foreach ( Touch  boq in Input.touches)
			{
				for (int  i = 0; i < Input.touchCount; i++)
				{
					// The touch version also requires being grounded and in control.
					if(Botao4.guiTexture.HitTest(Input.GetTouch (i).position))
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					if ( Botao4.guiTexture.HitTest(boq.position) && grounded && control == true)
						{
							montado = !montado;

							horse	=	hit.gameObject.transform.parent.gameObject;

							horse.GetComponent<HorseAnim>().andando	=	true;

							horse.GetComponent<parentiador>().enabled	=	true;
						}
				}
			}
		}

		// The bike works like the horse, using Bmontado and the Bike reference.
		if(hit.gameObject.name == "BikeTrigger")
		{

			triggermont		= true;

			if(Input.GetButtonDown("JumpP") && soco == false)
			{
				Bmontado = !Bmontado;

				Bike	=	hit.gameObject.transform.parent.gameObject;

				Bike.GetComponent<BikeAnim>().andando	=	true;

				Bike.GetComponent<parentiador>().enabled	=	true;
			}

			foreach ( Touch  boq in Input.touches)
			{
				for (int  i = 0; i < Input.touchCount; i++)
				{
					if(Botao4.guiTexture.HitTest(Input.GetTouch (i).position))
						if(Input.GetTouch(i).phase == TouchPhase.Began)
						if ( Botao4.guiTexture.HitTest(boq.position) && grounded && control == true)
						{
							Bmontado = !Bmontado;
							
							Bike	=	hit.gameObject.transform.parent.gameObject;
							
							Bike.GetComponent<BikeAnim>().andando	=	true;

							Bike.GetComponent<parentiador>().enabled	=	true;
						}
				}
			}
		}
	}
	
	/// <summary>
	/// Leaving either mount trigger frees the jump and attack inputs again.
	/// </summary>
	public virtual void OnTriggerExit (Collider hit)
	{

		if(hit.gameObject.name == "HorseTrigger")
		{

			triggermont		= false;

		}

		if(hit.gameObject.name == "BikeTrigger")
		{

			triggermont		= false;

		}
	}

	public virtual void OnCollisionEnter (Collision collision)
	{

		if (collision.gameObject.tag	==	"EnemyAtaqueColisor")
		{
			animation.CrossFade("StunHit");

			StartCoroutine(StunHit());

			vida -=	1;
		}

		// A heart adds one health, which Update then caps at 3.
		if(collision.gameObject.name	==	"HeartObj(Clone)")
		{
			
			vida +=	1;
			
			Destroy (collision.gameObject);
		}

		// A power-up starts the transformation only when none is running, but the pickup is always
		// destroyed.
		if(collision.gameObject.name	==	"PowerUp(Clone)")
		{

			if(!transforme)
			{
				Transformation();

				transforme	=	true;
			}

			Destroy (collision.gameObject);
		}

		// Coin totals are saved at once, so they carry into the next Start.
		if (collision.gameObject.name	==	"Coin(Clone)")
		{
			coin++;
			PlayerPrefs.SetInt ("Dinheiro",coin);		
			Destroy (collision.gameObject);
		}
		
			if (collision.gameObject.name	==	"CoinSilver(Clone)")
		{
			coinSilver++;
			PlayerPrefs.SetInt ("DinheiroSilver",coinSilver);
		
			Destroy (collision.gameObject);
		}
	}

	/// <summary>
	/// After targetMode, costs 60 energy and dashes forward with a temporary speed of 300, clearing
	/// inv and restoring speed after one second.
	/// </summary>
	public virtual IEnumerator Investidaatk ()
	{		
		yield return new WaitForSeconds(targetMode);
		
		this.energia	-=	60;
		
		Instantiate(investieffect,targetkiblast.transform.position,targetkiblast.transform.rotation);
		
		inv				=	true;

		Velocidade		=	300;

		rigidbody.velocity = transform.forward * investidavelocity;
		
		investida		=	false;
		
		yield return new WaitForSeconds(1.0f);
		
		inv				=	false;

		Velocidade		=	200;
	}

	public virtual IEnumerator Cannon ()
	{

		this.transformcolldown	=	0;

		yield return new WaitForSeconds(targetMode);
		
		control			=	false;
		
		this.energia	-=	60;
		
		// The loop runs once, so there is a single spawn after 0.7 seconds.
		for (int  i = 0; i < 1; ++i) 
		{
			yield return new WaitForSeconds(0.7f);
			
			Instantiate(investieffect,targetkiblast.transform.position,targetkiblast.transform.rotation);
		}
		
		investida		=	false;
		
		yield return new WaitForSeconds(0.3f);
		
		control			=	true;
	}
	
	/// <summary>
	/// After targetMode, costs 5 energy and spawns the hook at targetHook; hookshoot lets Update
	/// check and remove it, and disparo ends the launch animation after 0.7 seconds.
	/// </summary>
	public virtual IEnumerator HookShoot ()
	{

		yield return new WaitForSeconds(targetMode);

		this.energia	-=	5;
		
		GameObject  hs = Instantiate(hook,targetHook.transform.position,targetHook.transform.rotation) as GameObject;
		
		hookshoot	=	hs;
		
		yield return new WaitForSeconds(0.7f);
		
		disparo =	false;
	}

	/// <summary>
	/// Costs 60 energy, spawns the expansion prefab 0.3 seconds later, then stops the body and
	/// clears kiexp after another 0.5 seconds.
	/// </summary>
	public virtual IEnumerator kiexpansion ()
	{

		this.transformcolldown	=	0;

		yield return new WaitForSeconds(targetMode);
		
		this.energia	-=	60;
		
		yield return new WaitForSeconds(0.3f);

		Instantiate(kiexpansionatk,targetkiblast.transform.position,transform.rotation);
		
		Velocidade		=	300;
		
		yield return new WaitForSeconds(0.5f);
		
		kiexp			=	false;
		
		Velocidade		=	200;
		
		this.rigidbody.velocity	=	Vector3.zero;
		
		yield return new WaitForSeconds(0.3f);
	}
	
	/// <summary>
	/// First combo hit: locks control, opens both combo timers and costs 10 energy. After 0.4
	/// seconds it spawns the hit prefab, and clearing soco then lets the next press through once
	/// comboanimtime allows; control returns 0.5 seconds later.
	/// </summary>
	public virtual IEnumerator Socoatk ()
	{

		control	=	false;
		
		this.combotime	=	this.combocooldown;
		
		this.comboanimtime	=	comboanimcooldown;
		
		this.energia	-=	10;
		
		yield return new WaitForSeconds(0.4f);
		
		Instantiate(socoatk,targetkiblast.transform.position,transform.rotation);

		Instantiate(SocoEffect,targetkiblast.transform.position, transform.rotation);

		soco		=	false;
		
		yield return new WaitForSeconds(0.5f);
		
		control		=	true;
	}

	/// <summary>
	/// Later combo hits: spawns the effect at once and the final hit prefab after 0.5 seconds, then
	/// stops the body and clears soco; control is left unchanged.
	/// </summary>
	public virtual IEnumerator SocoatkFinal ()
	{

		this.rotspeed	=	7;
		
		this.combotime	=	this.combocooldown;
		
		this.comboanimtime	=	comboanimcooldown;
		
		Instantiate(SocoEffect,targetkiblast.transform.position, transform.rotation);
		
		yield return new WaitForSeconds(0.5f);
		
		Instantiate(socoatkFinal,targetkiblast.transform.position,transform.rotation);

		this.rotspeed	=	5;

		this.rigidbody.velocity	=	Vector3.zero;
		
		soco		=	false;
	}

	/// <summary>
	/// Control returns after 0.3 seconds, but Stun and its collision ignore last 1 second in total.
	/// </summary>
	public virtual IEnumerator StunHit ()
	{

		control		=	false;
		
		Stun		=	true;

		yield return new WaitForSeconds(0.3f);
		
		control		=	true;
		
		yield return new WaitForSeconds(0.7f);
		
		Stun		=	false;
	}
	
	/// <summary>
	/// Two bursts 0.4 seconds apart, each spawning the effect and attack prefabs and pushing the
	/// body back at 5 units per second; after about 1 second it restores control and stops the
	/// body.
	/// </summary>
	public virtual IEnumerator AtkSpecial ()
	{

		this.energia	-=	10;

		this.Jump	=	false;
		
		yield return new WaitForSeconds(0.5f);
		
		Instantiate(AtkSpEffect,targetkiblast.transform.position, transform.rotation);

		rigidbody.velocity	=	transform.forward * -5;
		
		Instantiate(AtkSpObj,targetkiblast.transform.position,transform.rotation);
		
		yield return new WaitForSeconds(0.4f);
		Instantiate(AtkSpEffect,targetkiblast.transform.position, transform.rotation);

		rigidbody.velocity	=	transform.forward * -5;
		
		Instantiate(AtkSpObj,targetkiblast.transform.position,transform.rotation);
		
		yield return new WaitForSeconds(0.1f);
		
		atkSp		=	false;
		
		this.control		=	true;

		rigidbody.velocity	=	Vector3.zero;
	}
	
	/// <summary>
	/// Frees position constraints for the jump. After 1 second it ends the jump, restores control
	/// and turns on airControl gravity until Update sees the ground.
	/// </summary>
	public virtual IEnumerator JumpProp ()
	{

		rigidbody.constraints = RigidbodyConstraints.None;
		
		this.gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		
		yield return new WaitForSeconds(1.0f);
		
		this.Jump	=	false;

		this.control	=	true;

		this.airControl	=	true;
	}

	/// <summary>
	/// For 2 seconds, layers 8 and 9 stop colliding and speed is 300; then speed, velocity and
	/// collisions are restored.
	/// </summary>
	public virtual IEnumerator ShadowStep ()
	{

		yield return new WaitForSeconds(targetMode);
		
		Physics.IgnoreLayerCollision(8,9,true);
		
		this.energia	-=	20;
		
		Instantiate(Shadowstepobj,transform.position,transform.rotation);
		
		Velocidade		=	300;
		
		yield return new WaitForSeconds(2.0f);
		
		Velocidade				=	200;
		
		this.shadowstep		=	false;
		
		rigidbody.velocity = Vector3.zero;
		
		Physics.IgnoreLayerCollision(8,9,false);
		
	}

	/// <summary>
	/// Starts the transformation timer and spawns the aura that Update later finds and destroys by
	/// name.
	/// </summary>
	public virtual void Transformation ()
	{

		this.transformcolldown	=	tcTime;

		Instantiate(aura,transform.position, transform.rotation);

		this.transforme	=	true;
	}

	/// <summary>
	/// Adds one experience, saves it, and marks the current kill count as credited so FixedUpdate
	/// does not add it again.
	/// </summary>
	public virtual void LevelExpUp ()
	{

		this.levelExp	+=	1;

		PlayerPrefs.SetInt ("levelExpTrey",(int)levelExp);

		inimigosmortos1	=	inimigosmortos;
	}

	/// <summary>
	/// Resets experience and raises the level, saving both; FixedUpdate applies the cap of 100.
	/// </summary>
	public virtual void LevelUp ()
	{

		this.levelExp	=	0;

		PlayerPrefs.SetInt ("levelExpTrey",(int)levelExp);

		this.Level	+=	1;

		PlayerPrefs.SetInt ("LevelTrey",(int)Level);
	}

}
