/*
 * Drives a player character each frame. When Mouse is set it reads keyboard buttons and a
 * mouse-dragged on-screen joystick; otherwise it reads four GUITexture buttons and touches in a
 * touch area. Either way the input becomes rigidbody velocity, animation cross-fades and timed
 * ability coroutines. Shared fields such as energia, vida, control, soco, transforme, shadowstep
 * and the combo timers link everything: a coroutine raises a flag and lowers it after
 * WaitForSeconds, while Update reads the flags to choose animation and velocity. Health, coins,
 * experience and level are copied into PlayerPrefs keys. Start must run before Update, because the
 * input code uses the objects it finds.
 */
using UnityEngine;
using System.Collections;

public class Zero : MonoBehaviour {
	
	/// <summary>
	/// Joystick base; its GUITexture pixelInset gives the centre and radius that the knob is held
	/// within.
	/// </summary>
	public Transform Limite;
	/// <summary>
	/// Joystick knob; Update rewrites its pixelInset every frame so it follows the pointer or snaps
	/// back to the base.
	/// </summary>
	public Transform Analogico;
	
	public Transform Botao;
	public Transform Botao2;
	public Transform Botao3;
	public Transform Botao4;

	/// <summary>
	/// Index into Weapon that KiBlast spawns; loaded from the WeaponSelecionado pref in Start.
	/// </summary>
	public int weaponSelecionado;
	
	public GameObject Kiblast;
	public GameObject [] Weapon = new GameObject[5];
	/// <summary>
	/// Spawn point whose position is used by every spawning coroutine except ShadowStep.
	/// </summary>
	public GameObject targetkiblast;
	public float kiblastvelocity;
	
		
	public Vector2 PosClique;
	/// <summary>
	/// Screen-pixel centre of the joystick base, recomputed every Update from the base's inset.
	/// </summary>
	public Vector2 PosLimite;
	
	public Touch Toque;
	
	public float distancia;
	/// <summary>
	/// Half the base width; the knob offset is clamped to this many pixels.
	/// </summary>
	public float raio;
	
	/// <summary>
	/// Reset to false each Update and set when the joystick is dragged; it picks between recentring
	/// the knob and steering the body.
	/// </summary>
	public bool tocouAnalogico;
	
	public float MaxAcel;
	public float AcelAtual;

	public float MaxRot;
	public float RotAtual;
	/// <summary>
	/// Lerp factor for turning toward the movement direction; SocoatkFinal raises it to 7 and then
	/// sets it to 5.
	/// </summary>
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
	
	public bool investida;
	public bool kame;
	public float investidavelocity;
	public GameObject investidaat;
	public GameObject investieffect;
	/// <summary>
	/// Kept in 0..100 by Update; abilities need more than 20 or 60 and subtract after their delay.
	/// </summary>
	public float energia;
	
	public bool soco;
	public GameObject socoatk;
	
	/// <summary>
	/// Clamped to 0..3 each frame; reaching 0 destroys this object.
	/// </summary>
	public float vida;
	/// <summary>
	/// Delay in seconds before each ability coroutine applies its effect.
	/// </summary>
	public float targetMode;
	/// <summary>
	/// When false and no punch is running, Update zeroes velocity, and the joystick cannot steer.
	/// </summary>
	public bool control;
	
	public Color col;

	public bool transforme;
	/// <summary>
	/// Seconds left in the transformed state; Transformation loads it from tcTime.
	/// </summary>
	public float transformcolldown;
	public float tcTime;
	public GameObject aura;
	
	public bool kiexp;
	public GameObject kiexpansionatk;
	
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
    /// <summary>
    /// Scales the joystick direction into velocity; coroutines raise it to 300 and restore it to
    /// 200.
    /// </summary>
    public float Velocidade;
	
	public bool inv;
	
	
	
