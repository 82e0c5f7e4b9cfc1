/*
 * Drives a player character: each frame it clamps health and energy, counts down the
 * transformation and combo timers, and picks animations from action flags. It reads either mouse
 * and named buttons or on-screen touch buttons and a virtual joystick, and from these sets the
 * rigidbody's velocity and facing. A button press sets a flag (kame, investida, soco, kiexp,
 * shadowstep) and starts a coroutine that spends energy, spawns a prefab and later clears the
 * flag. Several coroutines clear control to freeze movement and restore it afterwards. Health,
 * coins, experience and level are mirrored to PlayerPrefs, and FixedUpdate turns a rise in the
 * stored kill count into experience.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Yume : MonoBehaviour {

	public Transform Limite;
	public Transform Analogico;
	public Transform Botao;
	public Transform Botao2;
	public Transform Botao3;
	public Transform Botao4;
	/// <summary>
	/// Index into Weapon, loaded in Start from PlayerPrefs; KiBlast spawns
	/// Weapon[weaponSelecionado], so the stored value must lie within the array.
	/// </summary>
	public int weaponSelecionado;
	public GameObject Kiblast;
	public GameObject[] Weapon = new GameObject[5];
	/// <summary>
	/// Spawn point for every attack prefab except the ShadowStep and aura objects, which use the
	/// player's own position.
	/// </summary>
	public GameObject targetkiblast;
	public float kiblastvelocity;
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
	public bool investida = false;
	public bool kame = false;
	public float investidavelocity;
	public GameObject investidaat;
	public GameObject investieffect;
	/// <summary>
	/// Kept within 0..100 and refilled at 4 per second, so an empty bar reaches the 60 needed to
	/// transform in 15 seconds.
	/// </summary>
	public float energia;
	public bool soco = false;
	public GameObject socoatk;
	/// <summary>
	/// Clamped to 0..3 each frame; reaching 0 destroys the player.
	/// </summary>
	public float vida;
	/// <summary>
	/// Delay in seconds that each ability coroutine waits before acting.
	/// </summary>
	public float targetMode;
	/// <summary>
	/// While false and no punch is active, Update zeroes the velocity every frame.
	/// </summary>
	public bool control;
	public Color col;
	public bool transforme = false;
	/// <summary>
	/// Remaining seconds of the transformation; when it reaches zero, Update ends it.
	/// </summary>
	public float transformcolldown;
	public float tcTime;
	public GameObject aura;
	public bool kiexp = false;
	public GameObject kiexpansionatk;
	public bool shadowstep = false;
	public GameObject Shadowstepobj;
	public int coin;
	public int coinSilver;
	public AudioSource coinsound;
	public int inimigosmortos;
	/// <summary>
	/// Last kill count already turned into experience.
	/// </summary>
	public int inimigosmortos1;
	public float levelExp;
	public float Level;
	public bool AtivarMove;
	public int touchcount;
	public GUITexture area;
	public bool Mouse;
	public	Vector3 vel;
	public Vector3 velocidadeVec;
	public float Velocidade;
	public bool inv;
	public float combotime;
	public float combocooldown;
	public float comboanimtime;
	public float comboanimcooldown;
	public int combocont;
	public int combocontlimit;
	public GameObject socoatkFinal;
	public GameObject socoatkeffect;
	public GameObject socoatkFinaleffect;
	public bool Stun;

	void Start () {
		control=true;
		
		PlayerPrefs.SetInt("VIDA",(int)vida);
		
		coin=PlayerPrefs.GetInt("Dinheiro");
		coinSilver=PlayerPrefs.GetInt("DinheiroSilver");
		
		// GameObject.Find returns null for a missing name, so each of these objects must exist in
		// the scene or the .transform access throws.
		Limite = GameObject.Find("LimiteAnalogico").transform;
		Analogico = GameObject.Find("analogico").transform;
		Botao = GameObject.Find("Botao1(Shuriken)").transform;
		Botao2 = GameObject.Find("Botao2(Chackra)").transform;
		Botao3 = GameObject.Find("Botao3(Attack)").transform;
		Botao4 = GameObject.Find("Botao4(ShadowStep)").transform;
		area=GameObject.Find("AreaDeToque").guiTexture;
		
		weaponSelecionado=PlayerPrefs.GetInt("WeaponSelecionado");
	
	}

	void Awake () {
		
		// The int casts truncate, so Dance, ShurikenSClone and StunHit all end up on layer 2, the
		// same as Atk.
		float dance=2.8f;
		float shurikenSClone=2.9f;
		float stunHit=2.7f;
		animation["RunNinja"].layer=1;
		animation["CombatPose"].layer=0;
		animation["Atk"].layer=2;
		animation["Dance"].layer=(int)dance;
		animation["ShurikenSClone"].layer=(int)shurikenSClone;
		animation["StunHit"].layer=(int)stunHit;
		animation["ShurikenTrow"].layer=3;	
	
	}

	void FixedUpdate () {
		// LevelExpUp adds one point per rise, however large the rise: a count going from 4 to 7
		// gives 1 point. The 31st point triggers LevelUp.
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
		if (inimigosmortos > inimigosmortos1) LevelExpUp();
		if(levelExp>30){
		LevelUp();
		}
		// LevelUp can store 101 first; this caps it and rewrites the stored level.
		if(Level>100){
			Level=100;
			PlayerPrefs.SetInt("LevelTrey",(int)Level);
		}
		
	}
	
	void Update () {
		
	// Written before clamping, so a heart collected at full health stores 4 for that frame.
	PlayerPrefs.SetInt("VIDA",(int)vida);
	
	if(vida<0)vida=0;
	if(vida>3)vida=3;
	if (vida==0)
	Destroy(gameObject);
	
	energia+=(Time.deltaTime)*4;
	
	if(energia<0)energia=0;
	if(energia>100)energia=100;
	
	if(transforme){
	
	if(transformcolldown > 0)
	transformcolldown-=(Time.deltaTime);
	// Cannon and kiexpansion set the timer to zero, so a transformed attack ends the
	// transformation on the next frame. The spawned "Chackra(Clone)" is then removed.
	if(transformcolldown <= 0){
	transformcolldown=0;
	transforme=false;
	GameObject chackra=null;
	if(chackra==null)chackra=GameObject.Find("Chackra(Clone)");
	if(chackra)Destroy (chackra);
	}
	}
	
	if(combotime > 0)
	combotime-=(Time.deltaTime);
	// The chain resets only once the timer goes below zero.
	if(combotime < 0){
	combotime = 0;
	combocont=0;	
	}
	
	if(comboanimtime > 0)
	comboanimtime-=(Time.deltaTime);
	if(comboanimtime < 0)
	comboanimtime=0;
	
	// Pressing past the limit pushes combocont above it without starting an attack, and this line
	// then restarts the chain.
	if(combocont > combocontlimit)
	combocont=0;
	
	
	// The idle pose plays only while the body is fully still.
	if(this.rigidbody.velocity==Vector3.zero)
	animation.CrossFade("CombatPose");
	else
	animation.Stop("CombatPose");
	
	// While stunned, collisions between layers 8 and 11 are ignored.
	if(Stun)
	Physics.IgnoreLayerCollision(8,11, true);
	else
	Physics.IgnoreLayerCollision(8,11, false);
	
	if(kame)
	animation.CrossFade("ShurikenTrow");
	if(investida)
	animation.CrossFade("ShurikenSClone");
	if(kiexp)
	animation.CrossFade("Dance");
	
	// During a shadow step, velocity is overridden every frame to a straight forward dash.
	if (shadowstep)
	rigidbody.velocity=transform.forward*investidavelocity;
	
	// This is how coroutines freeze movement: they clear control, and punches are exempt so they
	// can lunge.
	if(!control&&!soco)	
	rigidbody.velocity=Vector3.zero;
	
	// Each combo step chooses its animation and lunge: step 1 moves forward at 10, step 2 at 5,
	// step 3 does not move.
	if(soco){
		if(combocont==1){
		animation.CrossFade("Atk");
		rigidbody.velocity=transform.forward*10;
		}
		if(combocont==2){
		animation.CrossFade("ComboTenten_004");
		rigidbody.velocity=transform.forward*5;
		}
		if(combocont==3){
		animation.CrossFade("ComboK_003");
		}
	}
	
	// Mouse selects the desktop path; otherwise the touch path below runs.
	if(Mouse){
	
	if(Input.GetMouseButtonUp(0)){
			transform.rigidbody.velocity=Vector3.zero;
	}
	
	// A punch needs the combo animation timer to have expired and no transformation. The first
	// step starts Socoatk and later steps start SocoatkFinal. With combocontlimit 3, the fourth
	// press raises the count to 4 and starts nothing.
	if (Input.GetButtonDown("Attack") && !soco && !shadowstep){
	if(comboanimtime<=0&&!transforme){
	combocont++;
	if(combocont<=combocontlimit){
	soco=true;
		if(combocont==1)
		StartCoroutine(Socoatk());
		if(combocont>=2)
		StartCoroutine(SocoatkFinal());
	}
	}
		// While transformed, the attack button triggers kiexpansion instead.
		if(transforme==true){
		kiexp=true;
		StartCoroutine(kiexpansion());
		}
	}
	
	// Only the energy level is checked here; the 60 is spent by the transformed attacks, not by
	// transforming.
	if (Input.GetButtonDown ("Chackra") && energia>60 && !shadowstep && !transforme){
			Transformation();
			transforme=true;
		}
			
	// Needs more than 20 energy: untransformed it fires KiBlast, transformed it fires Cannon,
	// which spends 60.
	if (Input.GetButtonDown ("Shuriken") && energia>20 && !shadowstep){
		
		if(!transforme){
		kame=true;
		StartCoroutine(KiBlast());
		}
		
		if(transforme){
		investida=true;
		StartCoroutine(Cannon());
		}
		
	}
	
	
	if (Input.GetButtonDown ("ShadowStep") && energia>20){
		
		shadowstep=true;
		StartCoroutine(ShadowStep());
	
	}
	
	
	//Analogico
	
	
ad = GetComponent( typeof( Transform ) ) as Transform;
 
pixelInset = Analogico.guiTexture.pixelInset;
tocouAnalogico = false;
 
// Centre of the joystick ring in screen pixels, treating the inset as an offset from the screen
// centre. For example, width 800, inset x −350 and inset width 100 give 400 − 350 + 50 = 100.
PosLimite.x = (Screen.width/2) + Limite.guiTexture.pixelInset.position.x + (Limite.guiTexture.pixelInset.width/2);
PosLimite.y = (Screen.height/2) + Limite.guiTexture.pixelInset.position.y +  (Limite.guiTexture.pixelInset.height/2);
raio = Limite.guiTexture.pixelInset.width/2;

Vector2  relPos = Vector2.zero; // relative position
Vector2 relPosW = Vector2.zero;
 
//Detecta eventos
 if (Input.GetMouseButton(0)){
 	animation["RunNinja"].speed=3;
 	animation.Play ("RunNinja");
//Pra apenas uma tela
tocouAnalogico = true;
PosClique = Input.mousePosition;
 
//Quando vc clica, confere se o analogico tocou o canto esquerdo
distancia = Vector2.Distance(PosClique,PosLimite);
a = Limite.guiTexture.pixelInset.width/2;
b = Limite.guiTexture.pixelInset.height/2;
  //Muda a posição do analog.
  		pixelInset.x = PosClique.x - (Screen.width / 2) - Limite.guiTexture.pixelInset.width/2;
		Analogico.guiTexture.pixelInset = pixelInset;
		pixelInset.y = PosClique.y - (Screen.height / 2) - Limite.guiTexture.pixelInset.height/2;
		Analogico.guiTexture.pixelInset = pixelInset;
 
		// Clamping keeps the knob inside the ring: with raio 50, an offset of (80,60), whose
		// length is 100, becomes (40,30).
		relPos = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
		relPos = Vector2.ClampMagnitude( relPos, raio );
 
		// The same offset clamped to raio/Screen.width becomes the speed factor. With raio 50,
		// width 800 and Velocidade 200, (80,60) clamps to (0.05,0.0375), giving velocity
		// (10,0,7.5).
		relPosW = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
		relPosW = Vector2.ClampMagnitude( relPosW, raio/Screen.width );
		//Posição nova analogico definida
		pixelInset.position = relPos + Limite.guiTexture.pixelInset.position;
		Analogico.guiTexture.pixelInset = pixelInset;
 
		// Each frame these ease part of the way toward the Move and Rot targets, by a fraction of
		// Time.deltaTime.
		AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y,PosLimite.y,Limite.guiTexture.pixelInset.height/2), Time.deltaTime);
		RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x,PosLimite.x,Limite.guiTexture.pixelInset.width/2), Time.deltaTime);
}
 
// With no press, the knob snaps back onto the ring origin and both values ease toward zero.
if (tocouAnalogico == false){
	pixelInset.x = Limite.guiTexture.pixelInset.position.x;
	Analogico.guiTexture.pixelInset = pixelInset;
	pixelInset.y = Limite.guiTexture.pixelInset.position.y;
	Analogico.guiTexture.pixelInset = pixelInset;
	AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
	RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);
} else if (control){
	
	// A zero component leaves that axis of velocidadeVec at its previous value.
	if (relPos.x > 0){
	velocidadeVec.x = Velocidade * 1;
	}
	if (relPos.x < 0){
	velocidadeVec.x = Velocidade * -1;
	}
	if (relPos.y > 0){
	velocidadeVec.y = Velocidade*1;
	}
	if (relPos.y < 0){
	velocidadeVec.y = Velocidade * -1;
	}
			if(control){
			transform.rigidbody.velocity=new Vector3((relPosW.x) * Velocidade, 0, (relPosW.y) * Velocidade);
			vel=new Vector3(relPos.x,0,relPos.y);
			// Turns the body smoothly toward its direction of travel, at a rate set by rotspeed.
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime * rotspeed);
			}
	}
 
} else {
	// Each button fires only when touch touchCount is over it and in its Began phase, and touch
	// Toque is also over it; with one finger these are the same touch.
	for(int Toque=0;Toque < Input.touches.Length;Toque++){
	for (int touchCount = 0;touchCount < Input.touchCount; touchCount++){
	
		if(Botao.guiTexture.HitTest(Input.GetTouch(touchCount).position))
		if (Input.GetTouch(touchCount).phase == TouchPhase.Began){
			if (Botao.guiTexture.HitTest (Input.touches[Toque].position) && !shadowstep && energia>20 && control){
			if(!transforme){
			kame=true;
			StartCoroutine(KiBlast());
			}
			if(transforme){
		 	investida=true;
			StartCoroutine(Cannon());
			}
			}
		}
		
		if(Botao3.guiTexture.HitTest(Input.GetTouch(touchCount).position))
		if (Input.GetTouch(touchCount).phase == TouchPhase.Began){
			if (Botao3.guiTexture.HitTest (Input.touches[Toque].position) && !shadowstep && !soco && !(comboanimtime>0)){
			if(!transforme){
			combocont++;
			if(combocont<=combocontlimit){
			soco=true;
			if(combocont==1)
			StartCoroutine(Socoatk());
				if(combocont>=2)
				StartCoroutine(SocoatkFinal());
			}
			}
			if(transforme==true){
			kiexp=true;
			StartCoroutine(kiexpansion());
			}
			}
		}
		
		if(Botao2.guiTexture.HitTest(Input.GetTouch(touchCount).position))
		if (Input.GetTouch(touchCount).phase == TouchPhase.Began){
			if (Botao2.guiTexture.HitTest (Input.touches[Toque].position) && !shadowstep && energia>60 && control && !transforme){
			Transformation();
			transforme=true;
			}
		}
		
		if(Botao4.guiTexture.HitTest(Input.GetTouch(touchCount).position))
		if (Input.GetTouch(touchCount).phase == TouchPhase.Began){
			if (Botao4.guiTexture.HitTest (Input.touches[Toque].position) && !shadowstep && energia>20 && control){
			shadowstep=true;
			StartCoroutine(ShadowStep());
			}
		}
		
		} 
		}
		
	//Analogico
	
	ad = GetComponent( typeof( Transform ) ) as Transform;
	// The touch joystick repeats the mouse logic but uses the touch position, and acts only for
	// touches inside AreaDeToque. It is gated on GetMouseButton(0), which also reports touches
	// while Unity's touch-to-mouse emulation is on.
	pixelInset = Analogico.guiTexture.pixelInset;
	tocouAnalogico = false;
	PosLimite.x = (Screen.width/2) + Limite.guiTexture.pixelInset.position.x + (Limite.guiTexture.pixelInset.width/2);
	PosLimite.y = (Screen.height/2) + Limite.guiTexture.pixelInset.position.y +  (Limite.guiTexture.pixelInset.height/2);
	raio = Limite.guiTexture.pixelInset.width/2;
	Vector2  relPos = Vector2.zero; // relative position
	Vector2 relPosW = Vector2.zero;
	//Detecta eventos
	for(int Toque=0;Toque< Input.touches.Length;Toque++){
	for (int touchCount = 0;touchCount < Input.touchCount; touchCount++){
	if (Input.GetMouseButton(0)){
	if (area.guiTexture.HitTest (Input.GetTouch(touchCount).position))
	{
	animation["RunNinja"].speed=3;
	animation.Play ("RunNinja");
	//Pra apenas uma tela
	tocouAnalogico = true;
	PosClique = Input.GetTouch(touchCount).position;
	//Quando vc clica, confere se o analogico tocou o canto esquerdo
	distancia = Vector2.Distance(PosClique,PosLimite);
	a = Limite.guiTexture.pixelInset.width/2;
	b = Limite.guiTexture.pixelInset.height/2;
		//Muda a posição do analog.
		pixelInset.x = PosClique.x - (Screen.width / 2) - Limite.guiTexture.pixelInset.width/2;
		Analogico.guiTexture.pixelInset = pixelInset;
		pixelInset.y = PosClique.y - (Screen.height / 2) - Limite.guiTexture.pixelInset.height/2;
		Analogico.guiTexture.pixelInset = pixelInset;
		relPos = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
		
		relPos = Vector2.ClampMagnitude( relPos, raio );
		
		relPosW = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
		relPosW = Vector2.ClampMagnitude( relPosW, raio/Screen.width );
		//Posição nova analogico definida
		pixelInset.position = relPos + Limite.guiTexture.pixelInset.position;
		Analogico.guiTexture.pixelInset = pixelInset;
		Debug.Log(PosLimite);
		Debug.Log(PosClique);
		AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y,PosLimite.y,Limite.guiTexture.pixelInset.height/2), Time.deltaTime);
		RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x,PosLimite.x,Limite.guiTexture.pixelInset.width/2), Time.deltaTime);
		
		}
		}
		}
		}
		
		if (tocouAnalogico == false){
		pixelInset.x = Limite.guiTexture.pixelInset.position.x;
		Analogico.guiTexture.pixelInset = pixelInset;
		pixelInset.y = Limite.guiTexture.pixelInset.position.y;
		Analogico.guiTexture.pixelInset = pixelInset;
		AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
		RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);
		} else if (control){
			
		if (relPos.x > 0){
		velocidadeVec.x = Velocidade * 1;
		}
		if (relPos.x < 0){
		velocidadeVec.x = Velocidade * -1;
		}
		if (relPos.y > 0){
		velocidadeVec.y = Velocidade*1;
		}
		if (relPos.y < 0){
		velocidadeVec.y = Velocidade * -1;
		}
		
		transform.rigidbody.velocity=new Vector3((relPosW.x) * Velocidade, 0, (relPosW.y) * Velocidade);
		vel=new Vector3(relPos.x,0,relPos.y);
			
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime * rotspeed);
		}
		
		
			// On release, velocity is zeroed only if the touch indexed by the touchcount field
			// lies inside the touch area.
			if(Input.GetMouseButtonUp(0))
			{
			if (area.guiTexture.HitTest (Input.GetTouch(touchcount).position))
			transform.rigidbody.velocity=Vector3.zero;
			}
		}
	}

	/// <summary>
	/// Returns the vertical offset as a fraction of the ring's half-height times MaxAcel, with no
	/// clamp. With half-height 50, 25 px gives 0.5·MaxAcel and 100 px gives 2·MaxAcel.
	/// </summary>
	public  float Move(float PosMy, float PosAy, float TamA){
	return ((PosMy - PosAy)/TamA)*MaxAcel;
	}
	/// <summary>
	/// Horizontal counterpart of Move, scaled by MaxRot.
	/// </summary>
	public float Rot(float PosMx, float PosAx, float TamA){
	return ((PosMx - PosAx)/TamA)*MaxRot;
	}
	
	/// <summary>
	/// Beyond maxDistance it returns the point on the circle toward endPoint, otherwise
	/// Vector2.zero. For example, mid (0,0), end (6,8) and max 5 give (3,4), while end (3,0) gives
	/// (0,0). dist and dirVector are left in fields.
	/// </summary>
	public  Vector2 GetConstrainedPosition(Vector2 midPoint, Vector2 endPoint) {
	
	dist = Vector2.Distance (midPoint, endPoint);
	
	if (Vector2.Distance(midPoint,endPoint) > maxDistance) {
		dirVector = endPoint - midPoint;
		dirVector.Normalize();
		Vector2 constrainedPoint = dirVector * maxDistance + midPoint;
		return(constrainedPoint);
	} else {
		return(Vector2.zero);
	}
	}
	
	/// <summary>
	/// Any contact stops the body and reassigns the constraints to freeze Y position and all
	/// rotation, replacing whatever constraints were set before.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
	rigidbody.velocity=Vector3.zero;
	gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
	if (collision.gameObject.tag=="EnemyAtaqueColisor") {
	animation.CrossFade("StunHit");
	StartCoroutine(StunHit());
	// A hit starts the stun and costs one health; Update destroys the player when health reaches
	// 0.
	vida-=1;
	
	}
	if (collision.gameObject.name=="HeartObj(Clone)") {
	// Health can exceed 3 here; Update clamps it back on the next frame.
	vida+=1;
	Destroy(collision.gameObject);
	}
	if (collision.gameObject.name=="PowerUp(Clone)") {
	
	// A power-up transforms only when not already transformed, so it never resets a running timer.
	if(!transforme){
	Transformation();
	transforme=true;
	}			
	
	Destroy(collision.gameObject);
	}
	if (collision.gameObject.name=="Coin(Clone)") {
	coin+=1;
	PlayerPrefs.SetInt("Dinheiro",coin);
	Destroy(collision.gameObject);
	}
	if (collision.gameObject.name=="CoinSilver(Clone)") {
	coinSilver+=1;
	PlayerPrefs.SetInt("DinheiroSilver",coinSilver);
	Destroy(collision.gameObject);
	}
	}
	
	/// <summary>
	/// After the delay it spends 60 energy, dashes forward and raises Velocidade to 300 for one
	/// second.
	/// </summary>
	IEnumerator Investidaatk(){
	yield return new WaitForSeconds(targetMode);
	
	energia-=60;
	Instantiate(investieffect,targetkiblast.transform.position,transform.rotation);
	inv=true;
	Velocidade=300;
	rigidbody.velocity=transform.forward*investidavelocity;
	investida=false;
	yield return new WaitForSeconds(1);
	inv=false;
	Velocidade=200;
	}
	
	/// <summary>
	/// Zeroing the timer first means using the cannon ends the transformation on the next frame.
	/// The button checks only for energy above 20 but 60 is spent, so 30 becomes −30 and is then
	/// clamped to 0.
	/// </summary>
	IEnumerator Cannon(){
	
	transformcolldown=0;
	
	yield return new WaitForSeconds(targetMode);
	control=false;
	
	energia-=60;
	// The loop runs once: the effect spawns 0.7 s after the energy is spent.
	for(int i=0;i<1;i++){
	yield return new WaitForSeconds(0.7f);
	Instantiate(investieffect,targetkiblast.transform.position,transform.rotation);
	}
	investida=false;
	yield return new WaitForSeconds(0.3f);
	control=true;
	}
	
	/// <summary>
	/// Control is cleared before the delay, so the player stands still while aiming and for 0.7 s
	/// after the shot.
	/// </summary>
	IEnumerator KiBlast(){
	control=false;
	yield return new WaitForSeconds(targetMode);
	energia-=20;
	Instantiate(Weapon[weaponSelecionado],targetkiblast.transform.position,targetkiblast.transform.rotation);
	yield return new WaitForSeconds(0.7f);
	kame=false;
	control=true;
	}
	
	/// <summary>
	/// Spends 60 energy, spawns the expansion after 0.5 s, then holds Velocidade at 300 for a
	/// further 0.5 s before stopping the body.
	/// </summary>
	IEnumerator kiexpansion(){
	
	
	transformcolldown=0;
	yield return new WaitForSeconds(targetMode);
	energia-=60;
	yield return new WaitForSeconds(0.5f);
	Instantiate(kiexpansionatk,targetkiblast.transform.position,transform.rotation);
	Velocidade=300;
	yield return new WaitForSeconds(0.5f);
	kiexp=false;
	Velocidade=200;
	rigidbody.velocity=Vector3.zero;
	yield return new WaitForSeconds(0.3f);
	}
	
	/// <summary>
	/// Starts both combo timers, shows the effect at once and spawns the hit 0.7 s later. Clearing
	/// soco lets Update freeze movement again if control is off.
	/// </summary>
	IEnumerator Socoatk(){
	combotime=combocooldown;
	comboanimtime=comboanimcooldown;
	
	Instantiate(socoatkeffect,targetkiblast.transform.position,transform.rotation);
	yield return new WaitForSeconds(0.7f);
	Instantiate(socoatk,targetkiblast.transform.position,transform.rotation);
	rigidbody.velocity=Vector3.zero;
	soco=false;
	yield return new WaitForSeconds(0.5f);
	control=true;
	}
	
	/// <summary>
	/// rotspeed is raised to 7 during the one-second wind-up so the finisher turns faster, then
	/// restored to 5.
	/// </summary>
	IEnumerator SocoatkFinal(){
	rotspeed=7;
	combotime=combocooldown;
	comboanimtime=comboanimcooldown;
	yield return new WaitForSeconds(1);
	Instantiate(socoatkFinaleffect,targetkiblast.transform.position,transform.rotation);
	yield return new WaitForSeconds(0f);
	Instantiate(socoatkFinal,targetkiblast.transform.position,transform.rotation);
	rotspeed=5;
	rigidbody.velocity=Vector3.zero;
	soco=false;
	}
	
	/// <summary>
	/// Control returns after 0.3 s, but Stun stays set 0.7 s longer, so collisions between layers 8
	/// and 11 are ignored for one second in total.
	/// </summary>
	IEnumerator StunHit(){
	control=false;
	Stun=true;
	yield return new WaitForSeconds(0.3f);
	control=true;
	yield return new WaitForSeconds(0.7f);
	Stun=false;
	
	}
	
	/// <summary>
	/// After the delay, collisions between layers 8 and 9 are ignored for the two-second dash.
	/// During the dash Update drives the body forward each frame and Velocidade is 300.
	/// </summary>
	IEnumerator ShadowStep(){
	yield return new WaitForSeconds(targetMode);
	Physics.IgnoreLayerCollision(8,9, true);
	energia-=20;
	Instantiate(Shadowstepobj,transform.position,transform.rotation);
	Velocidade=300;
	yield return new WaitForSeconds(2);
	Velocidade=200;
	shadowstep=false;
	rigidbody.velocity=Vector3.zero;
	Physics.IgnoreLayerCollision(8,9, false);
	}
	/// <summary>
	/// Starts the countdown from tcTime and spawns the aura at the player's position.
	/// </summary>
	public void Transformation(){
	transformcolldown=tcTime;
	Instantiate(aura,transform.position,transform.rotation);
	transforme=true;
	
	}
	
	public void LevelExpUp(){
	levelExp+=1;
	PlayerPrefs.SetInt("levelExpTrey",(int)levelExp);
	// Recording the count makes each rise earn experience once.
	inimigosmortos1=inimigosmortos;
	}
	/// <summary>
	/// Resets experience to zero and raises the level by one, saving both values.
	/// </summary>
	public void LevelUp(){
	levelExp=0;
	PlayerPrefs.SetInt("levelExpTrey",(int)levelExp);
	Level+=1;
	PlayerPrefs.SetInt("LevelTrey",(int)Level);
	}
}
