/*
 * Drives a player character from either keyboard and mouse or on-screen touch controls. A virtual
 * stick built from two GUITextures sets rigidbody velocity and facing, buttons start coroutines
 * for attacks, the hook, the rope and jumps, and physics callbacks apply damage, pickups and
 * mounting. Start caches the HUD objects by name and loads counters from PlayerPrefs; Update reads
 * input, counts down timers and clamps stats each frame; FixedUpdate turns the kill count stored
 * in PlayerPrefs into experience and levels. Update and the coroutines share flags such as soco,
 * atkSp, Jump, control and grudado: an input sets a flag and starts a coroutine, Update animates
 * or moves the body while the flag holds, and the coroutine clears it after its delays. The Mouse
 * field chooses which input branch runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Shingeki2 : MonoBehaviour
{
	/// <summary>
	/// Limite is the stick's base texture and Analogico the knob; both are found by name in Start,
	/// and their pixel insets drive the stick math in Update.
	/// </summary>
	public Transform Limite;
	
	public Transform Analogico;
	
	/// <summary>
	/// In the touch branch, Botao starts the special attack, Botao2 the hook, Botao3 the punch
	/// combo and Botao4 the jump; OnTriggerStay also uses Botao4 for mounting.
	/// </summary>
	public Transform Botao;
	
	public Transform Botao2;
	
	public Transform Botao3;
	
	public Transform Botao4;
	
	/// <summary>
	/// Loaded from PlayerPrefs key WeaponSelecionado in Start.
	/// </summary>
	public int weaponSelecionado;
	
	public GameObject Kiblast;
	
	public GameObject[] Weapon = new GameObject[5];
	
	/// <summary>
	/// Spawn point for the punch, special and other attack prefabs; every attack coroutine reads
	/// this object's transform position.
	/// </summary>
	public GameObject targetkiblast;
	
	public float kiblastvelocity;
	
	public Vector2 PosClique;
	
	public Vector2 PosLimite;
	
	public Touch Toque;
	
	public float distancia;
	
	/// <summary>
	/// Half the width of the stick base in pixels, recomputed each frame; the knob offset is
	/// clamped to it.
	/// </summary>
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
	
	/// <summary>
	/// Read by GetConstrainedPosition as the radius that end points are pulled back to.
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
	
	public bool investida;
	
	public float investidavelocity;
	
	public GameObject investidaat;
	
	public GameObject investieffect;
	
	/// <summary>
	/// Kept in 0..100 by Update. ChargeArea raises it and abilities subtract their cost; input
	/// checks demand more than 30 for the special and more than 2 for the hook.
	/// </summary>
	public float energia;
	
	public bool soco;
	
	public GameObject socoatk;
	
	/// <summary>
	/// Clamped to 0..3 each Update, and reaching 0 destroys the player. Its integer value is
	/// written to PlayerPrefs key VIDA every frame.
	/// </summary>
	public float vida;
	
	/// <summary>
	/// Delay in seconds that several coroutines wait before acting.
	/// </summary>
	public float targetMode;
	
	/// <summary>
	/// When false, stick steering is skipped and, outside a jump, the vertical velocity is
	/// overwritten each frame. Jumps, stuns and the special attack clear it, and their coroutines
	/// or landing restore it.
	/// </summary>
	public bool control;
	
	public Color col;
	
	public bool transforme;
	
	public float transformcolldown;
	
	/// <summary>
	/// Length of a transformation in seconds, copied into transformcolldown by Transformation.
	/// </summary>
	public float tcTime;
	
	public GameObject aura;
	
	public bool kiexp;
	
	public GameObject kiexpansionatk;
	
	public bool shadowstep;
	
	public GameObject Shadowstepobj;
	
	public int coin;
	
	public int coinSilver;
	
	public AudioSource coinsound;
	
	/// <summary>
	/// inimigosmortos mirrors the kill count in PlayerPrefs, and inimigosmortos1 holds the count
	/// already turned into experience, so FixedUpdate grants experience once per change.
	/// </summary>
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
	
	/// <summary>
	/// combotime is the window for continuing the combo; when it runs out, combocont returns to 0.
	/// comboanimtime blocks new attack presses while it is positive.
	/// </summary>
	public float combotime;
	
	public float combocooldown;
	
	public float comboanimtime;
	
	public float comboanimcooldown;
	
	/// <summary>
	/// Number of attack presses in the current combo. A value of 1 starts Socoatk, 2 or more start
	/// SocoatkFinal, and values above combocontlimit are reset.
	/// </summary>
	public int combocont;
	
	public int combocontlimit;
	
	public GameObject socoatkFinal;
	
	public GameObject SocoEffect;
	
	public bool Stun;
	
	public bool atkSp;
	
	public GameObject AtkSpObj;
	
	public GameObject AtkSpEffect;
	
	/// <summary>
	/// Point the attached hook pulls toward; FixedUpdate releases the hook once the player is
	/// within 3 units of it.
	/// </summary>
	public Vector3 postofly;
	
	public float distan;
	
	public bool grudado;
	
	public GameObject hook;
	
	public GameObject hookshoot;
	
	public GameObject targetHook;
	
	public GameObject targetHookreto;
	
	public bool Jump;
	
	public int jumpforce;
	
	public float gravidade;
	
	public bool grounded;
	
	public bool airControl;
	
	public GameObject Downray;
	
	/// <summary>
	/// Length of the downward ground probe, cast from the player along Downray's forward.
	/// </summary>
	public float raysize;
	
	public bool disparo;
	
	public Transform fumaca;
	
	public bool montado;
	
	public bool Bmontado;
	
	public GameObject horse;
	
	public GameObject Bike;
	
	/// <summary>
	/// True while inside a HorseTrigger or BikeTrigger. It blocks attack and jump in the mouse
	/// branch, so the jump button toggles mounting instead.
	/// </summary>
	public bool triggermont;
	
	/// <summary>
	/// Remaining rope pull time. It is set to cooldowncorda when a rope target is picked and
	/// counted down in the touch branch of Update.
	/// </summary>
	public float tempolancarcorda;
	
	public float cooldowncorda;
	
	public bool puxar;
	
	public LayerMask layerMask;
	
	public Vector3 destinationPosition;
	
	/// <summary>
	/// Two touch regions that aim the rope; both are filled by name in Start.
	/// </summary>
	public GUITexture[] AreaDeToqueHook = new GUITexture[2];
	
	public float distan1;
	
	public GameObject hookk;
	
	public void Start ()
	{
		// The GUITexture and transform lookups use GameObject.Find, which returns null when no
		// object has that name, so each named HUD object must exist in the scene.
		control = true;
		PlayerPrefs.SetInt("VIDA", ((int)(vida)));
		coin = PlayerPrefs.GetInt("Dinheiro");
		coinSilver = PlayerPrefs.GetInt("DinheiroSilver");
		Limite = (GameObject.Find("LimiteAnalogico").transform);
		Analogico = (GameObject.Find("analogico").transform);
		Botao = (GameObject.Find("Botao1(Special)").transform);
		Botao2 = (GameObject.Find("Botao2(Hook)").transform);
		Botao3 = (GameObject.Find("Botao3(Attack)").transform);
		Botao4 = (GameObject.Find("Botao4(Jump)").transform);
		area = (GameObject.Find("AreaDeToque").guiTexture);
		AreaDeToqueHook[0] = (GameObject.Find("AreaDeToqueHook").guiTexture);
		AreaDeToqueHook[1] = (GameObject.Find("AreaDeToqueHook1").guiTexture);
		weaponSelecionado = PlayerPrefs.GetInt("WeaponSelecionado");
	}
	
	public void Awake ()
	{
		// The layer values are cast to int, so 2.8 and 2.7 both become 2 and 3.5 becomes 3. Higher
		// layers override lower ones, so attacks on layers 2 to 6 play over running and flying on
		// 1 and the combat pose on 0.
		float flyingRasenLayer = 2.8f;
		float stunHitLayer = 2.7f;
		float launchLayer = 3.5f;
		animation["RunNinja"].layer = 1;
		animation["CombatPose"].layer = 0;
		animation["Atk2"].layer = 2;
		animation["AtkSp_002"].layer = 3;
		animation["flyingAtk"].layer = 6;
		animation["FlyingRasen"].layer = ((int)(flyingRasenLayer));
		animation["StunHit"].layer = ((int)(stunHitLayer));
		animation["ShurikenTrow"].layer = 3;
		animation["Lauch"].layer = ((int)(launchLayer));
		animation["flying"].layer = 1;
	}
	
	public void FixedUpdate ()
	{
		// Experience rises by 1 whenever the stored kill count exceeds the last seen value,
		// however many kills happened in between: a jump from 4 to 7 still adds 1.
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
		if (inimigosmortos > inimigosmortos1) LevelExpUp();
		distan = (Vector3.Distance(transform.position, postofly));
		// Closer than 3 units to postofly, the hook detaches and its projectile is destroyed.
		if (!(distan >= 3))
		{
			grudado = false;
			Destroy(hookshoot);
		}
		// The check is strictly above 30, so the 31st point levels up, and LevelUp resets
		// experience to 0.
		if (!(levelExp <= 30))
		{
			LevelUp();
		}
		// Level is capped at 100 and the capped value is saved under LevelTrey.
		if (!(Level <= 100))
		{
			Level = 100;
			PlayerPrefs.SetInt("LevelTrey", ((int)(Level)));
		}
	}
	
	public void Update ()
	{
		// Each frame starts by saving vida and refreshing grounded with a raycast of length
		// raysize; every later step reads grounded.
		PlayerPrefs.SetInt("VIDA", ((int)(vida)));
		RaycastHit hit;
		if (Physics.Raycast(transform.position, Downray.transform.forward, out hit, raysize))
		{
			grounded = true;
		}
		else
		{
			grounded = false;
		}
		Debug.DrawRay(transform.position, Downray.transform.forward * raysize, Color.red);
		// Smoke emitters under fumaca turn on while hooked; they are switched off in the touch
		// branch when no rope pull is active.
		if (grudado)
		{
			foreach (Transform smoke in fumaca)
			{
				smoke.gameObject.particleEmitter.emit = true;
			}
		}
		// Landing restores control and ends both the jump and the extra gravity.
		if (grounded)
		{
			Jump = false;
			control = true;
			airControl = false;
		}
		if (!grounded)
		{
			animation.Stop("RunNinja");
			animation.CrossFade("flying");
		}
		Vector2 stickOffset = Vector2.zero;
		Vector2 stickDirection = Vector2.zero;
		Vector2 touchStickOffset = Vector2.zero;
		Vector2 touchStickDirection = Vector2.zero;
		// airControl is set by JumpProp after its 1 second. It adds gravidade * deltaTime of
		// downward speed each frame until the ray finds ground.
		if (airControl)
		{
			float fallSpeed = rigidbody.velocity.y - Time.deltaTime * gravidade;
			Vector3 fallVelocity = rigidbody.velocity;
			fallVelocity.y = fallSpeed;
			rigidbody.velocity = fallVelocity;
		}
		// The mount state picks speed and turn rate: horse 300 and 3, bike 300 and 4, on foot 200
		// and 8.
		if (montado)
		{
			Velocidade = 300;
			rotspeed = 3;
		}
		// After a dismount, montado is false while horse is still set. This block stops the horse
		// animation, disables its parentiador and drops the reference; the bike block below does
		// the same.
		if (!montado && horse)
		{
			horse.GetComponent<HorseAnim>().andando = false;
			horse.GetComponent<parentiador>().enabled = false;
			horse = null;
		}
		if (Bmontado)
		{
			Velocidade = 300;
			rotspeed = 4;
		}
		if (!Bmontado && Bike)
		{
			Bike.GetComponent<BikeAnim>().andando = false;
			Bike.GetComponent<parentiador>().enabled = false;
			Bike = null;
		}
		if (!Bmontado && !montado)
		{
			Velocidade = 200;
			rotspeed = 8;
		}
		// The clamps run before the death check, so a vida of -2 becomes 0 and destroys the player
		// in the same frame.
		if (!(vida >= 0))
		{
			vida = 0;
		}
		if (!(vida <= 3))
		{
			vida = 3;
		}
		if (vida == 0)
		{
			Destroy(gameObject);
		}
		if (!(energia >= 0))
		{
			energia = 0;
		}
		if (!(energia <= 100))
		{
			energia = 100;
		}
		// Counts the transformation down. At 0 it destroys the aura clone found by name and allows
		// attacks again.
		if (transforme)
		{
			if (!(transformcolldown <= 0))
			{
				transformcolldown -= Time.deltaTime;
			}
			if (!(transformcolldown > 0))
			{
				transformcolldown = 0;
				transforme = false;
				GameObject chakraAura = GameObject.Find("Chackra(Clone)");
				if (chakraAura)
				{
					Destroy(chakraAura);
				}
			}
		}
		// combotime resets combocont only when a decrement takes it below 0. For example, 0.05
		// minus a 0.1 s frame gives -0.05, which clears the combo; a value of exactly 0 leaves
		// combocont untouched.
		if (!(combotime <= 0))
		{
			combotime -= Time.deltaTime;
		}
		if (!(combotime >= 0))
		{
			combotime = 0;
			combocont = 0;
		}
		if (!(comboanimtime <= 0))
		{
			comboanimtime -= Time.deltaTime;
		}
		if (!(comboanimtime >= 0))
		{
			comboanimtime = 0;
		}
		// An attack press past combocontlimit increments combocont without attacking. This resets
		// it on the next frame, so the following press starts a new combo.
		if (combocont > combocontlimit)
		{
			combocont = 0;
		}
		// A body at rest shows the combat pose, or the mounted idle when riding; any movement
		// stops the pose.
		if (rigidbody.velocity == Vector3.zero)
		{
			animation.CrossFade("CombatPose");
			if (montado)
			{
				animation.CrossFade("HorseMont_001");
				animation.Stop("CombatPose");
			}
			if (Bmontado)
			{
				animation.CrossFade("BikeMont_001");
				animation.Stop("CombatPose");
			}
		}
		else
		{
			animation.Stop("CombatPose");
		}
		// While Stun is set, collisions between physics layers 8 and 11 are ignored.
		if (Stun)
		{
			Physics.IgnoreLayerCollision(8, 11, true);
		}
		else
		{
			Physics.IgnoreLayerCollision(8, 11, false);
		}
		if (disparo)
		{
			animation.CrossFade("Lauch");
		}
		if (kiexp)
		{
			animation.CrossFade("ShadowKakemane");
		}
		if (shadowstep)
		{
			rigidbody.velocity = transform.forward * investidavelocity;
		}
		// soco is set by an attack press and cleared by its coroutine. The combo count picks the
		// clip, and the second hit also lunges forward at 20 units per second.
		if (soco)
		{
			if (combocont == 1)
			{
				animation.CrossFade("Atk2");
			}
			if (combocont == 2)
			{
				animation.CrossFade("ComboLee_003");
				rigidbody.velocity = transform.forward * 20;
			}
			if (combocont == 3)
			{
				animation.CrossFade("ComboK_003");
			}
		}
		// control is forced off every frame until AtkSpecial clears atkSp and restores it.
		if (atkSp)
		{
			control = false;
			animation["AtkSp_002"].speed = 2;
			animation.CrossFade("AtkSp_002");
		}
		// In the mouse branch, keyboard buttons and the mouse drive the same actions as the touch
		// buttons in the else branch. Releasing the left button stops the body and any mount walk.
		if (Mouse)
		{
			if (Input.GetMouseButtonUp(0))
			{
				transform.rigidbody.velocity = Vector3.zero;
				if (montado)
				{
					horse.GetComponent<HorseAnim>().andando = false;
				}
				if (Bmontado)
				{
					Bike.GetComponent<BikeAnim>().andando = false;
				}
			}
			// Presses are refused while a hit plays, on a mount trigger, while comboanimtime runs
			// or during a transformation.
			if (Input.GetButtonDown("Attack") && !soco && !triggermont && !(comboanimtime > 0) && !transforme)
			{
				combocont++;
				if (combocont <= combocontlimit)
				{
					soco = true;
					if (combocont == 1)
					{
						StartCoroutine_Auto(Socoatk());
					}
					if (combocont >= 2)
					{
						StartCoroutine_Auto(SocoatkFinal());
					}
				}
			}
			// The special needs more than 30 energy, and AtkSpecial charges 10.
			if (Input.GetButtonDown("Special") && !(energia <= 30) && !atkSp)
			{
				atkSp = true;
				StartCoroutine_Auto(AtkSpecial());
			}
			// The hook needs more than 2 energy, and HookShoot charges 5 after its delay.
			if (Input.GetButtonDown("Hook") && !(energia <= 2) && !shadowstep && !transforme)
			{
				disparo = true;
				StartCoroutine_Auto(HookShoot());
			}
			// Holding Hook while the projectile reports grudou and the player is more than 3 units
			// from postofly attaches the hook. Releasing Hook destroys it.
			if (hookshoot)
			{
				bool hookAttached = hookshoot.GetComponent<Hook>().grudou;
				if (hookAttached && !(distan <= 3) && Input.GetButton("Hook"))
				{
					grudado = true;
				}
				if (Input.GetButtonUp("Hook"))
				{
					Destroy(hookshoot);
					grudado = false;
				}
			}
			if (Input.GetButtonDown("JumpP") && grounded && !triggermont)
			{
				Jump = true;
				StartCoroutine_Auto(JumpProp());
			}
			ad = ((Transform)(GetComponent(typeof(Transform))));
			pixelInset = Analogico.guiTexture.pixelInset;
			tocouAnalogico = false;
			// PosLimite is the base's screen center, measured with the inset taken from the middle
			// of the screen. With an 800-pixel-wide screen, inset x -350 and width 100, x = 400 -
			// 350 + 50 = 100; Screen.width / 2 is integer division.
			PosLimite.x = Screen.width / 2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2;
			PosLimite.y = Screen.height / 2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2;
			raio = Limite.guiTexture.pixelInset.width / 2;
			// Movement counts only while the left button is down inside the AreaDeToque texture.
			if (Input.GetMouseButton(0) && area.guiTexture.HitTest(Input.mousePosition))
			{
				animation["RunNinja"].speed = 3;
				if (!horse && !Bike)
				{
					animation.Play("RunNinja");
				}
				if (montado)
				{
					horse.GetComponent<HorseAnim>().andando = true;
					animation["HorseMont"].speed = 3;
					animation.Play("HorseMont");
				}
				if (Bmontado)
				{
					Bike.GetComponent<BikeAnim>().andando = true;
					animation["BikeMont"].speed = 2;
					animation.Play("BikeMont");
				}
				tocouAnalogico = true;
				PosClique = Input.mousePosition;
				distancia = (Vector2.Distance(PosClique, PosLimite));
				a = Limite.guiTexture.pixelInset.width / 2;
				b = Limite.guiTexture.pixelInset.height / 2;
				Rect stickInset = Analogico.guiTexture.pixelInset;
				// The knob is first centred on the pointer. Its offset from the base is then
				// clamped to raio and written back, so it stays inside the base circle.
				stickInset.x = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2;
				Analogico.guiTexture.pixelInset = stickInset;
				stickInset = Analogico.guiTexture.pixelInset;
				stickInset.y = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2;
				Analogico.guiTexture.pixelInset = stickInset;
				stickOffset = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
				stickOffset = Vector2.ClampMagnitude(stickOffset, raio);
				stickDirection = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
				// stickDirection is the same offset clamped to raio / Screen.width, and it becomes
				// the planar speed factor. With raio 50 and width 800 its length is at most
				// 0.0625, so Velocidade 200 gives at most 12.5 units per second. Almost any pixel
				// offset reaches that limit, so mainly the direction varies.
				stickDirection = Vector2.ClampMagnitude(stickDirection, raio / Screen.width);
				Vector2 stickPosition = stickOffset + Limite.guiTexture.pixelInset.position;
				stickInset = Analogico.guiTexture.pixelInset;
				stickInset.position = stickPosition;
				Analogico.guiTexture.pixelInset = stickInset;
				// AcelAtual and RotAtual ease toward the Move and Rot targets by a factor of
				// deltaTime per frame.
				AcelAtual = (Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2), Time.deltaTime));
				RotAtual = (Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2), Time.deltaTime));
			}
			// With no stick input, the knob snaps back onto the base and both eased values decay
			// toward 0.
			if (!tocouAnalogico)
			{
				Rect restInset = Analogico.guiTexture.pixelInset;
				restInset.x = Limite.guiTexture.pixelInset.position.x;
				Analogico.guiTexture.pixelInset = restInset;
				restInset = Analogico.guiTexture.pixelInset;
				restInset.y = Limite.guiTexture.pixelInset.position.y;
				Analogico.guiTexture.pixelInset = restInset;
				AcelAtual = (Mathf.Lerp(AcelAtual, 0, Time.deltaTime));
				RotAtual = (Mathf.Lerp(RotAtual, 0, Time.deltaTime));
			}
			else if (control)
			{
				// velocidadeVec records the sign of each stick axis times Velocidade; an axis at
				// exactly 0 keeps its previous value.
				if (!(stickOffset.x <= 0))
				{
					velocidadeVec.x = Velocidade * 1;
				}
				if (!(stickOffset.x >= 0))
				{
					velocidadeVec.x = Velocidade * -1;
				}
				if (!(stickOffset.y <= 0))
				{
					velocidadeVec.y = Velocidade * 1;
				}
				if (!(stickOffset.y >= 0))
				{
					velocidadeVec.y = Velocidade * -1;
				}
				if (!grounded)
				{
					transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade, rigidbody.velocity.y, stickDirection.y * Velocidade);
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), Time.deltaTime * rotspeed);
					LevelRotation();
				}
				if (control)
				{
					// Planar velocity comes from stickDirection mapped onto x and z, and the
					// vertical part is kept. Facing turns toward velocity plus forward at
					// rotspeed, and adding forward keeps the look vector non-zero at rest.
					// LevelRotation then removes pitch and roll.
					transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade, rigidbody.velocity.y, stickDirection.y * Velocidade);
					vel = new Vector3(stickOffset.x, 0, stickOffset.y);
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), Time.deltaTime * rotspeed);
					LevelRotation();
				}
			}
			// During the 1 second JumpProp window, the body is pushed up at jumpforce every frame
			// while stick steering continues.
			if (Jump)
			{
				animation.Stop("RunNinja");
				animation.CrossFade("flying");
				control = false;
				transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade, jumpforce, stickDirection.y * Velocidade);
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), Time.deltaTime * rotspeed);
				LevelRotation();
			}
			// Without control and outside a jump, the vertical velocity is set to gravidade *
			// deltaTime each frame: 20 * 0.02 gives 0.4.
			if (!Jump && !control)
			{
				float fallStep = gravidade * Time.deltaTime;
				Vector3 fallVelocityMouse = rigidbody.velocity;
				fallVelocityMouse.y = fallStep;
				rigidbody.velocity = fallVelocityMouse;
			}
			// While hooked, rotation is frozen. Velocity is stick steering plus jumpforce upward
			// plus 25 units per second toward postofly.
			if (grudado)
			{
				animation.CrossFade("flying");
				rigidbody.constraints = RigidbodyConstraints.None;
				gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
				Vector3 hookPull = (postofly - transform.position).normalized * 25;
				transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade, jumpforce, stickDirection.y * Velocidade) + hookPull;
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(hookPull), Time.deltaTime * rotspeed);
			}
			// This rope pull heads straight for destinationPosition at 25 units per second.
			if (puxar)
			{
				Vector3 ropePull = (destinationPosition - transform.position).normalized * 25;
				transform.rigidbody.velocity = ropePull;
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(ropePull), Time.deltaTime * rotspeed);
				LevelRotation();
			}
		}
		else
		{
			// Each button is hit-tested against every pairing of Input.touches with
			// Input.GetTouch. An action fires only when a touch on that button is in its Began
			// phase.
			Touch[] buttonTouches = Input.touches;
			for (int slot = 0; slot < buttonTouches.Length; slot++)
			{
				for (int touchIndex = 0; touchIndex < Input.touchCount; touchIndex++)
				{
					if (Botao2.guiTexture.HitTest(Input.GetTouch(touchIndex).position))
					{
						if (Input.GetTouch(touchIndex).phase == TouchPhase.Began && Botao2.guiTexture.HitTest(buttonTouches[slot].position) && !shadowstep && !(energia <= 2) && control)
						{
							disparo = true;
							StartCoroutine_Auto(HookShoot());
						}
						// A Stationary touch on the hook button keeps the hook attached if it
						// reports grudou and the player is more than 3 units from postofly. An
						// Ended touch destroys the hook.
						if (hookshoot)
						{
							bool hookAttached = hookshoot.GetComponent<Hook>().grudou;
							if (hookAttached && !(distan <= 3))
							{
								if (Input.GetTouch(touchIndex).phase == TouchPhase.Stationary && Botao2.guiTexture.HitTest(buttonTouches[slot].position))
								{
									grudado = true;
								}
							}
							if (Input.GetTouch(touchIndex).phase == TouchPhase.Ended && Botao2.guiTexture.HitTest(buttonTouches[slot].position))
							{
								Destroy(hookshoot);
								grudado = false;
							}
						}
					}
					// Combo presses follow the same rules as the mouse branch, apart from the
					// mount-trigger check.
					if (Botao3.guiTexture.HitTest(Input.GetTouch(touchIndex).position))
					{
						if (Input.GetTouch(touchIndex).phase == TouchPhase.Began && Botao3.guiTexture.HitTest(buttonTouches[slot].position) && !soco && !(comboanimtime > 0) && !transforme)
						{
							combocont++;
							if (combocont <= combocontlimit)
							{
								soco = true;
								if (combocont == 1)
								{
									StartCoroutine_Auto(Socoatk());
								}
								if (combocont >= 2)
								{
									StartCoroutine_Auto(SocoatkFinal());
								}
							}
						}
					}
					if (Botao.guiTexture.HitTest(Input.GetTouch(touchIndex).position))
					{
						if (Input.GetTouch(touchIndex).phase == TouchPhase.Began && Botao.guiTexture.HitTest(buttonTouches[slot].position) && !(energia <= 30) && control && !atkSp)
						{
							atkSp = true;
							StartCoroutine_Auto(AtkSpecial());
						}
					}
					// Jump needs ground, control and no mount trigger, because OnTriggerStay uses
					// the same button to mount.
					if (Botao4.guiTexture.HitTest(Input.GetTouch(touchIndex).position))
					{
						if (Input.GetTouch(touchIndex).phase == TouchPhase.Began && Botao4.guiTexture.HitTest(buttonTouches[slot].position) && grounded && control && !triggermont)
						{
							Jump = true;
							StartCoroutine_Auto(JumpProp());
						}
					}
				}
			}
			// A touch inside either AreaDeToqueHook region casts a ray from the main camera into
			// layerMask. A hit becomes the rope target, starts the pull timer at cooldowncorda and
			// spawns hookk there. New targets are refused while a pull runs or when energy is 0 or
			// less.
			Touch[] hookTouches = Input.touches;
			for (int slot = 0; slot < hookTouches.Length; slot++)
			{
				for (int touchIndex = 0; touchIndex < Input.touchCount; touchIndex++)
				{
					Ray touchRay = Camera.main.ScreenPointToRay(Input.GetTouch(touchIndex).position);
					if (AreaDeToqueHook[0].guiTexture.HitTest(Input.GetTouch(touchIndex).position))
					{
						if (Input.GetTouch(touchIndex).phase == TouchPhase.Began && AreaDeToqueHook[0].guiTexture.HitTest(hookTouches[slot].position) && !(energia <= 0) && !puxar && Physics.Raycast(touchRay, out hit, Mathf.Infinity, layerMask))
						{
							destinationPosition = hit.point;
							tempolancarcorda = cooldowncorda;
							Debug.Log(hit.collider.name);
							Instantiate(hookk, destinationPosition, transform.rotation);
						}
					}
					if (AreaDeToqueHook[1].guiTexture.HitTest(Input.GetTouch(touchIndex).position))
					{
						if (Input.GetTouch(touchIndex).phase == TouchPhase.Began && AreaDeToqueHook[1].guiTexture.HitTest(hookTouches[slot].position) && !(energia <= 0) && !puxar && Physics.Raycast(touchRay, out hit, Mathf.Infinity, layerMask))
						{
							destinationPosition = hit.point;
							tempolancarcorda = cooldowncorda;
							Debug.Log(hit.collider.name);
							Instantiate(hookk, destinationPosition, transform.rotation);
						}
					}
				}
			}
			// The pull lasts while tempolancarcorda stays above 0 and the target is 5 units or
			// more away. For example, a cooldowncorda of 1.5 pulls for up to 1.5 seconds, or until
			// the player arrives within 5 units if that comes first.
			distan1 = (Vector3.Distance(transform.position, destinationPosition));
			if (!(tempolancarcorda <= 0))
			{
				tempolancarcorda -= Time.deltaTime;
			}
			if (!(tempolancarcorda <= 0))
			{
				puxar = true;
			}
			if (!(tempolancarcorda >= 0))
			{
				tempolancarcorda = 0;
				puxar = false;
			}
			if (!(distan1 >= 5))
			{
				puxar = false;
			}
			// Ending the pull zeroes the timer and turns the smoke emitters off.
			if (!puxar)
			{
				tempolancarcorda = 0;
				foreach (Transform smoke in fumaca)
				{
					smoke.gameObject.particleEmitter.emit = false;
				}
			}
			ad = ((Transform)(GetComponent(typeof(Transform))));
			pixelInset = Analogico.guiTexture.pixelInset;
			tocouAnalogico = false;
			PosLimite.x = Screen.width / 2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2;
			PosLimite.y = Screen.height / 2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2;
			raio = Limite.guiTexture.pixelInset.width / 2;
			Touch[] moveTouches = Input.touches;
			for (int slot = 0; slot < moveTouches.Length; slot++)
			{
				for (int touchIndex = 0; touchIndex < Input.touchCount; touchIndex++)
				{
					// Movement needs both left-button state and a touch inside AreaDeToque; Unity
					// reports touches as mouse button 0 by default.
					if (Input.GetMouseButton(0) && area.guiTexture.HitTest(Input.GetTouch(touchIndex).position))
					{
						animation["RunNinja"].speed = 3;
						if (!horse && !Bike)
						{
							animation.Play("RunNinja");
						}
						if (montado)
						{
							horse.GetComponent<HorseAnim>().andando = true;
							animation["HorseMont"].speed = 3;
							animation.Play("HorseMont");
						}
						if (Bmontado)
						{
							Bike.GetComponent<BikeAnim>().andando = true;
							animation["BikeMont"].speed = 2;
							animation.Play("BikeMont");
						}
						tocouAnalogico = true;
						PosClique = Input.GetTouch(touchIndex).position;
						distancia = (Vector2.Distance(PosClique, PosLimite));
						a = Limite.guiTexture.pixelInset.width / 2;
						b = Limite.guiTexture.pixelInset.height / 2;
						Rect touchInset = Analogico.guiTexture.pixelInset;
						touchInset.x = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2;
						Analogico.guiTexture.pixelInset = touchInset;
						touchInset = Analogico.guiTexture.pixelInset;
						touchInset.y = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2;
						Analogico.guiTexture.pixelInset = touchInset;
						// The knob and direction follow the same clamping as the mouse branch,
						// using the touch position.
						touchStickOffset = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
						touchStickOffset = Vector2.ClampMagnitude(touchStickOffset, raio);
						touchStickDirection = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
						touchStickDirection = Vector2.ClampMagnitude(touchStickDirection, raio / Screen.width);
						Vector2 touchStickPosition = touchStickOffset + Limite.guiTexture.pixelInset.position;
						touchInset = Analogico.guiTexture.pixelInset;
						touchInset.position = touchStickPosition;
						Analogico.guiTexture.pixelInset = touchInset;
						print(PosLimite);
						print(PosClique);
						AcelAtual = (Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2), Time.deltaTime));
						RotAtual = (Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2), Time.deltaTime));
					}
				}
			}
				if (!tocouAnalogico)
				{
					Rect restInset = Analogico.guiTexture.pixelInset;
					restInset.x = Limite.guiTexture.pixelInset.position.x;
					Analogico.guiTexture.pixelInset = restInset;
					restInset = Analogico.guiTexture.pixelInset;
					restInset.y = Limite.guiTexture.pixelInset.position.y;
					Analogico.guiTexture.pixelInset = restInset;
					AcelAtual = (Mathf.Lerp(AcelAtual, 0, Time.deltaTime));
					RotAtual = (Mathf.Lerp(RotAtual, 0, Time.deltaTime));
				}
				else if (control)
				{
					if (!(touchStickOffset.x <= 0))
					{
						velocidadeVec.x = Velocidade * 1;
					}
					if (!(touchStickOffset.x >= 0))
					{
						velocidadeVec.x = Velocidade * -1;
					}
					if (!(touchStickOffset.y <= 0))
					{
						velocidadeVec.y = Velocidade * 1;
					}
					if (!(touchStickOffset.y >= 0))
					{
						velocidadeVec.y = Velocidade * -1;
					}
					if (!grounded)
					{
						transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade, rigidbody.velocity.y, stickDirection.y * Velocidade);
						transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), Time.deltaTime * rotspeed);
						LevelRotation();
					}
					if (control)
					{
						transform.rigidbody.velocity = new Vector3(touchStickDirection.x * Velocidade, rigidbody.velocity.y, touchStickDirection.y * Velocidade);
						vel = new Vector3(touchStickOffset.x, 0, touchStickOffset.y);
						transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), Time.deltaTime * rotspeed);
						LevelRotation();
					}
				}
				// Releasing over the move area stops the body and any mount walk.
				if (Input.GetMouseButtonUp(0) && area.guiTexture.HitTest(Input.GetTouch(touchcount).position))
				{
					transform.rigidbody.velocity = Vector3.zero;
					if (montado)
					{
						horse.GetComponent<HorseAnim>().andando = false;
					}
					if (Bmontado)
					{
						Bike.GetComponent<BikeAnim>().andando = false;
					}
				}
			if (Jump)
			{
				animation.Stop("RunNinja");
				animation.CrossFade("flying");
				control = false;
				transform.rigidbody.velocity = new Vector3(touchStickDirection.x * Velocidade, jumpforce, touchStickDirection.y * Velocidade);
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), Time.deltaTime * rotspeed);
				LevelRotation();
			}
			if (!Jump && !control)
			{
				float fallStep = gravidade * Time.deltaTime;
				Vector3 fallVelocityTouch = rigidbody.velocity;
				fallVelocityTouch.y = fallStep;
				rigidbody.velocity = fallVelocityTouch;
			}
			if (grudado)
			{
				animation.CrossFade("flying");
				rigidbody.constraints = RigidbodyConstraints.None;
				gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
				Vector3 hookPull = (postofly - transform.position).normalized * 25;
				transform.rigidbody.velocity = new Vector3(touchStickDirection.x * Velocidade, jumpforce, touchStickDirection.y * Velocidade) + hookPull;
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(hookPull), Time.deltaTime * rotspeed);
			}
			// The touch rope pull moves at 20 units per second toward the target plus 10 along the
			// player's up axis, with smoke on.
			if (puxar)
			{
				foreach (Transform smoke in fumaca)
				{
					smoke.gameObject.particleEmitter.emit = true;
				}
				Vector3 ropePull = (destinationPosition - transform.position).normalized * 20;
				transform.rigidbody.velocity = transform.up * 10 + ropePull;
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(ropePull), Time.deltaTime * rotspeed);
				LevelRotation();
			}
		}
	}
	
	/// <summary>
	/// Zeroes the x and z parts of the rotation quaternion, leaving y and w, which describe a turn
	/// about the vertical axis. This strips pitch and roll after each LookRotation blend.
	/// </summary>
	private void LevelRotation ()
	{
		Quaternion rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;
	}
	
	/// <summary>
	/// Scales the pointer's vertical offset from the stick center by the half height: pointer 250,
	/// center 200, half height 50 and MaxAcel 10 give 10. A half height of 0 makes the float
	/// division infinite or NaN.
	/// </summary>
	public float Move ( float PosMy ,  float PosAy ,  float TamA  )
	{
		return (PosMy - PosAy) / TamA * MaxAcel;
	}
	
	/// <summary>
	/// The same mapping on the x axis, scaled by MaxRot.
	/// </summary>
	public float Rot ( float PosMx ,  float PosAx ,  float TamA  )
	{
		return (PosMx - PosAx) / TamA * MaxRot;
	}
	
	/// <summary>
	/// Pulls endPoint back onto the circle of radius maxDistance around midPoint when it lies
	/// outside. For example, midPoint (0,0), endPoint (6,8) and maxDistance 5 give direction
	/// (0.6,0.8) and result (3,4).
	/// </summary>
	public Vector2 GetConstrainedPosition ( Vector2 midPoint ,  Vector2 endPoint  )
	{
		dist = (Vector2.Distance(midPoint, endPoint));
		Vector2 constrained = new Vector2();
		if (!(Vector2.Distance(midPoint, endPoint) <= maxDistance))
		{
			dirVector = endPoint - midPoint;
			dirVector.Normalize();
			constrained = dirVector * maxDistance + midPoint;
		}
		return constrained;
	}
	
	/// <summary>
	/// Enemy attack triggers play the stun clip, start StunHit and cost 1 vida; OnCollisionEnter
	/// does the same for solid colliders with that tag.
	/// </summary>
	public void OnTriggerEnter ( Collider hit  )
	{
		if (hit.gameObject.tag == "EnemyAtaqueColisor")
		{
			animation.CrossFade("StunHit");
			StartCoroutine_Auto(StunHit());
			vida -= 1;
		}
	}
	
	/// <summary>
	/// ChargeArea adds 8 energy per second while the player stays inside, capped at 100 by Update.
	/// </summary>
	public void OnTriggerStay ( Collider hit  )
	{
		if (hit.gameObject.name == "ChargeArea")
		{
			energia += Time.deltaTime * 8;
		}
		// Each stay frame marks the mount trigger. JumpP, or a Began touch on Botao4, toggles
		// montado and takes the trigger's parent as the horse, enabling its parentiador. On a
		// dismount, Update then stops the horse and clears the reference.
		if (hit.gameObject.name == "HorseTrigger")
		{
			triggermont = true;
			if (Input.GetButtonDown("JumpP") && !soco)
			{
				montado = !montado;
				horse = hit.gameObject.transform.parent.gameObject;
				horse.GetComponent<HorseAnim>().andando = true;
				horse.GetComponent<parentiador>().enabled = true;
			}
			Touch[] horseTouches = Input.touches;
			for (int slot = 0; slot < horseTouches.Length; slot++)
			{
				for (int touchIndex = 0; touchIndex < Input.touchCount; touchIndex++)
				{
					if (Botao4.guiTexture.HitTest(Input.GetTouch(touchIndex).position))
					{
						if (Input.GetTouch(touchIndex).phase == TouchPhase.Began && Botao4.guiTexture.HitTest(horseTouches[slot].position) && grounded && control)
						{
							montado = !montado;
							horse = hit.gameObject.transform.parent.gameObject;
							horse.GetComponent<HorseAnim>().andando = true;
							horse.GetComponent<parentiador>().enabled = true;
						}
					}
				}
			}
		}
		// The bike path mirrors the horse path, using Bmontado, BikeAnim and BikeTrigger.
		if (hit.gameObject.name == "BikeTrigger")
		{
			triggermont = true;
			if (Input.GetButtonDown("JumpP") && !soco)
			{
				Bmontado = !Bmontado;
				Bike = hit.gameObject.transform.parent.gameObject;
				Bike.GetComponent<BikeAnim>().andando = true;
				Bike.GetComponent<parentiador>().enabled = true;
			}
			Touch[] bikeTouches = Input.touches;
			for (int slot = 0; slot < bikeTouches.Length; slot++)
			{
				for (int touchIndex = 0; touchIndex < Input.touchCount; touchIndex++)
				{
					if (Botao4.guiTexture.HitTest(Input.GetTouch(touchIndex).position))
					{
						if (Input.GetTouch(touchIndex).phase == TouchPhase.Began && Botao4.guiTexture.HitTest(bikeTouches[slot].position) && grounded && control)
						{
							Bmontado = !Bmontado;
							Bike = hit.gameObject.transform.parent.gameObject;
							Bike.GetComponent<BikeAnim>().andando = true;
							Bike.GetComponent<parentiador>().enabled = true;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Leaving either mount trigger clears triggermont, so attack and jump work again.
	/// </summary>
	public void OnTriggerExit ( Collider hit  )
	{
		if (hit.gameObject.name == "HorseTrigger")
		{
			triggermont = false;
		}
		if (hit.gameObject.name == "BikeTrigger")
		{
			triggermont = false;
		}
	}
	
	/// <summary>
	/// Touching an Enemy-tagged body zeroes vertical velocity, both on first contact and on every
	/// frame of contact.
	/// </summary>
	public void OnCollisionStay ( Collision collision  )
	{
		if (collision.gameObject.tag == "Enemy")
		{
			Vector3 velocity = rigidbody.velocity;
			velocity.y = 0;
			rigidbody.velocity = velocity;
		}
	}
	
	public void OnCollisionEnter ( Collision collision  )
	{
		if (collision.gameObject.tag == "Enemy")
		{
			Vector3 velocity = rigidbody.velocity;
			velocity.y = 0;
			rigidbody.velocity = velocity;
		}
		if (collision.gameObject.tag == "EnemyAtaqueColisor")
		{
			animation.CrossFade("StunHit");
			StartCoroutine_Auto(StunHit());
			vida -= 1;
		}
		// Pickups are matched by clone name, and coins are saved to PlayerPrefs at once. A PowerUp
		// starts a transformation only when none is running, but it is consumed either way.
		if (collision.gameObject.name == "HeartObj(Clone)")
		{
			vida += 1;
			Destroy(collision.gameObject);
		}
		if (collision.gameObject.name == "PowerUp(Clone)")
		{
			if (!transforme)
			{
				Transformation();
				transforme = true;
			}
			Destroy(collision.gameObject);
		}
		if (collision.gameObject.name == "Coin(Clone)")
		{
			coin += 1;
			PlayerPrefs.SetInt("Dinheiro", coin);
			Destroy(collision.gameObject);
		}
		if (collision.gameObject.name == "CoinSilver(Clone)")
		{
			coinSilver += 1;
			PlayerPrefs.SetInt("DinheiroSilver", coinSilver);
			Destroy(collision.gameObject);
		}
	}
	
	/// <summary>
	/// Waits targetMode, spends 60 energy, spawns the effect and dashes forward at
	/// investidavelocity, then clears inv after 1 second.
	/// </summary>
	public IEnumerator Investidaatk ()
	{
		yield return new WaitForSeconds(targetMode);
		energia -= 60;
		Instantiate(investieffect, targetkiblast.transform.position, targetkiblast.transform.rotation);
		inv = true;
		Velocidade = 300;
		transform.rigidbody.velocity = transform.forward * investidavelocity;
		investida = false;
		yield return new WaitForSeconds(1);
		inv = false;
		Velocidade = 200;
	}
	
	/// <summary>
	/// Zeroes the transformation timer, which ends any transformation on the next Update. After
	/// targetMode it removes control and spends 60 energy, spawns one effect after 0.7 s, and
	/// returns control 0.3 s later.
	/// </summary>
	public IEnumerator Cannon ()
	{
		transformcolldown = 0;
		yield return new WaitForSeconds(targetMode);
		control = false;
		energia -= 60;
		int i = 0;
		while (i < 1)
		{
			yield return new WaitForSeconds(0.7f);
			Instantiate(investieffect, targetkiblast.transform.position, targetkiblast.transform.rotation);
			i++;
		}
		investida = false;
		yield return new WaitForSeconds(0.3f);
		control = true;
	}
	
	/// <summary>
	/// Waits targetMode, charges 5 energy and spawns the hook projectile at targetHook; Update
	/// reads that projectile's Hook.grudou. disparo, which plays the launch clip, clears 0.7 s
	/// later.
	/// </summary>
	public IEnumerator HookShoot ()
	{
		yield return new WaitForSeconds(targetMode);
		energia -= 5;
		GameObject hs = (GameObject)Instantiate(hook, targetHook.transform.position, targetHook.transform.rotation);
		hookshoot = hs;
		yield return new WaitForSeconds(0.7f);
		disparo = false;
	}
	
	/// <summary>
	/// Zeroes the transformation timer, spends 60 energy after targetMode, and spawns the expansion
	/// 0.3 s later. After another 0.5 s it clears kiexp and stops the body.
	/// </summary>
	public IEnumerator kiexpansion ()
	{
		transformcolldown = 0;
		yield return new WaitForSeconds(targetMode);
		energia -= 60;
		yield return new WaitForSeconds(0.3f);
		Instantiate(kiexpansionatk, targetkiblast.transform.position, transform.rotation);
		Velocidade = 300;
		yield return new WaitForSeconds(0.5f);
		kiexp = false;
		Velocidade = 200;
		transform.rigidbody.velocity = Vector3.zero;
		yield return new WaitForSeconds(0.3f);
	}
	
	/// <summary>
	/// First combo hit: sets the combo window and the animation lock, spawns two effects 0.25 s
	/// apart, then the hit object after 0.3 s. It then clears soco so the next press can register,
	/// and restores control 0.5 s later.
	/// </summary>
	public IEnumerator Socoatk ()
	{
		combotime = combocooldown;
		comboanimtime = comboanimcooldown;
		Instantiate(SocoEffect, targetkiblast.transform.position, transform.rotation);
		yield return new WaitForSeconds(0.25f);
		Instantiate(SocoEffect, targetkiblast.transform.position, transform.rotation);
		yield return new WaitForSeconds(0.3f);
		Instantiate(socoatk, targetkiblast.transform.position, transform.rotation);
		soco = false;
		yield return new WaitForSeconds(0.5f);
		control = true;
	}
	
	/// <summary>
	/// Finishing hit: sets the same timers and spawns one effect, then the final hit object after
	/// 0.5 s. It also stops the lunge Update applies at combo count 2 and clears soco.
	/// </summary>
	public IEnumerator SocoatkFinal ()
	{
		rotspeed = 7;
		combotime = combocooldown;
		comboanimtime = comboanimcooldown;
		Instantiate(SocoEffect, targetkiblast.transform.position, transform.rotation);
		yield return new WaitForSeconds(0.5f);
		Instantiate(socoatkFinal, targetkiblast.transform.position, transform.rotation);
		rotspeed = 5;
		transform.rigidbody.velocity = Vector3.zero;
		soco = false;
	}
	
	/// <summary>
	/// Control returns after 0.3 s, while Stun, and with it the layer 8 and 11 collision bypass,
	/// lasts 1 second in total.
	/// </summary>
	public IEnumerator StunHit ()
	{
		control = false;
		Stun = true;
		yield return new WaitForSeconds(0.3f);
		control = true;
		yield return new WaitForSeconds(0.7f);
		Stun = false;
	}
	
	/// <summary>
	/// Spends 10 energy and cancels Jump, then after 0.25 s lunges forward at 30 while spawning the
	/// attack object. After 1 more second it stops the body and hands control back.
	/// </summary>
	public IEnumerator AtkSpecial ()
	{
		energia -= 10;
		Jump = false;
		Instantiate(AtkSpEffect, targetkiblast.transform.position, transform.rotation);
		yield return new WaitForSeconds(0.25f);
		rigidbody.velocity = transform.forward * 30;
		Instantiate(AtkSpObj, targetkiblast.transform.position, transform.rotation);
		yield return new WaitForSeconds(1);
		atkSp = false;
		control = true;
		rigidbody.velocity = Vector3.zero;
	}
	
	/// <summary>
	/// Frees the rigidbody on all axes except rotation and keeps Update's jump push going for 1
	/// second. It then enables the extra airControl gravity until landing.
	/// </summary>
	public IEnumerator JumpProp ()
	{
		rigidbody.constraints = RigidbodyConstraints.None;
		gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		yield return new WaitForSeconds(1);
		Jump = false;
		control = true;
		airControl = true;
	}
	
	/// <summary>
	/// Ignores collisions between layers 8 and 9 for 2 seconds while spawning Shadowstepobj and
	/// spending 20 energy. Update drives the forward motion while shadowstep is set.
	/// </summary>
	public IEnumerator ShadowStep ()
	{
		yield return new WaitForSeconds(targetMode);
		Physics.IgnoreLayerCollision(8, 9, true);
		energia -= 20;
		Instantiate(Shadowstepobj, transform.position, transform.rotation);
		Velocidade = 300;
		yield return new WaitForSeconds(2);
		Velocidade = 200;
		shadowstep = false;
		transform.rigidbody.velocity = Vector3.zero;
		Physics.IgnoreLayerCollision(8, 9, false);
	}
	
	/// <summary>
	/// Starts a transformation lasting tcTime seconds and spawns the aura; Update's countdown ends
	/// it and destroys the object named Chackra(Clone).
	/// </summary>
	public void Transformation ()
	{
		transformcolldown = tcTime;
		Instantiate(aura, transform.position, transform.rotation);
		transforme = true;
	}
	
	/// <summary>
	/// Adds 1 experience, saves it under levelExpTrey, and records the current kill count so
	/// FixedUpdate does not grant it again.
	/// </summary>
	public void LevelExpUp ()
	{
		levelExp += 1;
		PlayerPrefs.SetInt("levelExpTrey", ((int)(levelExp)));
		inimigosmortos1 = inimigosmortos;
	}
	
	/// <summary>
	/// Resets experience to 0, adds one level and saves both values.
	/// </summary>
	public void LevelUp ()
	{
		levelExp = 0;
		PlayerPrefs.SetInt("levelExpTrey", ((int)(levelExp)));
		Level += 1;
		PlayerPrefs.SetInt("LevelTrey", ((int)(Level)));
	}
}