	/// <summary>
	/// Time left in which another attack press continues the combo; when it runs out, combocont is
	/// reset.
	/// </summary>
	public float combotime;
	public float combocooldown;
	
	
	/// <summary>
	/// Lockout after a punch; no new combo press is accepted while it is above 0.
	/// </summary>
	public float comboanimtime;
	public float comboanimcooldown;

	public int combocont;
	public int combocontlimit;
	
	public GameObject socoatkFinal;
	public GameObject socoatkFinaleffect;
	
	public bool LightningCoAtk;
	public bool Stun;

	/// <summary>
	/// GameObject.Find returns null for a missing name, and the following .transform then throws,
	/// so these names must exist in the scene.
	/// </summary>
	public void Start () {
	
	control = true;
	
	PlayerPrefs.SetInt("VIDA", (int)vida);
	
	// PlayerPrefs.GetInt yields 0 when the key was never saved.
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
	
	public void Awake ()
	{
	
	// Casting to int truncates, so both values become layer 2, and LightningRush, LightningDash
	// and StunHit share layer 2 with Atk.
	float lightningRush = 2.7f;
	float lightningDash = 2.8f;


    // In legacy Animation, clips on higher layers take priority, so the attack clips on layers 2
    // and 3 override running on 1 and the idle pose on 0.
    animation["RunNinja"].layer = 1;
	animation["CombatPose"].layer = 0;
    
	animation["Atk"].layer = 2;
	
    animation["LightningRush"].layer = (int)lightningRush;
	animation["LightningDash"].layer = (int)lightningDash;
	
	animation["StunHit"].layer = (int)lightningRush;
	
	animation["ShurikenTrow"].layer = 3;
	
	}
	
	public void  FixedUpdate (){
	inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
	// Adds one point per detected rise, however large the rise: a count going from 3 to 6 between
	// steps still gives 1 exp.
	if (inimigosmortos > inimigosmortos1) LevelExpUp();
	
	// Every 30 exp becomes one level, and the exp count restarts from zero.
	if(levelExp >= 30)
	{
	LevelUp();
	}
	
	if(Level >= 100)
	{
	Level = 100;
	PlayerPrefs.SetInt("LevelTrey", (int)Level);
	}
	
	}
	
	
	public void Update () 
	{
	
	// The pref is written before the clamps below, so it can hold an out-of-range value for one
	// frame.
	PlayerPrefs.SetInt("VIDA", (int)vida);
	
	if(vida < 0)
	vida = 0;
	
	
	if(vida > 3)
	vida = 3;
	
	if(vida == 0)
	Destroy(gameObject);




	
	// Regenerates 4 per second, so refilling from 0 to the 60 needed by the transformation takes
	// 15 s. The clamps also absorb coroutines that subtract more than is left.
	energia += Time.deltaTime * 4;
		
	if(energia < 0)
	{
	energia = 0;
	}
	
	if(energia > 100)
	{
	energia = 100;
	}
	
	
	if(transforme == true)
	{
		if(transformcolldown > 0)
		transformcolldown -= Time.deltaTime;
		
	// When the transformed time runs out, the state ends and the first object named Chackra(Clone)
	// is destroyed if one exists.
	if(transformcolldown <= 0)
	{
	transformcolldown = 0;
	transforme = false;
	GameObject chack = null;
	if(chack == null)	
	chack = GameObject.Find("Chackra(Clone)");
				
	if(chack)
	Destroy(chack);
	}	
	}
	
	
	if(combotime > 0)
	combotime -= Time.deltaTime;
	

	// Only the frame on which combotime drops below zero resets combocont; once combotime is
	// clamped to 0, neither branch runs again.
	if(combotime < 0)
	{
	combotime = 0;
	combocont = 0;
	}
	
		if(comboanimtime > 0)
	comboanimtime -= Time.deltaTime;
	
	
	if(comboanimtime < 0)
	comboanimtime = 0;

	// A press made when combocont already equals combocontlimit pushes it one past the limit; this
	// resets it to 0.
	if(combocont > combocontlimit)
	combocont = 0;
	
	if(this.rigidbody.velocity == Vector3.zero)
	animation.CrossFade("CombatPose");
		else
		animation.Stop("CombatPose");
	
	// Collisions between layers 8 and 11 are ignored only while Stun is set.
	if(Stun == true)
	Physics.IgnoreLayerCollision(8,11, true);
	else Physics.IgnoreLayerCollision(8,11, false);
			
	if(kame == true)
	animation.CrossFade("ShurikenTrow");
		
	
	if(investida == true)
	 animation.CrossFade("LightningRush");
	
	if(kiexp == true)
	animation.CrossFade("RunNinja");
	
	if(LightningCoAtk == true)
	{
	kiexp = false;
	animation.CrossFade("LightningDash");
	}
	
	// Pushes forward every frame of the step, including during the targetMode delay before
	// ShadowStep applies its effect.
	if(shadowstep == true)
	{
	this.rigidbody.velocity = this.transform.forward * investidavelocity;
	}
	
	
	
	
	// Runs after the shadow-step push, so while control is off the push is overridden; the
	// joystick code further down can override both.
	if(this.control == false && soco == false)
	this.rigidbody.velocity = Vector3.zero;
	
	
	// The punch lunge depends on the combo step: 10 units forward on the first hit, 5 on the
	// second, none on the third.
	if(soco == true)
	{
	if(combocont == 1)
	{
	animation.CrossFade("Atk");
	this.rigidbody.velocity = this.transform.forward * 10;
	}

	if(combocont == 2)
	{
	animation.CrossFade("AtkaKa_002");
	this.rigidbody.velocity = this.transform.forward * 5;
	}	
		
	if(combocont == 3)
	animation.CrossFade("Atk_003");
	
		
	}


	if(Mouse == true)
	{
	if(Input.GetMouseButtonUp(0))
	this.transform.rigidbody.velocity = Vector3.zero;	
		
	// With combocontlimit 3, presses one to three start Socoatk, SocoatkFinal and SocoatkFinal. A
	// fourth press makes combocont 4, so no attack starts and Update resets it.
	if(Input.GetButtonDown("Attack"))
	{
	if(soco == false && shadowstep == false)
	{
	if(comboanimtime <= 0)	
	{
	if(transforme == false)
	{
	combocont++;
		
		if(combocont <= combocontlimit)
		{
		soco = true;
		
		if(combocont == 1)
		StartCoroutine(Socoatk ());
			
		if(combocont >= 2)
		StartCoroutine(SocoatkFinal());
		}
	
	}
	}
	
	
	// While transformed, the attack button starts kiexpansion instead of a punch.
	if(transforme == true)
	{	
	kiexp = true;
	StartCoroutine(kiexpansion());
	}
	}
		
		
	}

		
	
	
	if(Input.GetButtonDown("Chackra"))
	{
				if(energia > 60 && shadowstep == false)
	    		{
				 if(transforme == false)
				{
				Transformation();
				transforme = true;
				}
	    		}
				
	}
	
	
 	if(Input.GetButtonDown("Shuriken"))
	{
			if(energia > 20 && shadowstep == false)
			{
	    		
		         if(transforme == false)
				{
				 kame = true;
				StartCoroutine(KiBlast());
				}
	
				if(transforme == true)
	    		{
				investida = true;
				StartCoroutine(Cannon ());
				}
			}
	
	}
	
	
	
	if(Input.GetButtonDown("ShadowStep"))	
	{
	
	 if(energia > 20)
			{
			shadowstep = true;
			StartCoroutine(ShadowStep ());
			}
	
	}
	
	
	
	
	ad = gameObject.GetComponent(typeof(Transform)) as Transform;	

	pixelInset = Analogico.guiTexture.pixelInset;
	
	tocouAnalogico = false;
	
	// The inset is treated as an offset from the screen centre. For an 800x480 screen and a base
	// inset at (-300,-200) sized 100x100, this gives (150, 90).
	PosLimite.x = (Screen.width / 2) + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2;
	PosLimite.y = (Screen.height / 2) + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2;


	raio = Limite.guiTexture.pixelInset.width / 2;
	
	
	Vector2 midPoint = new Vector2();
	Vector2 normalizedPos = new Vector2();
	
	
	if(Input.GetMouseButton(0))
	{
	animation["RunNinja"].speed = 3;
	animation.Play("RunNinja");	
		
		
	
	tocouAnalogico = true;
	
	PosClique = Input.mousePosition;
		
		
		
	distancia = Vector2.Distance (PosClique, PosLimite);
	
	a = Limite.guiTexture.pixelInset.width / 2;
	b = Limite.guiTexture.pixelInset.height /2;
	
	Rect inset = Analogico.guiTexture.pixelInset;
	// Converts the pointer into inset space. A click at (170, 90) gives inset (-280, -200), an
	// offset of (20, 0) from the base in the example above.
	inset.x =  PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width /2;
	Analogico.guiTexture.pixelInset = inset;
	inset = Analogico.guiTexture.pixelInset;
	inset.y =  PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height /2;
	Analogico.guiTexture.pixelInset = inset;
	
	
		// Knob offset from the base, limited to raio pixels so the knob stays on the base.
		midPoint =  Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
	midPoint = Vector2.ClampMagnitude(midPoint, raio);
	
		normalizedPos = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
	// Clamped to raio/Screen.width, which is 50/800 = 0.0625 in the example. Any offset longer
	// than that is shortened to it, so speed does not depend on how far the knob is pushed.
	normalizedPos = Vector2.ClampMagnitude(normalizedPos, raio / Screen.width);

	inset = Analogico.guiTexture.pixelInset;
	// Places the knob at the base origin plus the clamped offset.
	inset.position = midPoint + Limite.guiTexture.pixelInset.position;
	Analogico.guiTexture.pixelInset = inset;
	
	
	// Eases toward Move's target by a deltaTime fraction. With the pointer 50 px above a
	// 100-px-high base's centre, the target is 1 x MaxAcel.
	AcelAtual = Mathf.Lerp (AcelAtual,Move (PosClique.y,PosLimite.y,Limite.guiTexture.pixelInset.height /2),Time.deltaTime);	
	RotAtual = Mathf.Lerp (RotAtual, Rot (PosClique.x,PosLimite.x,Limite.guiTexture.pixelInset.width /2),Time.deltaTime);	
	}
	
	
	
	// With no drag, the knob snaps back to the base origin and both values ease toward 0.
	if(tocouAnalogico == false)
	{
	
	Rect inset = Analogico.guiTexture.pixelInset;
	inset.x =  Limite.guiTexture.pixelInset.position.x ;
	Analogico.guiTexture.pixelInset = inset;
	inset = Analogico.guiTexture.pixelInset;
	inset.y =  Limite.guiTexture.pixelInset.position.y ;
	Analogico.guiTexture.pixelInset = inset;
	
	
	AcelAtual = Mathf.Lerp (AcelAtual, 0,Time.deltaTime);	
	RotAtual = Mathf.Lerp (RotAtual, 0,Time.deltaTime);	
	
	}
	
	else
	
	if(control == true)
	{
		
		
	if(midPoint.x > 0)
	velocidadeVec.x = Velocidade * (1);
	if(midPoint.x < 0)
	velocidadeVec.x = Velocidade * (-1);
	if(midPoint.y > 0)
	velocidadeVec.y = Velocidade * (1);
	if(midPoint.y < 0)
	velocidadeVec.y = Velocidade * (-1);
		
		
	if(control == true)
	{
	// Velocity points in the knob's direction at about 0.0625 x Velocidade, which is 12.5 at 200,
	// and the body turns toward it.
	this.transform.rigidbody.velocity = new Vector3(normalizedPos.x  * Velocidade,0 , normalizedPos.y * Velocidade);
	vel = new Vector3(midPoint.x, 0, midPoint.y);
	this.transform.rotation = Quaternion.Lerp (this.transform.rotation, Quaternion.LookRotation (this.rigidbody.velocity),Time.deltaTime * rotspeed);
		

	}

	}
	}
	
	
	else
	{
	//MOBILE
	
	
	int i;	
	// Tests every pair of touches. An action starts when touch i began on a button and touch z is
	// over the same button. KiBlast, ShadowStep and Transformation set control, shadowstep or
	// transforme first, so a second pair in the same frame does not start them again.
	Touch[] touchAll = Input.touches;
	for(int z = 0 ; z < touchAll.Length ; z++)
	{		
	
	i = 0;
	while(i < Input.touchCount)
	{	
	
	 	if(Botao.guiTexture.HitTest(Input.GetTouch(i).position))
		{
		
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
			if(Botao.guiTexture.HitTest(touchAll[z].position) && shadowstep == false)
			{
	    	
			     if(energia > 20 && control == true)
			{	
		         if(transforme == false)
				{
				 kame = true;
				StartCoroutine(KiBlast());
				}
	
				if(transforme == true)
	    		{
				investida = true;
				StartCoroutine(Cannon ());
				}
				}
			}
			}
		
		}	
	
	
	if(Botao3.guiTexture.HitTest(Input.GetTouch(i).position))
		{
		
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
			if(Botao3.guiTexture.HitTest(touchAll[z].position) && shadowstep == false  && soco == false)
			{

				if(comboanimtime <= 0)	
				{
				if(transforme == false)
				{	
				combocont++;
		
				if(combocont <= combocontlimit)
				{
				soco = true;
		
				if(combocont == 1)
				StartCoroutine(Socoatk ());
			
				if(combocont >= 2)
				StartCoroutine(SocoatkFinal());
				}
				}
				}
	    	
			     if(transforme == true)
	    		{	
				kiexp = true;
				StartCoroutine(kiexpansion());
				}

			
	
			}
			}
		
		}	
		
		
		if(Botao2.guiTexture.HitTest(Input.GetTouch(i).position))
		{
		
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
			if(Botao2.guiTexture.HitTest(touchAll[z].position) && shadowstep == false)
			{
	    		
				// Entering the transformed state needs more than 60 energy and control.
				if(energia > 60 && control == true && transforme == false)
	    		{
				Transformation();
				transforme = true;
				}
			}
			}
		}
		
		
		if(Botao4.guiTexture.HitTest(Input.GetTouch(i).position))
		{
		
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{	
				if(Botao4.guiTexture.HitTest(touchAll[z].position) && shadowstep == false)
				{
				 if(energia > 20 && control == true )
			{
				shadowstep = true;
				StartCoroutine(ShadowStep ());
			}
			}
		}
		}
	i++;
		}
		}
		

		
		
