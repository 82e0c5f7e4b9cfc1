/*
 * Drives a player character from either mouse and named input buttons or on-screen touch controls,
 * chosen by the Mouse flag, turning an on-screen analog stick into rigidbody velocity and a
 * yaw-only facing. Awake assigns animation layers and Start finds the stick, buttons and touch
 * areas by object name, which every Update pass then hit-tests and reads. Update runs the
 * per-frame state machine: it clamps health and energy, counts down timers, and starts coroutines
 * for attacks, hook shots, jumps and air dashes. Those coroutines clear shared flags such as
 * control, soco, Jump and airDash after fixed waits. Trigger and collision callbacks handle
 * mounting a horse or bike, damage and pickups, and FixedUpdate turns a kill counter in
 * PlayerPrefs into experience and levels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Shingeki4 : MonoBehaviour
{
	/// <summary>
	/// Stick base texture: the centre of its pixelInset is the stick's screen centre, and half its
	/// width is the largest knob offset.
	/// </summary>
	public Transform Limite;

	/// <summary>
	/// Stick knob texture, moved each frame to follow the pointer and then pulled back inside the
	/// base's radius.
	/// </summary>
	public Transform Analogico;

	/// <summary>
	/// Touch button for the special attack, found by name in Start.
	/// </summary>
	public Transform Botao;

	/// <summary>
	/// Touch button that fires the hook and, while held, keeps the character attached to it.
	/// </summary>
	public Transform Botao2;

	/// <summary>
	/// Touch button that starts or continues the attack combo.
	/// </summary>
	public Transform Botao3;

	/// <summary>
	/// Touch button for jumping on the ground, air dashing in the air, and mounting inside a mount
	/// trigger.
	/// </summary>
	public Transform Botao4;

	public int weaponSelecionado;

	public GameObject Kiblast;

	public GameObject[] Weapon;

	/// <summary>
	/// Spawn point for every attack object and hit effect instantiated by the coroutines.
	/// </summary>
	public GameObject targetkiblast;

	public float kiblastvelocity;

	/// <summary>
	/// Screen position of the mouse or touch currently driving the stick.
	/// </summary>
	public Vector2 PosClique;

	/// <summary>
	/// Screen-space centre of the stick base, derived from a pixelInset that is measured from the
	/// screen centre.
	/// </summary>
	public Vector2 PosLimite;

	public Touch Toque;

	public float distancia;

	/// <summary>
	/// Half the base width in pixels; the knob offset is clamped to this length.
	/// </summary>
	public float raio;

	/// <summary>
	/// Cleared at the start of each stick pass and set only when the pointer is on the touch area,
	/// so a false value recentres the knob.
	/// </summary>
	public bool tocouAnalogico;

	public float MaxAcel;

	/// <summary>
	/// Smoothed result of Move, eased toward its target by deltaTime each frame and back toward
	/// zero when the stick is released.
	/// </summary>
	public float AcelAtual;

	public float MaxRot;

	public float RotAtual;

	/// <summary>
	/// Rate factor for the facing Lerp; Update sets 8 on foot, 3 on the horse, 4 on the bike and 2
	/// during an air dash, and SocoatkFinal sets 7 then 5.
	/// </summary>
	public float rotspeed;

	public float a;

	public float b;

	public float distance;

	public GUITexture anlgc;

	public float radius;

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
	/// Kept within 0 to 100 by Update; an attack costs 5, a hook 3 and an air dash 2, and standing
	/// in ChargeArea adds 8 per second.
	/// </summary>
	public float energia;

	/// <summary>
	/// Set to 100 in Start; each special needs at least 33 and costs 33, so a full bar allows three
	/// (100, 67, 34, then 1 remains).
	/// </summary>
	public float especialenergia;

	public bool soco;

	public GameObject socoatk;

	/// <summary>
	/// Kept within 0 to 3 by Update, written to PlayerPrefs each frame, and the character is
	/// destroyed when it reaches 0.
	/// </summary>
	public float vida;

	public float targetMode;

	/// <summary>
	/// While false, stick input does not set velocity and a jumping character falls with a fixed
	/// vertical speed; the coroutines set it back to true.
	/// </summary>
	public bool control;

	public Color col;

	/// <summary>
	/// Set while a power-up transformation runs; it blocks attacks and hook shots until
	/// transformcolldown runs out.
	/// </summary>
	public bool transforme;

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

	/// <summary>
	/// Kill count read from PlayerPrefs each FixedUpdate.
	/// </summary>
	public int inimigosmortos;

	/// <summary>
	/// Last kill count already turned into experience; any rise above it adds exactly one point per
	/// physics step, however large the rise.
	/// </summary>
	public int inimigosmortos1;

	/// <summary>
	/// Experience toward the next level; passing 30 triggers LevelUp, which resets it to 0.
	/// </summary>
	public float levelExp;

	public float Level;

	public bool AtivarMove;

	public int touchcount;

	public GUITexture area;

	/// <summary>
	/// Selects the input path: true reads the mouse and named input buttons, false reads touches on
	/// the GUI textures.
	/// </summary>
	public bool Mouse;

	public Vector3 vel;

	public Vector3 velocidadeVec;

	public float Velocidade;

	public bool inv;

	/// <summary>
	/// Time left to chain the next hit; once it drops below zero the combo count resets to 0.
	/// </summary>
	public float combotime;

	public float combocooldown;

	/// <summary>
	/// Lockout after each hit; no new attack starts while it is above zero.
	/// </summary>
	public float comboanimtime;

	public float comboanimcooldown;

	/// <summary>
	/// Hit number within the current combo: 1 runs Socoatk and 2 or more run SocoatkFinal, and a
	/// value above combocontlimit is reset to 0 on the next Update.
	/// </summary>
	public int combocont;

	public int combocontlimit;

	public GameObject socoatkFinal;

	public GameObject SocoEffect;

	/// <summary>
	/// While set, collisions between physics layers 8 and 11 are ignored.
	/// </summary>
	public bool Stun;

	public bool atkSp;

	public GameObject AtkSpObj;

	public GameObject AtkSpEffect;

	/// <summary>
	/// Point the hook pulls toward; within 3 units of it FixedUpdate releases the hook.
	/// </summary>
	public Vector3 postofly;

	public float distan;

	/// <summary>
	/// Hooked with the hook above the character, so it is lifted upward each frame.
	/// </summary>
	public bool grudado;

	/// <summary>
	/// Hooked with the hook below the character, so it is driven downward each frame.
	/// </summary>
	public bool grudadoDown;

	public GameObject hook;

	public GameObject hookshoot;

	public GameObject targetHook;

	public GameObject targetHookreto;

	/// <summary>
	/// Set on the frames when a jump starts; while true, Update forces the vertical velocity to
	/// jumpforce, and JumpProp clears it after one second.
	/// </summary>
	public bool Jump;

	public int jumpforce;

	/// <summary>
	/// Extra downward acceleration applied each frame while airControl is set.
	/// </summary>
	public float gravidade;

	/// <summary>
	/// Result of this frame's downward raycast from Downray; it also re-enables control and clears
	/// Jump and airControl.
	/// </summary>
	public bool grounded;

	public bool airControl;

	public GameObject Downray;

	public float raysize;

	public bool disparo;

	/// <summary>
	/// Parent whose children are particle emitters switched on and off with the hook; its position
	/// is also the dash smoke spawn point.
	/// </summary>
	public Transform fumaca;

	public bool soltarfumaca;

	public bool airDash;

	/// <summary>
	/// Riding the horse: movement speed is raised and the blade hidden while set; clearing it
	/// releases the horse reference in Update.
	/// </summary>
	public bool montado;

	public bool Bmontado;

	public GameObject horse;

	public GameObject Bike;

	/// <summary>
	/// True while inside a horse or bike trigger; it blocks attacks, hook shots and jumps, so the
	/// jump button only toggles the mount there.
	/// </summary>
	public bool triggermont;

	/// <summary>
	/// Pull timer set to cooldowncorda by a touch on a hook area; while above zero, puxar drives
	/// the character toward destinationPosition.
	/// </summary>
	public float tempolancarcorda;

	public float cooldowncorda;

	public bool puxar;

	/// <summary>
	/// Layers the touch hook raycast may hit.
	/// </summary>
	public LayerMask layerMask;

	public Vector3 destinationPosition;

	/// <summary>
	/// Two touch regions that aim the pull hook at whatever the touch ray hits.
	/// </summary>
	public GUITexture[] AreaDeToqueHook;

	/// <summary>
	/// Distance to the pull target; under 5 units it stops the pull.
	/// </summary>
	public float distan1;

	public GameObject hookk;

	public GameObject blade;

	public GameObject DashSmoke;

	/// <summary>
	/// Inspector-serialized values replace these defaults after construction.
	/// </summary>
	public Shingeki4()
	{
		Weapon = new GameObject[5];
		radius = 5f;
		AreaDeToqueHook = new GUITexture[2];
	}

	/// <summary>
	/// Each named object must exist in the scene, because GameObject.Find returns null when none
	/// matches and the following property access then throws.
	/// </summary>
	public virtual void Start()
	{
		control = true;
		PlayerPrefs.SetInt("VIDA", (int)vida);
		coin = PlayerPrefs.GetInt("Dinheiro");
		coinSilver = PlayerPrefs.GetInt("DinheiroSilver");
		Limite = GameObject.Find("LimiteAnalogico").transform;
		Analogico = GameObject.Find("analogico").transform;
		Botao = GameObject.Find("Botao1(Special)").transform;
		Botao2 = GameObject.Find("Botao2(Hook)").transform;
		Botao3 = GameObject.Find("Botao3(Attack)").transform;
		Botao4 = GameObject.Find("Botao4(Jump)").transform;
		area = GameObject.Find("AreaDeToque").guiTexture;
		AreaDeToqueHook[0] = GameObject.Find("AreaDeToqueHook").guiTexture;
		AreaDeToqueHook[1] = GameObject.Find("AreaDeToqueHook1").guiTexture;
		weaponSelecionado = PlayerPrefs.GetInt("WeaponSelecionado");
		especialenergia = 100f;
	}

	/// <summary>
	/// In the legacy Animation component higher layers take precedence; the float casts truncate,
	/// so FlyingRasen and StunHit land on layer 2 and Lauch on layer 3.
	/// </summary>
	public virtual void Awake()
	{
		float flyingRasenLayer = 2.8f;
		float stunHitLayer = 2.7f;
		float launchLayer = 3.5f;
		animation["RunNinja"].layer = 1;
		animation["RunNinjaStop"].layer = 4;
		animation["CombatPose"].layer = 0;
		animation["Atk2"].layer = 2;
		animation["flyingAtk_001"].layer = 2;
		animation["flyingStop"].layer = 2;
		animation["AtkSp_002"].layer = 3;
		animation["flyingAtk"].layer = 6;
		animation["FlyingRasen"].layer = (int)flyingRasenLayer;
		animation["StunHit"].layer = (int)stunHitLayer;
		animation["ShurikenTrow"].layer = 3;
		animation["Lauch"].layer = (int)launchLayer;
		animation["flying"].layer = 1;
	}

	public virtual void FixedUpdate()
	{
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
		// Experience rises only after the kill count grows past the value recorded by LevelExpUp.
		if (inimigosmortos > inimigosmortos1) LevelExpUp();
		distan = Vector3.Distance(transform.position, postofly);
		// Getting within 3 units of postofly ends both hook states and destroys the hook.
		if (!(distan >= 3f))
		{
			grudado = false;
			grudadoDown = false;
			UnityEngine.Object.Destroy(hookshoot);
		}
		// LevelUp runs on the physics step after experience reaches 31, for example after 31
		// kill-count rises from 0.
		if (!(levelExp <= 30f))
		{
			LevelUp();
		}
		// Caps the level at 100 and saves the capped value.
		if (!(Level <= 100f))
		{
			Level = 100f;
			PlayerPrefs.SetInt("LevelTrey", (int)Level);
		}
	}

	public virtual void Update()
	{
		PlayerPrefs.SetInt("VIDA", (int)vida);
		RaycastHit rayHit;
		// Hard ceiling: the character is pushed back to height 35 whenever it rises above it.
		if (transform.position.y > 35f)
		{
			transform.position = new Vector3(transform.position.x, 35f, transform.position.z);
		}
		// Grounded only when the ray from Downray along its forward axis hits something within
		// raysize.
		if (Physics.Raycast(Downray.transform.position, Downray.transform.forward, out rayHit, raysize))
		{
			grounded = true;
		}
		else
		{
			grounded = false;
		}
		Debug.DrawRay(Downray.transform.position, Downray.transform.forward * raysize, Color.red);
		if (grudado || grudadoDown || puxar)
		{
			soltarfumaca = true;
			if (soltarfumaca)
			{
				foreach (Transform smoke in fumaca)
				{
					smoke.gameObject.particleEmitter.emit = true;
				}
			}
		}
		// Emitters stop only when nothing hooks or pulls and the character is grounded, so smoke
		// keeps trailing through the air after a release.
		if (!grudado && !grudadoDown && !puxar)
		{
			soltarfumaca = false;
			if (grounded && !soltarfumaca)
			{
				foreach (Transform smoke in fumaca)
				{
					smoke.gameObject.particleEmitter.emit = false;
				}
			}
		}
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
		// Subtracts gravidade times deltaTime from vertical speed every frame; with gravidade 20
		// at 0.02 s that is 0.4 per frame.
		if (airControl)
		{
			Vector3 velocity = rigidbody.velocity;
			velocity.y = rigidbody.velocity.y - Time.deltaTime * gravidade;
			rigidbody.velocity = velocity;
		}
		// Overrides velocity every frame for the dash duration set by AirDash, and takes stick
		// control away.
		if (airDash)
		{
			control = false;
			transform.rigidbody.velocity = transform.forward * investidavelocity;
			rotspeed = 2f;
		}
		if (montado)
		{
			blade.active = false;
			Velocidade = 300f;
			rotspeed = 3f;
		}
		// After dismounting, the horse stops animating and parenting, and the reference is dropped
		// so this runs once.
		if (!montado && horse)
		{
			horse.GetComponent<HorseAnim>().andando = false;
			horse.GetComponent<parentiador>().enabled = false;
			horse = null;
		}
		if (Bmontado)
		{
			blade.active = false;
			Velocidade = 300f;
			rotspeed = 4f;
		}
		if (!Bmontado && Bike)
		{
			Bike.GetComponent<BikeAnim>().andando = false;
			Bike.GetComponent<parentiador>().enabled = false;
			Bike = null;
		}
		// On-foot defaults, applied on every frame with no mount and no dash.
		if (!Bmontado && !montado && !airDash)
		{
			Velocidade = 200f;
			rotspeed = 8f;
			blade.active = true;
		}
		// Clamping happens before the death check, so negative health becomes 0 and destroys the
		// character on the same frame.
		if (!(vida >= 0f))
		{
			vida = 0f;
		}
		if (!(vida <= 3f))
		{
			vida = 3f;
		}
		if (vida == 0f)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		if (!(energia >= 0f))
		{
			energia = 0f;
		}
		if (!(energia <= 100f))
		{
			energia = 100f;
		}
		// Counts the transformation down; when it runs out the flag is cleared and the first
		// object named Chackra(Clone) is destroyed.
		if (transforme)
		{
			if (!(transformcolldown <= 0f))
			{
				transformcolldown -= Time.deltaTime;
			}
			if (!(transformcolldown > 0f))
			{
				transformcolldown = 0f;
				transforme = false;
				GameObject chakra = null;
				if (chakra == null)
				{
					chakra = GameObject.Find("Chackra(Clone)");
				}
				if (chakra)
				{
					UnityEngine.Object.Destroy(chakra);
				}
			}
		}
		// Combo window: once combotime falls below zero the combo count goes back to 0.
		if (!(combotime <= 0f))
		{
			combotime -= Time.deltaTime;
		}
		if (!(combotime >= 0f))
		{
			combotime = 0f;
			combocont = 0;
		}
		if (!(comboanimtime <= 0f))
		{
			comboanimtime -= Time.deltaTime;
		}
		if (!(comboanimtime >= 0f))
		{
			comboanimtime = 0f;
		}
		if (combocont > combocontlimit)
		{
			combocont = 0;
		}
		// Plays the idle pose, or a mounted idle, only when the velocity is exactly zero.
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
		// Picks the attack animation from the combo hit number while a hit is in progress.
		if (soco)
		{
			if (combocont == 1)
			{
				if (grounded)
				{
					animation.CrossFade("Atk2");
				}
				if (!grounded)
				{
					animation.CrossFade("Atk2");
				}
			}
			if (combocont == 2)
			{
				animation.CrossFade("ComboLee_003");
				rigidbody.velocity = transform.forward * 20f;
			}
			if (combocont == 3)
			{
				animation.CrossFade("ComboK_003");
			}
		}
		if (atkSp)
		{
			control = false;
			animation["AtkSp_002"].speed = 2f;
			animation.CrossFade("AtkSp_002");
		}
		if (Mouse)
		{
			Vector2 stickOffset = default(Vector2);
			Vector2 stickDirection = default(Vector2);
			Vector3 hookDirection = default(Vector3);
			// Releasing the mouse button stops the character at once and stops any mount
			// animation.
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
				if (grounded)
				{
					animation.CrossFade("RunNinjaStop");
				}
			}
			// An attack needs no hit in progress, at least 5 energy, no mount trigger, an expired
			// lockout and no transformation; the count rises before the limit check.
			if (Input.GetButtonDown("Attack") && !soco && !(energia < 5f) && !triggermont && !(comboanimtime > 0f) && !transforme)
			{
				combocont++;
				if (combocont <= combocontlimit)
				{
					soco = true;
					if (combocont == 1)
					{
						StartCoroutine(Socoatk());
					}
					if (combocont >= 2)
					{
						StartCoroutine(SocoatkFinal());
					}
				}
			}
			if (Input.GetButtonDown("Special") && !(especialenergia < 33f) && !triggermont && !atkSp)
			{
				atkSp = true;
				StartCoroutine(AtkSpecial());
			}
			if (Input.GetButtonDown("Hook") && !(energia < 3f) && !triggermont && !shadowstep && !transforme)
			{
				disparo = true;
				StartCoroutine(HookShoot());
			}
			// Once the hook reports it has attached and is over 3 units away, holding the button
			// attaches upward or downward depending on whether the hook is above or below.
			if (hookshoot)
			{
				bool grudou = hookshoot.GetComponent<Hook>().grudou;
				if (grudou && !(distan <= 3f) && Input.GetButton("Hook") && !(transform.position.y >= hookshoot.transform.position.y))
				{
					grudado = true;
				}
				if (grudou && !(distan <= 3f) && Input.GetButton("Hook") && !(transform.position.y <= hookshoot.transform.position.y))
				{
					grudadoDown = true;
				}
				if (Input.GetButtonUp("Hook"))
				{
					UnityEngine.Object.Destroy(hookshoot);
					grudado = false;
					grudadoDown = false;
				}
			}
			// On the ground this jumps; in the air it dashes if at least 2 energy remain.
			if (Input.GetButtonDown("JumpP"))
			{
				if (grounded && !triggermont)
				{
					Jump = true;
					StartCoroutine(JumpProp());
				}
				if (!grounded && !(energia < 2f))
				{
					StartCoroutine(AirDash());
				}
			}
			ad = (Transform)GetComponent(typeof(Transform));
			pixelInset = Analogico.guiTexture.pixelInset;
			tocouAnalogico = false;
			// With an 800x480 screen and a base inset at (-300,-200) of size 100, the centre is
			// (150,90).
			PosLimite.x = Screen.width / 2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2f;
			PosLimite.y = Screen.height / 2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2f;
			raio = Limite.guiTexture.pixelInset.width / 2f;
			if (Input.GetMouseButton(0) && area.HitTest(Input.mousePosition))
			{
				animation["RunNinja"].speed = 3f;
				if (!horse && !Bike)
				{
					animation.Play("RunNinja");
				}
				if (montado)
				{
					horse.GetComponent<HorseAnim>().andando = true;
					animation["HorseMont"].speed = 3f;
					animation.Play("HorseMont");
				}
				if (Bmontado)
				{
					Bike.GetComponent<BikeAnim>().andando = true;
					animation["BikeMont"].speed = 2f;
					animation.Play("BikeMont");
				}
				tocouAnalogico = true;
				PosClique = Input.mousePosition;
				distancia = Vector2.Distance(PosClique, PosLimite);
				a = Limite.guiTexture.pixelInset.width / 2f;
				b = Limite.guiTexture.pixelInset.height / 2f;
				Rect insetX = Analogico.guiTexture.pixelInset;
				// Places the knob's inset so that it lines up with the pointer when the knob and
				// base share a width.
				insetX.x = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2f;
				Analogico.guiTexture.pixelInset = insetX;
				Rect insetY = Analogico.guiTexture.pixelInset;
				insetY.y = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2f;
				Analogico.guiTexture.pixelInset = insetY;
				stickOffset = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
				// Offset in pixels, clamped to raio, used to draw the knob and for velocidadeVec
				// signs.
				stickOffset = Vector2.ClampMagnitude(stickOffset, raio);
				stickDirection = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
				// Clamped to raio divided by screen width: with raio 50 on an 800 px screen the
				// length is at most 0.0625, so speed 200 gives 12.5 units per second. Any offset
				// above 0.0625 px already hits this cap, so the stick sets direction more than
				// magnitude.
				stickDirection = Vector2.ClampMagnitude(stickDirection, raio / Screen.width);
				Rect clampedInset = Analogico.guiTexture.pixelInset;
				clampedInset.position = stickOffset + Limite.guiTexture.pixelInset.position;
				Analogico.guiTexture.pixelInset = clampedInset;
				AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2f), Time.deltaTime);
				RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2f), Time.deltaTime);
			}
			// Without a pointer on the area the knob returns to the base and the smoothed values
			// ease toward zero.
			if (!tocouAnalogico)
			{
				Rect resetX = Analogico.guiTexture.pixelInset;
				resetX.x = Limite.guiTexture.pixelInset.position.x;
				Analogico.guiTexture.pixelInset = resetX;
				Rect resetY = Analogico.guiTexture.pixelInset;
				resetY.y = Limite.guiTexture.pixelInset.position.y;
				Analogico.guiTexture.pixelInset = resetY;
				AcelAtual = Mathf.Lerp(AcelAtual, 0f, Time.deltaTime);
				RotAtual = Mathf.Lerp(RotAtual, 0f, Time.deltaTime);
			}
			else if (control)
			{
				// Records only the sign of each stick axis, scaled by Velocidade.
				if (!(stickOffset.x <= 0f))
				{
					velocidadeVec.x = Velocidade * 1f;
				}
				if (!(stickOffset.x >= 0f))
				{
					velocidadeVec.x = Velocidade * -1f;
				}
				if (!(stickOffset.y <= 0f))
				{
					velocidadeVec.y = Velocidade * 1f;
				}
				if (!(stickOffset.y >= 0f))
				{
					velocidadeVec.y = Velocidade * -1f;
				}
				if (!grounded)
				{
					transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade, rigidbody.velocity.y, stickDirection.y * Velocidade);
					// Turns toward velocity plus forward; zeroing the quaternion's x and z parts
					// strips pitch and roll, leaving a turn about the vertical axis.
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), Time.deltaTime * rotspeed);
					Quaternion flatRotation = transform.rotation;
					flatRotation.z = 0f;
					transform.rotation = flatRotation;
					flatRotation = transform.rotation;
					flatRotation.x = 0f;
					transform.rotation = flatRotation;
				}
				if (control && !airDash)
				{
					transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade, rigidbody.velocity.y, stickDirection.y * Velocidade);
					vel = new Vector3(stickOffset.x, 0f, stickOffset.y);
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), Time.deltaTime * rotspeed);
					Quaternion flatRotation = transform.rotation;
					flatRotation.z = 0f;
					transform.rotation = flatRotation;
					flatRotation = transform.rotation;
					flatRotation.x = 0f;
					transform.rotation = flatRotation;
				}
			}
			if (Jump)
			{
				animation.Stop("RunNinja");
				animation.CrossFade("flying");
				control = false;
				// Keeps the stick's horizontal velocity and forces vertical speed to jumpforce
				// every frame until JumpProp clears Jump.
				transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade, jumpforce, stickDirection.y * Velocidade);
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), Time.deltaTime * rotspeed);
				Quaternion flatRotation = transform.rotation;
				flatRotation.z = 0f;
				transform.rotation = flatRotation;
				flatRotation = transform.rotation;
				flatRotation.x = 0f;
				transform.rotation = flatRotation;
			}
			if (!Jump && !control)
			{
				Vector3 fallVelocity = rigidbody.velocity;
				// Vertical speed is replaced, not reduced, by gravidade times deltaTime.
				fallVelocity.y = gravidade * Time.deltaTime;
				rigidbody.velocity = fallVelocity;
			}
			if (grudado)
			{
				animation.CrossFade("flying");
				rigidbody.constraints = RigidbodyConstraints.None;
				gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
				// Used only for facing; the velocity itself is a fixed 5 forward plus 15 up.
				hookDirection = (postofly - transform.position).normalized * 25f;
				transform.rigidbody.velocity = transform.forward * 5f + transform.up * 15f;
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(hookDirection), Time.deltaTime * rotspeed);
				Quaternion flatRotation = transform.rotation;
				flatRotation.z = 0f;
				transform.rotation = flatRotation;
				flatRotation = transform.rotation;
				flatRotation.x = 0f;
				transform.rotation = flatRotation;
			}
			if (!grudado && !grounded && grudadoDown)
			{
				grudado = false;
				transform.rigidbody.velocity = transform.forward * 5f + transform.up * -15f;
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(transform.forward), Time.deltaTime * rotspeed);
				Quaternion flatRotation = transform.rotation;
				flatRotation.z = 0f;
				transform.rotation = flatRotation;
				flatRotation = transform.rotation;
				flatRotation.x = 0f;
				transform.rotation = flatRotation;
			}
			if (puxar)
			{
				// Moves at 25 units per second straight toward the hit point while the pull lasts.
				Vector3 pullVelocity = (destinationPosition - transform.position).normalized * 25f;
				transform.rigidbody.velocity = pullVelocity;
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pullVelocity), Time.deltaTime * rotspeed);
				Quaternion flatRotation = transform.rotation;
				flatRotation.z = 0f;
				transform.rotation = flatRotation;
				flatRotation = transform.rotation;
				flatRotation.x = 0f;
				transform.rotation = flatRotation;
			}
		}
		else
		{
			Vector2 stickOffset = default(Vector2);
			Vector2 stickDirection = default(Vector2);
			Vector3 hookDirection = default(Vector3);
			// Each indexed touch is tested together with the outer touch, so an action needs both
			// positions to fall on the same button.
			foreach (Touch touch in Input.touches)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					if (Botao2.guiTexture.HitTest(Input.GetTouch(i).position))
					{
						if (Input.GetTouch(i).phase == TouchPhase.Began && Botao2.guiTexture.HitTest(touch.position) && !triggermont && !shadowstep && !(energia < 3f) && control)
						{
							disparo = true;
							StartCoroutine(HookShoot());
						}
						if (hookshoot)
						{
							bool grudou = hookshoot.GetComponent<Hook>().grudou;
							if (grudou && !(distan <= 3f) && Input.GetTouch(i).phase == TouchPhase.Stationary && Botao2.guiTexture.HitTest(touch.position) && !(transform.position.y >= hookshoot.transform.position.y))
							{
								grudado = true;
							}
							if (grudou && !(distan <= 3f) && Input.GetTouch(i).phase == TouchPhase.Stationary && Botao2.guiTexture.HitTest(touch.position) && !(transform.position.y <= hookshoot.transform.position.y))
							{
								grudadoDown = true;
							}
							if (Input.GetTouch(i).phase == TouchPhase.Ended && Botao2.guiTexture.HitTest(touch.position))
							{
								UnityEngine.Object.Destroy(hookshoot);
								grudado = false;
								grudadoDown = false;
							}
						}
					}
					if (Botao3.guiTexture.HitTest(Input.GetTouch(i).position))
					{
						if (Input.GetTouch(i).phase == TouchPhase.Began && Botao3.guiTexture.HitTest(touch.position) && !(energia < 5f) && !triggermont && !soco && !(comboanimtime > 0f) && !transforme)
						{
							combocont++;
							if (combocont <= combocontlimit)
							{
								soco = true;
								if (combocont == 1)
								{
									StartCoroutine(Socoatk());
								}
								if (combocont >= 2)
								{
									StartCoroutine(SocoatkFinal());
								}
							}
						}
					}
					if (Botao.guiTexture.HitTest(Input.GetTouch(i).position) && Input.GetTouch(i).phase == TouchPhase.Began && Botao.guiTexture.HitTest(touch.position) && !triggermont && !(especialenergia < 33f) && control && !atkSp)
					{
						atkSp = true;
						StartCoroutine(AtkSpecial());
					}
					if (Botao4.guiTexture.HitTest(Input.GetTouch(i).position) && Input.GetTouch(i).phase == TouchPhase.Began && Botao4.guiTexture.HitTest(touch.position))
					{
						if (grounded && control && !triggermont)
						{
							Jump = true;
							StartCoroutine(JumpProp());
						}
						if (!grounded && !(energia < 2f))
						{
							StartCoroutine(AirDash());
						}
					}
				}
			}
			foreach (Touch touch in Input.touches)
			{
				for (int j = 0; j < Input.touchCount; j++)
				{
					Ray touchRay = Camera.main.ScreenPointToRay(Input.GetTouch(j).position);
					// A began touch in a hook area casts a camera ray through the layer mask; a
					// hit sets the pull target, arms the pull timer and spawns the hook marker
					// there.
					if (AreaDeToqueHook[0].guiTexture.HitTest(Input.GetTouch(j).position) && Input.GetTouch(j).phase == TouchPhase.Began && AreaDeToqueHook[0].guiTexture.HitTest(touch.position) && !triggermont && !(energia < 3f) && !puxar && Physics.Raycast(touchRay, out rayHit, float.PositiveInfinity, layerMask))
					{
						destinationPosition = rayHit.point;
						tempolancarcorda = cooldowncorda;
						Debug.Log(rayHit.collider.name);
						UnityEngine.Object.Instantiate(hookk, destinationPosition, transform.rotation);
					}
					if (AreaDeToqueHook[1].guiTexture.HitTest(Input.GetTouch(j).position) && Input.GetTouch(j).phase == TouchPhase.Began && AreaDeToqueHook[1].guiTexture.HitTest(touch.position) && !triggermont && !(energia < 3f) && !puxar && Physics.Raycast(touchRay, out rayHit, float.PositiveInfinity, layerMask))
					{
						destinationPosition = rayHit.point;
						tempolancarcorda = cooldowncorda;
						Debug.Log(rayHit.collider.name);
						UnityEngine.Object.Instantiate(hookk, destinationPosition, transform.rotation);
					}
				}
			}
			// With cooldowncorda 1.5 the pull lasts up to 1.5 seconds, or ends sooner once the
			// character is within 5 units of the target.
			distan1 = Vector3.Distance(transform.position, destinationPosition);
			if (!(tempolancarcorda <= 0f))
			{
				tempolancarcorda -= Time.deltaTime;
			}
			if (!(tempolancarcorda <= 0f))
			{
				puxar = true;
			}
			if (!(tempolancarcorda >= 0f))
			{
				tempolancarcorda = 0f;
				puxar = false;
			}
			if (!(distan1 >= 5f))
			{
				puxar = false;
			}
			if (!puxar)
			{
				tempolancarcorda = 0f;
			}
			ad = (Transform)GetComponent(typeof(Transform));
			pixelInset = Analogico.guiTexture.pixelInset;
			tocouAnalogico = false;
			PosLimite.x = Screen.width / 2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2f;
			PosLimite.y = Screen.height / 2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2f;
			raio = Limite.guiTexture.pixelInset.width / 2f;
			foreach (Touch touch in Input.touches)
			{
				for (int k = 0; k < Input.touchCount; k++)
				{
					// Only touches on the movement area count, and Input.GetMouseButton(0) must
					// also report a press.
					if (!Input.GetMouseButton(0) || !area.HitTest(Input.GetTouch(k).position))
					{
						continue;
					}
					animation["RunNinja"].speed = 3f;
					if (!horse && !Bike)
					{
						animation.Play("RunNinja");
					}
					if (montado)
					{
						horse.GetComponent<HorseAnim>().andando = true;
						horse.GetComponent<HorseAnim>().andando = true;
						animation["HorseMont"].speed = 3f;
						animation.Play("HorseMont");
					}
					if (Bmontado)
					{
						Bike.GetComponent<BikeAnim>().andando = true;
						animation["BikeMont"].speed = 2f;
						animation.Play("BikeMont");
					}
					tocouAnalogico = true;
					PosClique = Input.GetTouch(k).position;
					distancia = Vector2.Distance(PosClique, PosLimite);
					a = Limite.guiTexture.pixelInset.width / 2f;
					b = Limite.guiTexture.pixelInset.height / 2f;
					Rect insetX = Analogico.guiTexture.pixelInset;
					insetX.x = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2f;
					Analogico.guiTexture.pixelInset = insetX;
					Rect insetY = Analogico.guiTexture.pixelInset;
					insetY.y = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2f;
					Analogico.guiTexture.pixelInset = insetY;
					stickOffset = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
					stickOffset = Vector2.ClampMagnitude(stickOffset, raio);
					stickDirection = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
					stickDirection = Vector2.ClampMagnitude(stickDirection, raio / Screen.width);
					Rect clampedInset = Analogico.guiTexture.pixelInset;
					clampedInset.position = stickOffset + Limite.guiTexture.pixelInset.position;
					Analogico.guiTexture.pixelInset = clampedInset;
					Debug.Log(PosLimite);
					Debug.Log(PosClique);
					AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2f), Time.deltaTime);
					RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2f), Time.deltaTime);
				}
			}
				if (!tocouAnalogico)
				{
					Rect resetX = Analogico.guiTexture.pixelInset;
					resetX.x = Limite.guiTexture.pixelInset.position.x;
					Analogico.guiTexture.pixelInset = resetX;
					Rect resetY = Analogico.guiTexture.pixelInset;
					resetY.y = Limite.guiTexture.pixelInset.position.y;
					Analogico.guiTexture.pixelInset = resetY;
					AcelAtual = Mathf.Lerp(AcelAtual, 0f, Time.deltaTime);
					RotAtual = Mathf.Lerp(RotAtual, 0f, Time.deltaTime);
				}
				else if (control)
				{
					if (!(stickOffset.x <= 0f))
					{
						velocidadeVec.x = Velocidade * 1f;
					}
					if (!(stickOffset.x >= 0f))
					{
						velocidadeVec.x = Velocidade * -1f;
					}
					if (!(stickOffset.y <= 0f))
					{
						velocidadeVec.y = Velocidade * 1f;
					}
					if (!(stickOffset.y >= 0f))
					{
						velocidadeVec.y = Velocidade * -1f;
					}
					if (!grounded)
					{
						transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade, rigidbody.velocity.y, stickDirection.y * Velocidade);
						transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), Time.deltaTime * rotspeed);
						Quaternion flatRotation = transform.rotation;
						flatRotation.z = 0f;
						transform.rotation = flatRotation;
						flatRotation = transform.rotation;
						flatRotation.x = 0f;
						transform.rotation = flatRotation;
					}
					if (control && !airDash)
					{
						transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade, rigidbody.velocity.y, stickDirection.y * Velocidade);
						vel = new Vector3(stickOffset.x, 0f, stickOffset.y);
						transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), Time.deltaTime * rotspeed);
						Quaternion flatRotation = transform.rotation;
						flatRotation.z = 0f;
						transform.rotation = flatRotation;
						flatRotation = transform.rotation;
						flatRotation.x = 0f;
						transform.rotation = flatRotation;
					}
				}
				// Looks up the touch at the index held in the touchcount field.
				if (Input.GetMouseButtonUp(0) && area.HitTest(Input.GetTouch(touchcount).position))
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
					if (grounded)
					{
						animation.CrossFade("RunNinjaStop");
					}
				}
			if (Jump)
			{
				animation.Stop("RunNinja");
				animation.CrossFade("flying");
				control = false;
				transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade, jumpforce, stickDirection.y * Velocidade);
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity + transform.forward), Time.deltaTime * rotspeed);
				Quaternion flatRotation = transform.rotation;
				flatRotation.z = 0f;
				transform.rotation = flatRotation;
				flatRotation = transform.rotation;
				flatRotation.x = 0f;
				transform.rotation = flatRotation;
			}
			if (!Jump && !control)
			{
				Vector3 fallVelocity = rigidbody.velocity;
				fallVelocity.y = gravidade * Time.deltaTime;
				rigidbody.velocity = fallVelocity;
			}
			if (grudado)
			{
				animation.CrossFade("flying");
				rigidbody.constraints = RigidbodyConstraints.None;
				gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
				hookDirection = (postofly - transform.position).normalized * 25f;
				transform.rigidbody.velocity = transform.forward * 5f + transform.up * 15f;
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(hookDirection), Time.deltaTime * rotspeed);
				Quaternion flatRotation = transform.rotation;
				flatRotation.z = 0f;
				transform.rotation = flatRotation;
				flatRotation = transform.rotation;
				flatRotation.x = 0f;
				transform.rotation = flatRotation;
			}
			if (!grudado && !grounded && grudadoDown)
			{
				grudado = false;
				transform.rigidbody.velocity = transform.forward * 5f + transform.up * -15f;
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(transform.forward), Time.deltaTime * rotspeed);
				Quaternion flatRotation = transform.rotation;
				flatRotation.z = 0f;
				transform.rotation = flatRotation;
				flatRotation = transform.rotation;
				flatRotation.x = 0f;
				transform.rotation = flatRotation;
			}
			if (puxar)
			{
				// The touch pull moves 20 toward the target plus 10 upward, unlike the mouse
				// branch's straight 25.
				Vector3 pullDirection = (destinationPosition - transform.position).normalized * 20f;
				transform.rigidbody.velocity = transform.up * 10f + pullDirection;
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pullDirection), Time.deltaTime * rotspeed);
				Quaternion flatRotation = transform.rotation;
				flatRotation.z = 0f;
				transform.rotation = flatRotation;
				flatRotation = transform.rotation;
				flatRotation.x = 0f;
				transform.rotation = flatRotation;
			}
		}
	}

	/// <summary>
	/// Normalised vertical offset times MaxAcel: with PosMy 140, PosAy 90 and TamA 50 the result is
	/// 1 times MaxAcel.
	/// </summary>
	public virtual float Move(float PosMy, float PosAy, float TamA)
	{
		return (PosMy - PosAy) / TamA * MaxAcel;
	}

	/// <summary>
	/// Same scaling as Move, for the horizontal axis and MaxRot.
	/// </summary>
	public virtual float Rot(float PosMx, float PosAx, float TamA)
	{
		return (PosMx - PosAx) / TamA * MaxRot;
	}

	/// <summary>
	/// Keeps endPoint within maxDistance of midPoint: with midPoint (0,0), endPoint (6,8) and
	/// maxDistance 5, the result is (3,4).
	/// </summary>
	public virtual Vector2 GetConstrainedPosition(Vector2 midPoint, Vector2 endPoint)
	{
		dist = Vector2.Distance(midPoint, endPoint);
		Vector2 result = default(Vector2);
		if (!(Vector2.Distance(midPoint, endPoint) <= maxDistance))
		{
			dirVector = endPoint - midPoint;
			dirVector.Normalize();
			result = dirVector * maxDistance + midPoint;
		}
		else
		{
			result = endPoint;
		}
		return result;
	}

	public virtual void OnTriggerEnter(Collider hit)
	{
		// An enemy attack trigger stuns the character and removes one health point.
		if (hit.gameObject.tag == "EnemyAtaqueColisor")
		{
			animation.CrossFade("StunHit");
			StartCoroutine(StunHit());
			vida -= 1f;
		}
	}

	public virtual void OnTriggerStay(Collider hit)
	{
		// Energy refills at 8 per second while the character stays in the charge area.
		if (hit.gameObject.name == "ChargeArea")
		{
			energia += Time.deltaTime * 8f;
		}
		if (hit.gameObject.name == "HorseTrigger")
		{
			triggermont = true;
			// Toggles riding and binds the horse that owns this trigger; Update's jump is blocked
			// here by triggermont.
			if (Input.GetButtonDown("JumpP") && !soco)
			{
				montado = !montado;
				horse = hit.gameObject.transform.parent.gameObject;
				horse.GetComponent<HorseAnim>().andando = true;
				horse.GetComponent<parentiador>().enabled = true;
			}
			foreach (Touch touch in Input.touches)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					if (Botao4.guiTexture.HitTest(Input.GetTouch(i).position) && Input.GetTouch(i).phase == TouchPhase.Began && Botao4.guiTexture.HitTest(touch.position) && grounded && control)
					{
						montado = !montado;
						horse = hit.gameObject.transform.parent.gameObject;
						horse.GetComponent<HorseAnim>().andando = true;
						horse.GetComponent<parentiador>().enabled = true;
					}
				}
			}
		}
		// Anything other than the bike trigger ends the method here.
		if (!(hit.gameObject.name == "BikeTrigger"))
		{
			return;
		}
		triggermont = true;
		if (Input.GetButtonDown("JumpP") && !soco)
		{
			Bmontado = !Bmontado;
			Bike = hit.gameObject.transform.parent.gameObject;
			Bike.GetComponent<BikeAnim>().andando = true;
			Bike.GetComponent<parentiador>().enabled = true;
		}
		foreach (Touch touch in Input.touches)
		{
			for (int j = 0; j < Input.touchCount; j++)
			{
				if (Botao4.guiTexture.HitTest(Input.GetTouch(j).position) && Input.GetTouch(j).phase == TouchPhase.Began && Botao4.guiTexture.HitTest(touch.position) && grounded && control)
				{
					Bmontado = !Bmontado;
					Bike = hit.gameObject.transform.parent.gameObject;
					Bike.GetComponent<BikeAnim>().andando = true;
					Bike.GetComponent<parentiador>().enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// Leaving either mount trigger re-enables jumping, attacks and hooks.
	/// </summary>
	public virtual void OnTriggerExit(Collider hit)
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
	/// Touching an enemy zeroes vertical speed, which keeps the character from riding up onto it.
	/// </summary>
	public virtual void OnCollisionStay(Collision collision)
	{
		if (collision.gameObject.tag == "Enemy")
		{
			Vector3 velocity = rigidbody.velocity;
			velocity.y = 0f;
			rigidbody.velocity = velocity;
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Enemy")
		{
			Vector3 velocity = rigidbody.velocity;
			velocity.y = 0f;
			rigidbody.velocity = velocity;
		}
		if (collision.gameObject.tag == "EnemyAtaqueColisor")
		{
			animation.CrossFade("StunHit");
			StartCoroutine(StunHit());
			vida -= 1f;
		}
		if (collision.gameObject.name == "HeartObj(Clone)")
		{
			vida += 1f;
			UnityEngine.Object.Destroy(collision.gameObject);
		}
		// A power-up starts a transformation only if none is running, but is consumed either way.
		if (collision.gameObject.name == "PowerUp(Clone)")
		{
			if (!transforme)
			{
				Transformation();
				transforme = true;
			}
			UnityEngine.Object.Destroy(collision.gameObject);
		}
		// Each coin pickup is saved to PlayerPrefs at once.
		if (collision.gameObject.name == "Coin(Clone)")
		{
			coin++;
			PlayerPrefs.SetInt("Dinheiro", coin);
			UnityEngine.Object.Destroy(collision.gameObject);
		}
		if (collision.gameObject.name == "CoinSilver(Clone)")
		{
			coinSilver++;
			PlayerPrefs.SetInt("DinheiroSilver", coinSilver);
			UnityEngine.Object.Destroy(collision.gameObject);
		}
	}

	/// <summary>
	/// After targetMode seconds this spends 60 energy, lunges forward and raises speed for one
	/// second.
	/// </summary>
	public virtual IEnumerator Investidaatk()
	{
		yield return new WaitForSeconds(targetMode);
		energia -= 60f;
		UnityEngine.Object.Instantiate(investieffect, targetkiblast.transform.position, targetkiblast.transform.rotation);
		inv = true;
		Velocidade = 300f;
		rigidbody.velocity = transform.forward * investidavelocity;
		investida = false;
		yield return new WaitForSeconds(1f);
		inv = false;
		Velocidade = 200f;
	}

	public virtual IEnumerator Cannon()
	{
		transformcolldown = 0f;
		yield return new WaitForSeconds(targetMode);
		control = false;
		energia -= 60f;
		int i = 0;
		// The loop body runs once, spawning one effect after 0.7 seconds.
		while (i < 1)
		{
			yield return new WaitForSeconds(0.7f);
			UnityEngine.Object.Instantiate(investieffect, targetkiblast.transform.position, targetkiblast.transform.rotation);
			i++;
		}
		investida = false;
		yield return new WaitForSeconds(0.3f);
		control = true;
	}

	/// <summary>
	/// The hook object becomes hookshoot, which Update inspects for attachment; disparo keeps the
	/// launch animation playing for 0.7 seconds.
	/// </summary>
	public virtual IEnumerator HookShoot()
	{
		yield return new WaitForSeconds(targetMode);
		energia -= 3f;
		GameObject hs = (GameObject)UnityEngine.Object.Instantiate(hook, targetHook.transform.position, targetHook.transform.rotation);
		hookshoot = hs;
		yield return new WaitForSeconds(0.7f);
		disparo = false;
	}

	public virtual IEnumerator kiexpansion()
	{
		transformcolldown = 0f;
		yield return new WaitForSeconds(targetMode);
		energia -= 60f;
		yield return new WaitForSeconds(0.3f);
		UnityEngine.Object.Instantiate(kiexpansionatk, targetkiblast.transform.position, transform.rotation);
		Velocidade = 300f;
		yield return new WaitForSeconds(0.5f);
		kiexp = false;
		Velocidade = 200f;
		rigidbody.velocity = Vector3.zero;
		yield return new WaitForSeconds(0.3f);
	}

	/// <summary>
	/// First hit: control is lost for 0.9 seconds, and the hit object spawns after 0.4 seconds,
	/// when soco clears so a further press can continue the combo.
	/// </summary>
	public virtual IEnumerator Socoatk()
	{
		control = false;
		combotime = combocooldown;
		comboanimtime = comboanimcooldown;
		energia -= 5f;
		yield return new WaitForSeconds(0.4f);
		UnityEngine.Object.Instantiate(socoatk, targetkiblast.transform.position, transform.rotation);
		UnityEngine.Object.Instantiate(SocoEffect, targetkiblast.transform.position, transform.rotation);
		soco = false;
		yield return new WaitForSeconds(0.5f);
		control = true;
	}

	/// <summary>
	/// Later combo hits leave control as it is, spawn the finishing hit after 0.5 seconds and stop
	/// the character.
	/// </summary>
	public virtual IEnumerator SocoatkFinal()
	{
		rotspeed = 7f;
		combotime = combocooldown;
		comboanimtime = comboanimcooldown;
		UnityEngine.Object.Instantiate(SocoEffect, targetkiblast.transform.position, transform.rotation);
		yield return new WaitForSeconds(0.5f);
		UnityEngine.Object.Instantiate(socoatkFinal, targetkiblast.transform.position, transform.rotation);
		rotspeed = 5f;
		rigidbody.velocity = Vector3.zero;
		soco = false;
	}

	/// <summary>
	/// Control returns after 0.3 seconds, while the stun collision rule stays in force for one
	/// second in total.
	/// </summary>
	public virtual IEnumerator StunHit()
	{
		control = false;
		Stun = true;
		yield return new WaitForSeconds(0.3f);
		control = true;
		yield return new WaitForSeconds(0.7f);
		Stun = false;
	}

	/// <summary>
	/// Two hits 0.4 seconds apart, each spawning an effect and pushing the character back at 5;
	/// atkSp clears after about one second.
	/// </summary>
	public virtual IEnumerator AtkSpecial()
	{
		especialenergia -= 33f;
		Jump = false;
		yield return new WaitForSeconds(0.5f);
		UnityEngine.Object.Instantiate(AtkSpEffect, targetkiblast.transform.position, transform.rotation);
		rigidbody.velocity = transform.forward * -5f;
		UnityEngine.Object.Instantiate(AtkSpObj, targetkiblast.transform.position, transform.rotation);
		yield return new WaitForSeconds(0.4f);
		UnityEngine.Object.Instantiate(AtkSpEffect, targetkiblast.transform.position, transform.rotation);
		rigidbody.velocity = transform.forward * -5f;
		UnityEngine.Object.Instantiate(AtkSpObj, targetkiblast.transform.position, transform.rotation);
		yield return new WaitForSeconds(0.1f);
		atkSp = false;
		control = true;
		rigidbody.velocity = Vector3.zero;
	}

	/// <summary>
	/// Jump stays set for one second; after that, gravity from airControl takes over until the
	/// character is grounded.
	/// </summary>
	public virtual IEnumerator JumpProp()
	{
		rigidbody.constraints = RigidbodyConstraints.None;
		gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		yield return new WaitForSeconds(1f);
		Jump = false;
		control = true;
		airControl = true;
	}

	/// <summary>
	/// The dash lasts 0.25 seconds, then velocity is halved and stick control returns.
	/// </summary>
	public virtual IEnumerator AirDash()
	{
		energia -= 2f;
		Jump = false;
		airDash = true;
		UnityEngine.Object.Instantiate(DashSmoke, fumaca.position, transform.rotation);
		yield return new WaitForSeconds(0.25f);
		animation.CrossFade("flyingStop");
		airDash = false;
		rigidbody.velocity = rigidbody.velocity / 2f;
		control = true;
		airControl = true;
	}

	/// <summary>
	/// For two seconds layers 8 and 9 ignore each other and speed is raised, at a cost of 20
	/// energy.
	/// </summary>
	public virtual IEnumerator ShadowStep()
	{
		yield return new WaitForSeconds(targetMode);
		Physics.IgnoreLayerCollision(8, 9, true);
		energia -= 20f;
		UnityEngine.Object.Instantiate(Shadowstepobj, transform.position, transform.rotation);
		Velocidade = 300f;
		yield return new WaitForSeconds(2f);
		Velocidade = 200f;
		shadowstep = false;
		rigidbody.velocity = Vector3.zero;
		Physics.IgnoreLayerCollision(8, 9, false);
	}

	/// <summary>
	/// Starts the countdown that Update uses to end the transformation.
	/// </summary>
	public virtual void Transformation()
	{
		transformcolldown = tcTime;
		UnityEngine.Object.Instantiate(aura, transform.position, transform.rotation);
		transforme = true;
	}

	public virtual void LevelExpUp()
	{
		// Each call adds one point, so a kill-count jump of several counts as one.
		levelExp += 1f;
		PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
		inimigosmortos1 = inimigosmortos;
	}

	/// <summary>
	/// Saves the reset experience and the new level.
	/// </summary>
	public virtual void LevelUp()
	{
		levelExp = 0f;
		PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
		Level += 1f;
		PlayerPrefs.SetInt("LevelTrey", (int)Level);
	}
}
