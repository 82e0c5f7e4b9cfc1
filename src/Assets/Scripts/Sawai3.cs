/*
 * Drives a Unity player character: each frame Update reads either mouse and button input or
 * touches on on-screen GUITexture buttons, starts attack, dash and transformation coroutines, and
 * turns a virtual joystick drag into rigidbody velocity and facing. Update and the coroutines
 * share boolean flags (soco, kame, investida, kiexp, shadowstep, transforme, Stun, control) that
 * block new input and pick which animation is crossfaded. Update counts down energia, combocont
 * and several timers. Collisions change health, currency and transformation state. FixedUpdate
 * turns a kill count read from PlayerPrefs into experience and levels, which it writes back to
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Sawai3 : MonoBehaviour {
	public Transform Limite;
	public Transform Analogico;
	public Transform Botao;
	public Transform Botao2;
	public Transform Botao3;
	public Transform Botao4;
	public int weaponSelecionado;
	public GameObject Kiblast;
	/// <summary>
	/// Indexed by weaponSelecionado in KiBlast, so the saved selection must be a valid index into
	/// this array.
	/// </summary>
	public GameObject[] Weapon = new GameObject[5];
	
	/// <summary>
	/// Spawn point for projectiles, punches and dash effects; several coroutines read its
	/// transform, so it must be assigned.
	/// </summary>
	public GameObject targetkiblast;
	public float kiblastvelocity;
	public Vector2 PosClique;
	/// <summary>
	/// Screen-pixel centre of the joystick base, recomputed each frame from Limite's pixelInset.
	/// </summary>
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
	
	public float a; // raio pixel
	public float b; // raio pixel
	
	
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
	/// Energy pool kept within 0..100 by Update and refilled at 4 per second; attacks need more
	/// than 20 or 60 to start.
	/// </summary>
	public float energia;
	
	public bool soco;
	public GameObject socoatk;
	
	/// <summary>
	/// Health, clamped to 0..3 in Update; the object is destroyed when it reaches 0.
	/// </summary>
	public float vida;
	/// <summary>
	/// Used only as the first wait, in seconds, of several attack coroutines.
	/// </summary>
	public float targetMode;
	/// <summary>
	/// While false, Update zeroes velocity unless a punch is running, and the joystick does not
	/// steer.
	/// </summary>
	public bool control;
	
	public Color col;
	
	public bool transforme;
	/// <summary>
	/// Seconds left in the transformed state; set from tcTime by Transformation and counted down in
	/// Update.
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
	/// <summary>
	/// Last kill count already turned into experience, so each rise in the saved count is noticed
	/// once.
	/// </summary>
	public int inimigosmortos1;
	
	public float levelExp;
	public float Level;
	
	public bool AtivarMove;
	public int touchcount;
	public GUITexture area;
	
	//-------------------
	public bool Mouse;
	public Vector3 vel;
	public Vector3 velocidadeVec;
	/// <summary>
	/// Movement speed; ShadowStep and Investidaatk raise it to 300 and then set it to 200, whatever
	/// it was before.
	/// </summary>
	public float Velocidade;
	
	public bool inv;
	
	//====Combos====//
	public float combotime;
	public float combocooldown;
	
	public float comboanimtime;
	public float comboanimcooldown;
	/// <summary>
	/// Step in the current combo; 1 starts Socoatk, 2 or more start SocoatkFinal, and Update resets
	/// it when the combo window runs out.
	/// </summary>
	public int combocont;
	public int combocontlimit;
	public GameObject socoatkFinal;
	public GameObject socoatkFinaleffect;
	
	
	//-----------------
	
	
	public bool Stun;
	
	
	
	/// <summary>
	/// The scene must contain objects with these exact names, or the .transform and .guiTexture
	/// reads fail with null references.
	/// </summary>
	public virtual void Start () {
		control = true;
		
		// Saves health before the first Update so other readers of the VIDA key see it from the
		// start.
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
	
	/// <summary>
	/// The (int) casts truncate, so 2.10 through 2.70 all become layer 2, the same layer as
	/// ComboHaku; walking stays on 0 and the throw sits on 3, above them.
	/// </summary>
	public virtual void Awake () {
		float combo1 = 2.10f;
		float combo2 = 2.20f;
		float combo3 = 2.30f;
		float combo4 = 2.40f;
		float combo5 = 2.50f;
		float iceSlide = 2.60f;
		float stunHit = 2.70f;
		
		animation["andar_001"].layer = 0;
	    animation["ComboHaku"].layer = 2;
		animation["ComboHaku_001"].layer = (int)combo1;
		animation["ComboK_002"].layer = (int)combo2;
		animation["ComboK_003"].layer = (int)combo3;
		animation["ComboK_004"].layer = (int)combo4;
		animation["ComboK_005"].layer = (int)combo5;
		animation["HakuIceSlide"].layer = (int)iceSlide;
		animation["StunHit"].layer = (int)stunHit;
		animation["ShurikenTrow"].layer = 3;
	}
	
	/// <summary>
	/// One experience point is added per physics step in which the saved kill count has risen, no
	/// matter how much it rose: going from 4 to 7 kills adds 1. Experience over 30 triggers
	/// LevelUp, so 31 increments make one level.
	/// </summary>
	public virtual void FixedUpdate()
	{
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
		if (inimigosmortos > inimigosmortos1) LevelExpUp();
		if(levelExp > 30)
		{
			LevelUp();
		}
			
		// Level is capped at 100 and the capped value is saved.
		if(Level > 100)
		{
			Level = 100f;
			PlayerPrefs.SetInt("LevelTrey", (int)Level);
		}
			
	}
	
	public virtual void Update () {
		// The value is saved before the clamp below, so a frame can store a value outside 0..3.
		PlayerPrefs.SetInt("VIDA", (int)vida);
		
		if(vida < 0)
			vida = 0f;
		if(vida > 3)
			vida = 3f;
		
		if(vida == 0)
		{
			Destroy(gameObject);	
		}
		
		// Regeneration of 4 per second takes energia from 0 to the transformation threshold of 60
		// in 15 seconds.
		energia +=  Time.deltaTime * 4;
		if(energia < 0)
			energia = 0;
		if(energia > 100)
			energia = 100;
		


		// When the countdown reaches zero the transformed state ends and the first object named
		// Chackra(Clone) that GameObject.Find returns is destroyed.
		if(transforme)
		{
			if(transformcolldown > 0)
				transformcolldown -=  Time.deltaTime;
			if(transformcolldown <= 0)
			{
				transformcolldown = 0;
				transforme = false;

				GameObject go = null;

				if(go == null)
					go = GameObject.Find("Chackra(Clone)");
				if(go)
					Destroy(go);
			}
		}
		
		//Combos
		if(combotime > 0)
			combotime -=  Time.deltaTime;
		// When the combo window passes zero, the combo count restarts, so a press after the window
		// begins again at step 1.
		if(combotime < 0)
		{
			combotime = 0f;
			combocont = 0;
		}

		if(comboanimtime > 0)
			comboanimtime -= Time.deltaTime;
		if(comboanimtime < 0)
			comboanimtime = 0;
		
		// A press past the limit increments combocont without starting an attack; this line puts
		// it back to 0 in the next frame.
		if(combocont > combocontlimit)
			combocont = 0;
		
		

		// Idle pose whenever the body is fully at rest; the flag-driven crossfades below can
		// override it in the same frame.
		if(rigidbody.velocity == Vector3.zero)
			animation.CrossFade("CombatPose_002");
		
		// Re-applied every frame, so collisions between layers 8 and 11 are ignored exactly while
		// Stun is set.
		if(Stun)
		{
			Physics.IgnoreLayerCollision(8, 11, true);	
		}else
		{
			Physics.IgnoreLayerCollision(8, 11, false);	
		}
		
		
		if(kame)
		{
			animation.CrossFade("ShurikenTrow");	
		}
		
		if(investida)
		{
			animation.CrossFade("HakuIceSlide");

		}
		if(kiexp)
		{
			animation.CrossFade("HakuIceZone");	

		}
		// Pushes the body forward each frame for as long as ShadowStep keeps the flag set.
		if(shadowstep)
		{
			rigidbody.velocity = (transform.forward * investidavelocity);	
			animation.CrossFade("chackrabackdash");
		}
		
		if (!control && !soco)
		{
			rigidbody.velocity = Vector3.zero;	
		}
		
		if(soco)
		{
			// Punch steps pick their animation by combo count; step 1 also lunges forward at speed
			// 10.
			if(combocont == 1)
			{
				animation.CrossFade("ComboHaku");
				rigidbody.velocity = (transform.forward * 10);	
			}
			if(combocont == 2)
			{
				animation.CrossFade("ComboHaku_001");
				animation["ComboHaku_001"].speed = 1.5f;	
			}
			if(combocont == 3)
			{
				animation.CrossFade("ComboK_003");	
			}
			
		}
		

			
	
		if(Mouse)
		{	
			Vector2 constrainedPos = Vector2.zero;
			Vector2 normalizedPos = Vector2.zero;
			
			if(Input.GetMouseButtonUp(0))
				transform.rigidbody.velocity = Vector3.zero;
			
			// Attack is accepted only after comboanimtime has run out; while transformed the same
			// button fires the ki expansion, which skips that wait.
			if(Input.GetButtonDown("Attack") && !soco && !shadowstep)
			{
				
				if(comboanimtime <= 0 && !transforme)
				{
					combocont++;
					if(combocont <= combocontlimit)
					{
						soco = true;	
						
						if(combocont == 1)
							StartCoroutine(Socoatk());
						if(combocont >= 2)
							StartCoroutine(SocoatkFinal());


					}
						
				}
				if(transforme == true)
				{
					kiexp = true;
					StartCoroutine(kiexpansion());	
				}

			}
			// The Chackra input needs more than 60 energy; Transformation itself does not spend
			// any.
			if(Input.GetButtonDown("Chackra") && !(energia <= 60) && !shadowstep && !transforme)
			{
				
				Transformation();
				transforme = true;
			}
			
			// Needs more than 20 energy, but Cannon spends 60; any negative result is raised to 0
			// by the clamp at the next Update.
			if(Input.GetButtonDown("Shuriken") && !(energia <= 20) && !shadowstep)
			{
				
				if(transforme == false)
				{
					kame = true;
					StartCoroutine(KiBlast());
				}
				
				if(transforme == true)
				{
					investida = true;
					StartCoroutine(Cannon());
				}
				
				
				
			}
			if(Input.GetButtonDown("ShadowStep") && !(energia <= 20) && !shadowstep)
			{
				shadowstep = true;

				StartCoroutine(ShadowStep());
				
			}
			
			ad = GetComponent(typeof(Transform)) as Transform;
			
			pixelInset = Analogico.guiTexture.pixelInset;
			
			tocouAnalogico = false;
			
			
			// Screen centre of the base: the inset is offset from half the screen size. With an
			// 800x480 screen and an inset at (-350,-200) that is 100 wide and 100 high, PosLimite
			// is (100,90) and raio is 50.
			PosLimite.x = Screen.width/2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width/2;
			PosLimite.y = Screen.height/2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height/2;
			raio = Limite.guiTexture.pixelInset.width/2;
			
			
			
			
			if(Input.GetMouseButton(0))
			{
				
				

				animation["andar_001"].speed = 5;
				animation.Play("andar_001");
				
				
				tocouAnalogico = true;
				PosClique = Input.mousePosition;
			
			
				distancia = Vector2.Distance(PosClique, PosLimite);
			
				a = Limite.guiTexture.pixelInset.width/2;
				b= Limite.guiTexture.pixelInset.height/2;
				
				
				// Places the stick so its corner sits at the pointer, with Limite's size used as
				// the stick's size. A click at (130,90) in the example above gives an inset at
				// (-320,-200).
				Rect stickInset = Analogico.guiTexture.pixelInset;
				stickInset.x = PosClique.x - Screen.width/2 - Limite.guiTexture.pixelInset.width/2;	
				stickInset.y = PosClique.y - Screen.height/2 - Limite.guiTexture.pixelInset.height/2;
				Analogico.guiTexture.pixelInset = stickInset;
	
				// Offset from the base, clamped to raio: (30,0) in the example.
				constrainedPos = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
				constrainedPos = Vector2.ClampMagnitude(constrainedPos, raio) ;
				normalizedPos = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
				// Clamped to raio/Screen.width pixels, 50/800 = 0.0625 in the example, so almost
				// any drag gives the full speed cap and only the direction varies.
				normalizedPos = Vector2.ClampMagnitude(normalizedPos, raio/Screen.width);
				
				stickInset.position = constrainedPos + Limite.guiTexture.pixelInset.position;
				Analogico.guiTexture.pixelInset = stickInset;
				

				// Move and Rot scale the pointer offset linearly, and Lerp with deltaTime eases
				// the stored values toward them.
				AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height/2), Time.deltaTime);
				RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width/2), Time.deltaTime); 
					
			}
			if(!tocouAnalogico)
			{
			
				
				Rect restInset = Analogico.guiTexture.pixelInset;
				restInset.x = Limite.guiTexture.pixelInset.position.x;
				restInset.y = Limite.guiTexture.pixelInset.position.y ;
				Analogico.guiTexture.pixelInset = restInset;
				
				AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
				RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);
				
			}else if(control)
			{
				// Each axis sign is set only when the offset on that axis is non-zero; a zero
				// offset keeps the previous value.
				if(constrainedPos.x > 0)
					velocidadeVec.x = Velocidade * 1f;
				if(constrainedPos.x < 0)
					velocidadeVec.x = Velocidade * -1f;
				if(constrainedPos.y > 0)
					velocidadeVec.y = Velocidade * 1f;
				if(constrainedPos.y < 0)
					velocidadeVec.y = Velocidade * -1f;
				
				if(control)
				{
					
					// With the example offset (0.0625,0) and Velocidade 200, the velocity is 12.5
					// along world x; the offset's y maps to world z.
					transform.rigidbody.velocity = new Vector3(normalizedPos.x * Velocidade, 0, normalizedPos.y * Velocidade);
				
					
					vel = new Vector3 (constrainedPos.x, 0f, constrainedPos.y);

					
					// Turns toward the new velocity at a rate scaled by rotspeed, which
					// SocoatkFinal raises for the duration of the final hit.
					transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime * rotspeed);
				}
				

				
			}
			
			
			
			
		}else
		{
			// For each pair of touches, a button fires only when the indexed touch has just begun,
			// both touches lie over the button, and the other conditions hold.
			foreach(Touch touch in Input.touches)
			{
				for (var i = 0; i < Input.touchCount; ++i) {
					
					
					
					if (Botao.guiTexture.HitTest(Input.GetTouch(i).position)) {
						if (Input.GetTouch(i).phase == TouchPhase.Began 
						&& Botao.guiTexture.HitTest(touch.position) && !shadowstep && !(energia <= 20) && control) {
							
							if(transforme == false)
							{
								kame = true;
								StartCoroutine(KiBlast());
							}
							
							if(transforme == true)
							{
								investida = true;
								StartCoroutine(Cannon());
							}
						}
							
					}
					// Attack button; unlike the mouse path, it requires that no punch is running,
					// and it needs no control.
					if (Botao3.guiTexture.HitTest(Input.GetTouch(i).position)) {
						if (Input.GetTouch(i).phase == TouchPhase.Began 
						&& Botao3.guiTexture.HitTest(touch.position) && !shadowstep && !soco && !(comboanimtime >0)) {
							
							if(transforme == false)
							{
								combocont++;
								if(combocont <= combocontlimit)
								{
									soco = true;	
									
									if(combocont == 1)
										StartCoroutine(Socoatk());
									if(combocont >= 2)
										StartCoroutine(SocoatkFinal());
									
			
								}
									
							}
							if(transforme == true)
							{
								kiexp = true;
								StartCoroutine(kiexpansion());	
							}	
							
							
							
						}
							
					}
				
					if (Botao2.guiTexture.HitTest(Input.GetTouch(i).position)) {
						if (Input.GetTouch(i).phase == TouchPhase.Began 
						&& Botao2.guiTexture.HitTest(touch.position) && !shadowstep && !(energia <= 60) && control && !transforme) {
							
							Transformation();
							transforme = true;
						}
							
					}
				
					// Dash button; shadowstep set here stops further triggers until the coroutine
					// clears it.
					if (Botao4.guiTexture.HitTest(Input.GetTouch(i).position)) {
						if (Input.GetTouch(i).phase == TouchPhase.Began 
						&& Botao4.guiTexture.HitTest(touch.position) && !shadowstep && !(energia <= 20) && control) {
						shadowstep = true;
						StartCoroutine(ShadowStep());
						}
							
					}
				}
			}
		

		ad = GetComponent(typeof(Transform)) as Transform;
			
			pixelInset = Analogico.guiTexture.pixelInset;
			
			tocouAnalogico = false;
			
			
			PosLimite.x = Screen.width/2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width/2;
			PosLimite.y = Screen.height/2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height/2;
			raio = Limite.guiTexture.pixelInset.width/2;


			Vector2 constrainedPos = Vector2.zero;
			Vector2 normalizedPos = Vector2.zero;

		
		foreach(Touch touch in Input.touches)
		{
			for (var i = 0; i < Input.touchCount; ++i) 
			{
				// GetMouseButton(0) is true during touches only when Unity simulates mouse input
				// from touches.
				if(Input.GetMouseButton(0))
				{
					if(area.guiTexture.HitTest(Input.GetTouch(i).position))
					{
		
		
						animation["andar_001"].speed = 5;
						animation.Play("andar_001");
						
						
						tocouAnalogico = true;
						// When several touches lie in the area, the last one in the loop sets the
						// stick position.
						PosClique = Input.GetTouch(i).position;
					
					
						distancia = Vector2.Distance(PosClique, PosLimite);
					
						a = Limite.guiTexture.pixelInset.width/2;
						b= Limite.guiTexture.pixelInset.height/2;
						
						
						Rect stickInset = Analogico.guiTexture.pixelInset;
						stickInset.x = PosClique.x - Screen.width/2 - Limite.guiTexture.pixelInset.width/2;	
						stickInset.y = PosClique.y - Screen.height/2 - Limite.guiTexture.pixelInset.height/2;
						Analogico.guiTexture.pixelInset = stickInset;
			
						constrainedPos = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
						constrainedPos = Vector2.ClampMagnitude(constrainedPos, raio) ;
						normalizedPos = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
						normalizedPos = Vector2.ClampMagnitude(normalizedPos, raio/Screen.width);
						
						stickInset.position = constrainedPos + Limite.guiTexture.pixelInset.position;
						Analogico.guiTexture.pixelInset = stickInset;
						Debug.Log(PosLimite);
						Debug.Log(PosClique);
						AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height/2), Time.deltaTime);
						RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width/2), Time.deltaTime); 
			
					}
				}
			}
			}
		
					if(!tocouAnalogico)
					{
					
						
						Rect restInset = Analogico.guiTexture.pixelInset;
						restInset.x = Limite.guiTexture.pixelInset.position.x;
						restInset.y = Limite.guiTexture.pixelInset.position.y ;
						Analogico.guiTexture.pixelInset = restInset;
						
						AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
						RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);
						
					}else if(control)
					{
						if(constrainedPos.x > 0)
							velocidadeVec.x = Velocidade * 1f;
						if(constrainedPos.x < 0)
							velocidadeVec.x = Velocidade * -1f;
						if(constrainedPos.y > 0)
							velocidadeVec.y = Velocidade * 1f;
						if(constrainedPos.y < 0)
							velocidadeVec.y = Velocidade * -1f;
						
							
							transform.rigidbody.velocity = new Vector3(normalizedPos.x * Velocidade, 0, normalizedPos.y * Velocidade);
						
							
							vel = new Vector3 (constrainedPos.x, 0f, constrainedPos.y);
		
							
							transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime * rotspeed);
						
					}
			
	
			// touchcount picks the touch that is tested; Input.GetTouch requires it to be below
			// Input.touchCount.
			if(Input.GetMouseButtonUp (0))
				if(area.guiTexture.HitTest(Input.GetTouch(touchcount).position))
					transform.rigidbody.velocity = Vector3.zero;
				
		}
	}
	
	/// <summary>
	/// Scales a vertical offset by the base half-height: 25 pixels above the centre with TamA 50
	/// and MaxAcel 4 gives 2.
	/// </summary>
	public virtual float Move ( float PosMy, float PosAy, float TamA) {
		
		return (PosMy - PosAy) / TamA * MaxAcel;
	}
	public virtual float Rot(float PosMx, float PosAx, float TamA) {
		
		return (PosMx - PosAx) / TamA * MaxRot;
	}
	
	/// <summary>
	/// Clamps endPoint to a circle of maxDistance around midPoint: with midPoint (0,0), endPoint
	/// (6,8) and maxDistance 5, dist is 10, dirVector is (0.6,0.8) and the result is (3,4).
	/// </summary>
	public virtual Vector2 GetConstrainedPosition (Vector2 midPoint, Vector2 endPoint)
	{
      dist = Vector2.Distance (midPoint, endPoint);

		Vector2 constrainedPos;
		
		if(Vector2.Distance(midPoint, endPoint) > maxDistance) 
		{
			dirVector = endPoint - midPoint;
			dirVector.Normalize();
			constrainedPos = dirVector * maxDistance + midPoint;

		} else {
			constrainedPos = endPoint;
			
		}

		 return constrainedPos;
	}
	
	
	public virtual void OnCollisionEnter (Collision collision) 
	{
		// Any collision stops the body first, before the checks by tag or name below.
		rigidbody.velocity = Vector3.zero;
		
		if(collision.gameObject.tag == "EnemyAtaqueColisor")
		{
			animation.CrossFade("StunHit");
			StartCoroutine(StunHit());
			// Health can drop below 0 here; Update clamps it and destroys the object at 0.
			vida -= 1;
			
		}
		if(collision.gameObject.name == "HeartObj(Clone)")
		{
			// Health can exceed 3 here until Update clamps it; the heart is consumed either way.
			vida += 1;
			Destroy(collision.gameObject);
		}
		if(collision.gameObject.name == "PowerUp(Clone)")
		{

			// Picking up a power-up while already transformed does not restart the transformation
			// timer.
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
			
			// The totals are written back at once so they persist under the same keys Start reads.
			PlayerPrefs.SetInt("Dinheiro", coin);
			

			
			
			
			Destroy(collision.gameObject);
		}
		if(collision.gameObject.name == "CoinSilver(Clone)")
		{
			coinSilver += 1;
			
			PlayerPrefs.SetInt("DinheiroSilver", coinSilver);
			
			
			Destroy(collision.gameObject);
			

		}
		
		
	}
	
	public virtual IEnumerator Investidaatk () {
			yield return new WaitForSeconds(targetMode);
			
			energia -= 60;
			Instantiate(investieffect, targetkiblast.transform.position, transform.rotation);
			inv = true;
			// Boost lasts one second after the dash starts, then speed returns to 200.
			Velocidade = 300;
			rigidbody.velocity = (transform.forward * investidavelocity);

		investida = false;
			yield return new WaitForSeconds(1);
		inv = false; 
		Velocidade = 200;
	}
	
	public virtual IEnumerator Cannon () {
		// Setting the countdown to 0 ends the transformation on the next Update, which also
		// removes the Chackra clone.
		transformcolldown = 0;
			yield return new WaitForSeconds(targetMode);
			control = false;
			energia -= 60;
			
			
			yield return new WaitForSeconds(0.5f);
			
			
			Instantiate(investieffect, targetkiblast.transform.position, transform.rotation);
			
		
		
		investida = false;
			yield return new WaitForSeconds(0.3f);
		control = true;
	}
	
	public virtual IEnumerator KiBlast () {
		// Control stays off for targetMode plus 1 second; the projectile appears 0.3 seconds after
		// the energy is spent.
		control = false;
			yield return new WaitForSeconds(targetMode);
			
			energia -= 20;
			
			
			yield return new WaitForSeconds(0.3f);
			
			
			Instantiate(Weapon[weaponSelecionado], targetkiblast.transform.position, targetkiblast.transform.rotation);
		
		
			yield return new WaitForSeconds(0.7f); 
		kame = false;
		control = true;
	}
	
	public virtual IEnumerator kiexpansion () {
		// As in Cannon, this ends the transformation on the next Update.
		transformcolldown = 0;
		
		yield return new WaitForSeconds(targetMode);
			
			energia -= 60;
	
		
			yield return new WaitForSeconds(1);
			
			
			Instantiate(kiexpansionatk, transform.position, transform.rotation);
		
		kiexp = false;
		
		rigidbody.velocity = Vector3.zero;
		
			yield return new WaitForSeconds(0.3f); 
	
	}
	
	public virtual IEnumerator Socoatk () {
		// Opens the combo window and the re-press lockout at the same moment; the hit spawns after
		// 0.5 seconds, soco clears so the next press is allowed, and control returns 0.5 seconds
		// later.
		combotime = combocooldown;
		comboanimtime = comboanimcooldown;
		
			yield return new WaitForSeconds(0.5f);
			
			
			Instantiate(socoatk, targetkiblast.transform.position, transform.rotation);			
			
			rigidbody.velocity = Vector3.zero;
			soco = false;
			yield return new WaitForSeconds(0.5f);
			control = true;
		
	}
	
	public virtual IEnumerator SocoatkFinal () {
		// A faster turn while the final hit runs; the effect spawns after 1 second and the
		// finishing hit 0.5 seconds later, then rotspeed drops to 5.
		rotspeed = 7;
		combotime = combocooldown;
		comboanimtime = comboanimcooldown;
		yield return new WaitForSeconds(1);
		
		
		Instantiate(socoatkFinaleffect, targetkiblast.transform.position, transform.rotation);
		
		yield return new WaitForSeconds(0.5f);
		
		Instantiate(socoatkFinal, transform.position, transform.rotation);
		
		rotspeed = 5;
		soco = false;
	}
	
	public virtual IEnumerator StunHit () {
		
		control = false;
		// Update reads Stun every frame to ignore collisions between layers 8 and 11 for this one
		// second.
		Stun = true;
		
		yield return new WaitForSeconds(1);
		Stun = false;
		control = true;

		
	}
	
	public virtual IEnumerator ShadowStep () {
		yield return new WaitForSeconds(targetMode);
		// For 2 seconds the dash ignores collisions between layers 8 and 9 while Update drives the
		// body forward.
		Physics.IgnoreLayerCollision(8, 9, true);
		energia -= 20;
		

		Instantiate(Shadowstepobj, transform.position, transform.rotation);
		Velocidade = 300;
		
		yield return new WaitForSeconds(2);
		Velocidade = 200;
		shadowstep = false;
		
		rigidbody.velocity = Vector3.zero;
		
		Physics.IgnoreLayerCollision(8, 9, false);
		
	}
	
	public virtual void Transformation (){

			
		// Restarts the countdown that Update uses to end the transformed state; callers also set
		// transforme themselves.
		transformcolldown = tcTime;

		Instantiate(aura, transform.position, transform.rotation);
			
			transforme = true;
	}
	public virtual void LevelExpUp (){
		
		levelExp += 1;

		// The experience value is saved on every gain, and LevelUp saves its reset to 0.
		PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
		
		inimigosmortos1 = inimigosmortos;
		
		
	}
	
	public virtual void LevelUp (){
		levelExp = 0f;
		
		PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
		
		Level += 1;
		
		PlayerPrefs.SetInt("LevelTrey", (int)Level);

	}
}