	ad = gameObject.GetComponent(typeof(Transform)) as Transform;	

	pixelInset = Analogico.guiTexture.pixelInset;
	
	tocouAnalogico = false;
	
	PosLimite.x = (Screen.width / 2) + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2;
	PosLimite.y = (Screen.height / 2) + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2;


	raio = Limite.guiTexture.pixelInset.width / 2;
	
	
	Vector2 midPoint = new Vector2();
	Vector2 normalizedPos = new Vector2();
	
	int k;	
	// Each touch in the area overwrites PosClique and the offsets, so the last matching touch
	// decides the movement for this frame.
	Touch[] toqueAll = Input.touches;
	for(int z = 0 ; z < toqueAll.Length ; z++)
	{		
	
	k = 0;
	while(k < Input.touchCount)
	{	
	

	
	// The touch is only read while mouse button 0 reports pressed.
	if(Input.GetMouseButton(0))
	{
		if(area.guiTexture.HitTest(Input.GetTouch(k).position))
	{
	animation["RunNinja"].speed = 3;
	animation.Play("RunNinja");	
		
		
	
	tocouAnalogico = true;
	
	PosClique =  Input.GetTouch(k).position;
		
		
		
	distancia = Vector2.Distance (PosClique, PosLimite);
	
	a = Limite.guiTexture.pixelInset.width / 2;
	b = Limite.guiTexture.pixelInset.height /2;
	
	Rect inset = Analogico.guiTexture.pixelInset;
	inset.x =  PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width /2;
	Analogico.guiTexture.pixelInset = inset;
	inset = Analogico.guiTexture.pixelInset;
	inset.y =  PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height /2;
	Analogico.guiTexture.pixelInset = inset;
	
	
		midPoint =  Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
	midPoint = Vector2.ClampMagnitude(midPoint, raio);
	
		normalizedPos = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
	normalizedPos = Vector2.ClampMagnitude(normalizedPos, raio / Screen.width);

	inset = Analogico.guiTexture.pixelInset;
	inset.position = midPoint + Limite.guiTexture.pixelInset.position;
	Analogico.guiTexture.pixelInset = inset;
	
	Debug.Log(PosLimite);
	Debug.Log(PosClique);
	
	
	AcelAtual = Mathf.Lerp (AcelAtual,Move (PosClique.y,PosLimite.y,Limite.guiTexture.pixelInset.height /2),Time.deltaTime);	
	RotAtual = Mathf.Lerp (RotAtual, Rot (PosClique.x,PosLimite.x,Limite.guiTexture.pixelInset.width /2),Time.deltaTime);	
		
	}
	
	}
	k++;
	}

	}
	
	
	
	if(tocouAnalogico == false)
	{
	
	Rect inset = Analogico.guiTexture.pixelInset;
	inset.x =  Limite.guiTexture.pixelInset.position.x ;
	Analogico.guiTexture.pixelInset = inset;
	inset = Analogico.guiTexture.pixelInset;
	inset.y =  Limite.guiTexture.pixelInset.position.y ;
	Analogico.guiTexture.pixelInset = inset;
	
	
	AcelAtual = Mathf.Lerp (AcelAtual, 0,Time.deltaTime);	
	RotAtual = Mathf.Lerp (RotAtual, 0,Time.deltaTime);	
	
	}
	
	else
	
	if(control == true)
	{
		
		
	if(midPoint.x > 0)
	velocidadeVec.x = Velocidade * (1);
	if(midPoint.x < 0)
	velocidadeVec.x = Velocidade * (-1);
	if(midPoint.y > 0)
	velocidadeVec.y = Velocidade * (1);
	if(midPoint.y < 0)
	velocidadeVec.y = Velocidade * (-1);
		
		
	this.transform.rigidbody.velocity = new Vector3(normalizedPos.x  * Velocidade,0 , normalizedPos.y * Velocidade);
	vel = new Vector3(midPoint.x, 0, midPoint.y);
	this.transform.rotation = Quaternion.Lerp (this.transform.rotation, Quaternion.LookRotation (this.rigidbody.velocity),Time.deltaTime * rotspeed);

	}
	


	// Stops the body on release if the touch at index touchcount lies in the area.
	if(Input.GetMouseButtonUp(0))
		
	if(area.guiTexture.HitTest(Input.GetTouch(touchcount).position))
	this.transform.rigidbody.velocity = Vector3.zero;
		
		


	}
	
	
	}
	
	/// <summary>
	/// Signed vertical offset scaled by the base half-height: pointer y 140, base centre 90 and
	/// half-height 50 give 1 x MaxAcel.
	/// </summary>
	public 	float Move (float PosMy, float PosAy, float TamA) {
							return ((PosMy - PosAy) / TamA) * MaxAcel;}
	
	
	
	public 	 float Rot (float PosMx, float PosAx, float TamA) {
					
					
					return ((PosMx - PosAx) / TamA) * MaxRot;}
	
	
	/// <summary>
	/// Projects endPoint onto a circle of radius maxDistance around midPoint: midPoint (0,0),
	/// endPoint (10,0) and maxDistance 5 give (5,0). Within range it returns the default zero
	/// vector.
	/// </summary>
	public 	 Vector2 GetConstrainedPosition (Vector2 midPoint, Vector2 endPoint) {

		dist = Vector2.Distance (midPoint, endPoint);
		Vector2 returner;
		returner=default(Vector2);       
		if (Vector2.Distance(midPoint, endPoint) > maxDistance)
		{
		   
		    dirVector = endPoint - midPoint;
		    dirVector.Normalize();
		    returner = dirVector * maxDistance + midPoint;
		}
		return returner;}
		
	
	public void OnCollisionEnter (Collision collision) {
	// Every collision stops the body and freezes vertical position and all rotation.
	rigidbody.velocity = Vector3.zero;
	gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
	 			
			
		
		if(collision.gameObject.tag == "EnemyAtaqueColisor")
		{
	    animation.CrossFade("StunHit");
		StartCoroutine(StunHit ());
	    vida -= 1;
		}
				
				
		// Unity names instantiated copies with a (Clone) suffix, so only spawned pickups match
		// these names.
		if(collision.gameObject.name == "HeartObj(Clone)")
		{
		vida += 1;
		Destroy(collision.gameObject);
		}
		
		
		
		if(collision.gameObject.name == "PowerUp(Clone)")
		{
		
		if(transforme == false)
				{
				Transformation();
				transforme = true;
				}
		
		Destroy(collision.gameObject);
		}
	
		if(collision.gameObject.name == "Coin(Clone)")
		{
		coin += 1;
		PlayerPrefs.SetInt("Dinheiro",coin);
		Destroy(collision.gameObject);
		}
	
				
				
		if(collision.gameObject.name == "CoinSilver(Clone)")
		{
		coinSilver += 1;
		PlayerPrefs.SetInt("DinheiroSilver",coinSilver);
		Destroy(collision.gameObject);
		}
	}
	
	
	/// <summary>
	/// Spends 60 energy after the delay, then dashes forward at investidavelocity with Velocidade
	/// at 300 for one second.
	/// </summary>
	public IEnumerator  Investidaatk () {
	
	yield return new WaitForSeconds(targetMode);
	energia -= 60;

	
	
	Instantiate(investieffect, targetkiblast.transform.position,transform.rotation);
	inv = true;
	Velocidade = 300;

    rigidbody.velocity = transform.forward * investidavelocity;
	investida = false;
	yield return new WaitForSeconds(1);
	inv = false;
	Velocidade = 200;
	}
	
	
	public IEnumerator  Cannon () {
	
	// Zeroing the timer ends the transformed state on the next Update.
	transformcolldown = 0;	
	yield return new WaitForSeconds(targetMode);
	control = false;
	energia -= 60;
	
	int i =0;
	while(i<1)
	{
	yield return new WaitForSeconds(0.5f);
	Instantiate(investieffect, targetkiblast.transform.position,transform.rotation);
	i++;
	}
	investida = false;
	yield return new WaitForSeconds(0.3f);
	control = true;
	}
	
	
	public IEnumerator  KiBlast () {
	// control is cleared before the first yield, so the guards block a second start in the same
	// frame.
	control = false;
	yield return new WaitForSeconds(targetMode);
	energia -= 20;
	Instantiate(Weapon[weaponSelecionado], targetkiblast.transform.position,targetkiblast.transform.rotation);
	yield return new WaitForSeconds(0.7f);
	kame = false;
	control = true;
	}
	
	
	/// <summary>
	/// Ends the transformation, then after the delay dashes at 1.5 x investidavelocity for one
	/// second before stopping.
	/// </summary>
	public IEnumerator  kiexpansion () {
	
	transformcolldown = 0;	
	yield return new WaitForSeconds(targetMode);
	energia -= 60;
	
	
	
	Instantiate(kiexpansionatk, targetkiblast.transform.position,transform.rotation);
	Velocidade = 300;

    rigidbody.velocity = transform.forward * investidavelocity * 1.5f;
	yield return new WaitForSeconds(1);
	kiexp = false;
	Velocidade = 200;
    rigidbody.velocity = Vector3.zero;
	
		yield return new WaitForSeconds(0.3f);
		
	}
	
	
	
	/// <summary>
	/// Arms the combo and lockout timers, spawns the effect, then after 0.5 s spawns the hit and
	/// stops the punch. Control is set back on 0.5 s later.
	/// </summary>
	public IEnumerator  Socoatk () {
	
	combotime = combocooldown;
	comboanimtime = comboanimcooldown;
	
	Instantiate(socoatkFinaleffect, targetkiblast.transform.position,transform.rotation);
	yield return new WaitForSeconds(0.5f);
	Instantiate(socoatk, targetkiblast.transform.position,transform.rotation);
	rigidbody.velocity = Vector3.zero;
	

	soco = false;
	

	yield return new WaitForSeconds(0.5f);
	control = true;
	}
	
	public IEnumerator  SocoatkFinal () {

	rotspeed = 7;
	combotime = combocooldown;
	comboanimtime = comboanimcooldown;

	Instantiate(socoatkFinaleffect, targetkiblast.transform.position,transform.rotation);
	yield return new WaitForSeconds(0.5f);
	Instantiate(socoatkFinal, targetkiblast.transform.position,transform.rotation);
	rotspeed = 5;
	rigidbody.velocity = Vector3.zero;
	soco = false;
		
	}
	
	
	 /// <summary>
	 /// Control returns after 0.3 s, but the collision ignore stays for 1 s in total.
	 /// </summary>
	 public IEnumerator  StunHit () {
	
	control = false;
	Stun = true;
	yield return new WaitForSeconds(0.3f);
	control = true;	
	yield return new WaitForSeconds(0.7f);	
	Stun = false;
	}
	


	/// <summary>
	/// For 2 s after the delay, collisions between layers 8 and 9 are ignored and Velocidade is
	/// 300; then everything is restored.
	/// </summary>
	public IEnumerator ShadowStep () {
	
	
	yield return new WaitForSeconds(targetMode);
	Physics.IgnoreLayerCollision(8,9, true);
	
	energia -= 20;
	
	
	
	Instantiate(Shadowstepobj, this.transform.position,transform.rotation);
	Velocidade = 300;
	
	yield return new WaitForSeconds(2);
	Velocidade = 200;
	shadowstep = false;
	rigidbody.velocity = Vector3.zero;
	Physics.IgnoreLayerCollision(8,9, false);
	}
	
	
	public void LightningCoAtkactive () {
	kiexp = false;
	animation.CrossFade("LightningDash");
	}
	
	
	/// <summary>
	/// Starts the countdown that Update runs down, then spawns the aura at the body.
	/// </summary>
	public void Transformation () {
	
	transformcolldown = tcTime;
	Instantiate(aura, this.transform.position,transform.rotation);
	transforme = true;
	}
	
	
	
	/// <summary>
	/// Records the kill count so FixedUpdate only reacts to later increases.
	/// </summary>
	public void LevelExpUp () {
	levelExp += 1;
	PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
	inimigosmortos1 = inimigosmortos;
	}
	
	
	
	
	public void LevelUp () {
	levelExp = 0;
	PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
	Level += 1;
	
	PlayerPrefs.SetInt("LevelTrey", (int)Level);
	}
	
}
