/*
 * Drives a player character in Unity from either the mouse and named input buttons or multi-touch
 * on screen GUITextures, picked each frame by the Mouse flag. Start finds the joystick base, knob,
 * four buttons and touch area by scene object name and loads saved currency and weapon choice from
 * PlayerPrefs. Update clamps health and energy, counts down the transformation and combo timers,
 * picks animations from state flags, and turns input into rigidbody velocity or skill coroutines.
 * Each coroutine sets a flag such as soco, kame, investida, kiexp or shadowstep, waits, spawns
 * prefabs, spends energy and clears the flag, and Update reads those flags to block repeats and
 * drive motion. FixedUpdate polls a saved kill count to grant experience and levels, and
 * collisions handle damage, pickups and coins.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Shida : MonoBehaviour
{
	/// <summary>
	/// Joystick base, knob and four button objects; Start overwrites whatever the inspector holds
	/// by looking them up by name, and Update reads and writes their GUITexture pixel insets every
	/// frame.
	/// </summary>
	public new Transform Limite;
	public new Transform Analogico;
	public new Transform Botao;
	public new Transform Botao2;
	public new Transform Botao3;
	public new Transform Botao4;

	public int weaponSelecionado;
	public GameObject Kiblast;
	/// <summary>
	/// Prefabs fired by KiBlast, indexed by weaponSelecionado as loaded from PlayerPrefs, so the
	/// saved value must index a filled slot.
	/// </summary>
	public GameObject[] Weapon = new GameObject[5];
	public GameObject targetkiblast;
	public float kiblastvelocity;
	public Vector2 PosClique;
	public Vector2 PosLimite;
	public Touch Toque;
	public float distancia;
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
	/// Regenerates at 4 per second and is clamped to 0..100 in Update; skills need more than 20 or
	/// 60 when pressed, so climbing from 0 to above 60 takes just over 15 seconds.
	/// </summary>
	public float energia = 0.0f;
	public bool soco = false;
	public GameObject socoatk;
	/// <summary>
	/// Clamped to 0..3 in Update; reaching 0 destroys the player object.
	/// </summary>
	public float vida;
	/// <summary>
	/// Wind-up delay every skill coroutine waits before spending energy or spawning its prefab.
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
	public bool shadowstep;
	public GameObject Shadowstepobj;
	public int coin;
	public int coinSilver;
	public AudioSource coinsound;
	public int inimigosmortos;
	public int inimigosmortos1;
	public float levelExp = 0;
	public float Level;
	public GUITexture anlgc;
	public bool AtivarMove;
	public int touchcount;
	public GUITexture area;
	public bool Mouse;
	public Vector3 vel;
	public Vector3 velocidadeVec;
	public float Velocidade;
	public bool inv = false;
	/// <summary>
	/// combotime counts down from combocooldown, and when it passes below zero the combo count
	/// drops back to 0; comboanimtime blocks a new hit until it reaches 0.
	/// </summary>
	public float combotime;
	public float combocooldown;
	public float comboanimtime;
	public float comboanimcooldown;
	public int combocont;
	public int combocontlimit;
	public GameObject socoatkFinal;
	public GameObject socoatkFinaleffect;
	
	public bool Stun;
	
	
	public void Start ()
	{
		// The saved health key is written from the inspector value here and again every Update, so
		// other readers see the live value.
		control = true;
		PlayerPrefs.SetInt ("VIDA", (int)vida);
		coin = PlayerPrefs.GetInt ("Dinheiro");
		coinSilver = PlayerPrefs.GetInt ("DinheiroSilver");
		
		// GameObject.Find returns null when no object has the exact name, and reading .transform
		// on that throws, so the scene must contain each of these names.
		Limite = GameObject.Find ("LimiteAnalogico").transform;
		Analogico = GameObject.Find ("analogico").transform;
		Botao = GameObject.Find ("Botao1(Shuriken)").transform;
		Botao2 = GameObject.Find ("Botao2(Chackra)").transform;
		Botao3 = GameObject.Find ("Botao3(Attack)").transform;
		Botao4 = GameObject.Find ("Botao4(ShadowStep)").transform;
		area = GameObject.Find ("AreaDeToque").guiTexture;
		weaponSelecionado = PlayerPrefs.GetInt ("WeaponSelecionado");
		
	}
	public void Awake ()
	{
		// Casting to int truncates, so 2.8, 2.9 and 2.7 all become layer 2, the same layer as Atk.
		float shadowKakemane = 2.8F;
		float handSummon = 2.9F;
		float stunHit = 2.7F;
		
		animation ["RunNinja"].layer = 1;
		animation ["CombatPose"].layer = 0;
		animation ["Atk"].layer = 2;
		animation ["ShadowKakemane"].layer = (int)shadowKakemane;
		animation ["HandSummon"].layer = (int)handSummon;
		animation ["StunHit"].layer = (int)stunHit;
		animation ["ShurikenTrow"].layer = 3;
	}
	public void FixedUpdate ()
	{
		// The kill count is read from PlayerPrefs each physics step; any rise over the last seen
		// value grants one point, so a jump from 4 to 7 kills still adds only 1 experience.
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
		if (inimigosmortos > inimigosmortos1) LevelExpUp();
		// At 30 experience the level rises and experience resets to 0.
		if (levelExp >= 30) {
			LevelUp ();
		}
		// Caps the level at 100 and saves the capped value.
		if (Level >= 100) {
			Level = 100;
			PlayerPrefs.SetInt ("LevelTrey", (int)Level);
		}
	}
	public void Update ()
	{
		PlayerPrefs.SetInt ("VIDA", (int)vida);
		
		// Health is clamped before the zero test, so a hit taking it to -1 still destroys the
		// object in the same frame.
		if (vida < 0) {
			vida = 0;
		}
		if (vida > 3) {
			vida = 3;
		}
		if (vida == 0) {
			Destroy (gameObject);
		}
		energia = energia + Time.deltaTime * 4;
		if (energia < 0) {
			energia = 0;
		}
		if (energia > 100) {
			energia = 100;
		}
		// When the transformation timer runs out the flag clears and an object named
		// Chackra(Clone) is looked up and destroyed, if one exists.
		if (transforme == true) {
			if (transformcolldown > 0) {
				transformcolldown = transformcolldown - Time.deltaTime;
			}
			if (transformcolldown <= 0) {
				transformcolldown = 0;
				transforme = false;
				GameObject gobjaura = null;
				if (gobjaura == null) {
					gobjaura = GameObject.Find ("Chackra(Clone)");
				}
				if (gobjaura) {
					Destroy (gobjaura);
				}
			}
		}
		if (combotime > 0) {
			combotime = combotime - Time.deltaTime;
		}
		// Resets the combo only on the frame the countdown first goes below zero, which then sets
		// it back to exactly 0.
		if (combotime < 0) {
			combotime = 0;
			combocont = 0;
		}
		if (comboanimtime > 0) {
			comboanimtime = comboanimtime - Time.deltaTime;
		}
		if (comboanimtime < 0) {
			comboanimtime = 0;
		}
		// A press past combocontlimit bumps the count without starting a hit; this line then wraps
		// it to 0 on the next frame, so the following press starts a new combo at 1.
		if (combocont > combocontlimit) {
			combocont = 0;
		}
		// Idle pose plays only while the rigidbody is fully still.
		if (rigidbody.velocity == Vector3.zero) {
			animation.CrossFade ("CombatPose");
		} else {
			animation.Stop ("CombatPose");
		}
		// While stunned, collisions between layers 8 and 11 are ignored, for the 1 second StunHit
		// keeps the flag set.
		if (Stun == true) {
			Physics.IgnoreLayerCollision (8, 11, true);
		} else {
			Physics.IgnoreLayerCollision (8, 11, false);
		}
		if (kame == true) {
			animation.CrossFade ("ShurikenTrow");
		}
		if (investida == true) {
			animation.CrossFade ("ShadowKakemane");
			
		}
		if (kiexp == true) {
			animation.CrossFade ("HandSummon");
			
		}
		// During ShadowStep the body is pushed forward at investidavelocity every frame,
		// overriding joystick velocity set earlier.
		if (shadowstep == true) {
			rigidbody.velocity = transform.forward * investidavelocity;
			
		}
		// Coroutines that clear control freeze the player each frame, except during a punch, which
		// sets its own lunge below.
		if (control == false && soco == false) {
			rigidbody.velocity = Vector3.zero;
		}
		// The combo step picks the animation and lunge: step 1 moves forward at 10, step 2 at 20,
		// step 3 animates only.
		if (soco == true) {
			
			if (combocont == 1) {
				animation.CrossFade ("Atk");
				rigidbody.velocity = transform.forward * 10;
			}
			if (combocont == 2) {
				animation.CrossFade ("ComboShika_003");
				rigidbody.velocity = transform.forward * 20;
			}
			if (combocont == 3) {
				animation.CrossFade ("ComboK_003");
				
			}
		}
		if (Mouse == true) {
			if (Input.GetMouseButtonUp (0)) {
				transform.rigidbody.velocity = Vector3.zero;
			}
			// While transformed the attack button starts kiexpansion instead of a combo hit; the
			// combo branch also requires comboanimtime to have reached 0.
			if (Input.GetButtonDown ("Attack") && soco == false && shadowstep == false) {
				if (comboanimtime == 0 && transforme == false) {
					combocont++;
					if (combocont <= combocontlimit) {
						soco = true;
						if (combocont == 1) {
							StartCoroutine (Socoatk ());
						}
						if (combocont >= 2) {
							StartCoroutine (SocoatkFinal ());
						}
					}
				}
				
				if (transforme == true) {
					kiexp = true;
					StartCoroutine (kiexpansion ());
					
				}

			}
			// Chackra needs more than 60 energy and no active transformation; the energy itself is
			// not spent here.
			if (Input.GetButtonDown ("Chackra") && energia > 60 && shadowstep == false && transforme == false) {
				Transformation ();
				transforme = true;
			}
			// The same button fires KiBlast normally and Cannon while transformed.
			if (Input.GetButtonDown ("Shuriken") && energia > 20 && shadowstep == false) {
				if (transforme == false) {
					kame = true;
					StartCoroutine (KiBlast ());
				}
				if (transforme == true) {
					investida = true;
					StartCoroutine (Cannon ());	
				}
			}
			if (Input.GetButtonDown ("ShadowStep") && energia > 20) {
				shadowstep = true;
				StartCoroutine (ShadowStep ());
				
			}
			ad = (Transform)GetComponent (typeof(Transform));
			pixelInset = Analogico.guiTexture.pixelInset;
			tocouAnalogico = false;
			// Centre of the joystick base in screen pixels, since inset positions are relative to
			// the screen centre; with an 800-wide screen, inset x of -300 and width 100 this gives
			// 400 - 300 + 50 = 150.
			PosLimite.x = Screen.width / 2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2;
			PosLimite.y = Screen.height / 2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2;
			// Radius the knob may move from the base, half the base width.
			raio = Limite.guiTexture.pixelInset.width / 2; 
			Vector2 MaxPos = default(Vector2);
			Vector2 NewPos = default(Vector2);
			
			// Holding the left button anywhere drives the joystick; the knob is first moved under
			// the cursor, then pulled back within raio.
			if (Input.GetMouseButton (0)) {
				animation ["RunNinja"].speed = 3.0F;
				animation.Play ("RunNinja");
								
				tocouAnalogico = true;
				PosClique = Input.mousePosition;
				
				distancia = Vector2.Distance (PosClique, PosLimite);
				
				a = Limite.guiTexture.pixelInset.width / 2;
				b = Limite.guiTexture.pixelInset.height / 2;				
				
				{
					float newX = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2;
					Rect inset = Analogico.guiTexture.pixelInset;
					inset.x = newX;
					Analogico.guiTexture.pixelInset = inset;
					
				}
				{
					float newY = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2;
					Rect inset = Analogico.guiTexture.pixelInset;
					inset.y = newY;
					Analogico.guiTexture.pixelInset = inset;
					
				}
				// Offset of knob from base clamped to raio pixels; only its sign feeds
				// velocidadeVec.
				MaxPos = default(Vector2);
				MaxPos = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
				MaxPos = Vector2.ClampMagnitude (MaxPos, raio);
				
				NewPos = default(Vector2);
				NewPos = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
				// Clamped to raio / Screen.width, so with raio 50 and width 800 the length is at
				// most 0.0625, and at Velocidade 200 the top speed is 12.5.
				NewPos = Vector2.ClampMagnitude (NewPos, raio / Screen.width);
				{
					// Puts the knob back at base plus the clamped offset, keeping it inside the
					// base circle.
					Vector2 clampedPos = MaxPos + Limite.guiTexture.pixelInset.position;
					Rect inset = Analogico.guiTexture.pixelInset;
					inset.position = clampedPos;
					Analogico.guiTexture.pixelInset = inset;
					
				}
				// Eases toward Move and Rot targets at a rate of Time.deltaTime per frame.
				AcelAtual = Mathf.Lerp (AcelAtual, Move (PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2), Time.deltaTime);
				RotAtual = Mathf.Lerp (RotAtual, Rot (PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2), Time.deltaTime);
				
			}
			// With no press the knob snaps back onto the base and the eased values decay toward 0.
			if (tocouAnalogico == false) {
				{
					float restX = Limite.guiTexture.pixelInset.position.x;
					Rect inset = Analogico.guiTexture.pixelInset;
					inset.x = restX;
					Analogico.guiTexture.pixelInset = inset;
					
				}
				{
					float restY = Limite.guiTexture.pixelInset.position.y;
					Rect inset = Analogico.guiTexture.pixelInset;
					inset.y = restY;
					Analogico.guiTexture.pixelInset = inset;
					
				}
				AcelAtual = Mathf.Lerp (AcelAtual, 0, Time.deltaTime);
				RotAtual = Mathf.Lerp (RotAtual, 0, Time.deltaTime);
				
			} else {
				if (control == true) {
					// Velocity is set only while control is true, and the player turns smoothly
					// toward the direction of travel at rotspeed.
					if (MaxPos.x > 0) {
						velocidadeVec.x = Velocidade * 1;
					} 
					if (MaxPos.x < 0) {
						velocidadeVec.x = Velocidade * -1;
					} 
					if (MaxPos.y > 0) {
						velocidadeVec.y = Velocidade * 1;
					} 
					if (MaxPos.y < 0) {
						velocidadeVec.y = Velocidade * -1;
					}
					if (control == true) {
						transform.rigidbody.velocity = new Vector3 (NewPos.x * Velocidade, 0, NewPos.y * Velocidade);
						vel = new Vector3 (MaxPos.x, 0, MaxPos.y);
						transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation (rigidbody.velocity), Time.deltaTime * rotspeed);
					}
				}
			}
		} else {
			// Touch mode: a button fires when touch t has just begun over it and touch _i also
			// lies over it; the outer loop repeats the scan once per active touch.
			Touch[] _touches = Input.touches;
			for (int _i = 0, _j = _touches.Length; _i < _j; ++_i) {
				int t = 0;
				for (; t < Input.touchCount; t++) {
					// Mirrors the mouse Shuriken button, with control also required.
					if (Botao.guiTexture.HitTest (Input.GetTouch (t).position)) {
						if (Input.GetTouch (t).phase == TouchPhase.Began && Botao.guiTexture.HitTest (_touches [_i].position) && shadowstep == false && energia > 20 && control == true) {		
							if (transforme == false) {
								kame = true;
								StartCoroutine (KiBlast ());
							}
							if (transforme == true) {
								investida = true;
								StartCoroutine (Cannon ());	
							}
						}
					}
					if (Botao3.guiTexture.HitTest (Input.GetTouch (t).position)) {
						if (Input.GetTouch (t).phase == TouchPhase.Began && Botao3.guiTexture.HitTest (_touches [_i].position) && shadowstep == false && soco == false) {
							if (comboanimtime == 0) {
								if (transforme == false) {
									combocont++;
									if (combocont <= combocontlimit) {
										soco = true;
										if (combocont == 1) {
											StartCoroutine (Socoatk ());
										}
										if (combocont >= 2) {
											StartCoroutine (SocoatkFinal ());
										}
									}
								}
							}
							if (transforme == true) {
								kiexp = true;
								StartCoroutine (kiexpansion ());
							}
						}
					}
					if (Botao2.guiTexture.HitTest (Input.GetTouch (t).position)) {
						if (Input.GetTouch (t).phase == TouchPhase.Began && Botao2.guiTexture.HitTest (_touches [_i].position) && shadowstep == false && energia > 60 && control == true && transforme == false) {
							Transformation ();
							transforme = true;
						}
					}
					if (Botao4.guiTexture.HitTest (Input.GetTouch (t).position)) {
						if (Input.GetTouch (t).phase == TouchPhase.Began && Botao4.guiTexture.HitTest (_touches [_i].position) && shadowstep == false && energia > 20 && control == true) {
							shadowstep = true;
							StartCoroutine (ShadowStep ());
						}
					}
				}
			}
			ad = (Transform)GetComponent (typeof(Transform));
			pixelInset = Analogico.guiTexture.pixelInset;
			tocouAnalogico = false;
			PosLimite.x = Screen.width / 2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2;
			PosLimite.y = Screen.height / 2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2;
			raio = Limite.guiTexture.pixelInset.width / 2; 
			Vector2 MaxPos = default(Vector2);
			Vector2 NewPos = default(Vector2);
			// The joystick here needs both a held primary button and a touch inside the
			// AreaDeToque texture; the last qualifying touch sets the knob.
			for (int _k = 0, _l = _touches.Length; _k < _l; ++_k) {
				for (int i = 0; i < Input.touchCount; i++) {
					if (Input.GetMouseButton (0) == true) {
						if (area.guiTexture.HitTest (Input.GetTouch (i).position) == true) {
							animation ["RunNinja"].speed = 3.0F;
							animation.Play ("RunNinja");
							tocouAnalogico = true;
							Toque = Input.GetTouch (i);
							PosClique = Input.GetTouch (i).position;
							distancia = Vector2.Distance (PosClique, PosLimite);
							a = Limite.guiTexture.pixelInset.width / 2;
							b = Limite.guiTexture.pixelInset.height / 2;
							
							{
								float newX = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2;
								Rect inset = Analogico.guiTexture.pixelInset;
								inset.x = newX;
								Analogico.guiTexture.pixelInset = inset;
								
							}
							{
								float newY = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2;
								Rect inset = Analogico.guiTexture.pixelInset;
								inset.y = newY;
								Analogico.guiTexture.pixelInset = inset;
								
							}
							MaxPos = default(Vector2);
							MaxPos = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
							MaxPos = Vector2.ClampMagnitude (MaxPos, raio);
							
							NewPos = default(Vector2);
							NewPos = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
							NewPos = Vector2.ClampMagnitude (NewPos, raio / Screen.width);
							{
								Vector2 clampedPos = MaxPos + Limite.guiTexture.pixelInset.position;
								Rect inset = Analogico.guiTexture.pixelInset;
								inset.position = clampedPos;
								Analogico.guiTexture.pixelInset = inset;
								
							}
							Debug.Log (PosLimite);
							Debug.Log (PosClique);
							AcelAtual = Mathf.Lerp (AcelAtual, Move (PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2), Time.deltaTime);
							RotAtual = Mathf.Lerp (RotAtual, Rot (PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2), Time.deltaTime);
						}
					}
				}
			}
				// Same snap-back or velocity step as the mouse branch, using MaxPos and NewPos
				// from the loop above, which stay zero when no touch qualified.
				if (tocouAnalogico == false) {
					{
						float restX = Limite.guiTexture.pixelInset.position.x;
						Rect inset = Analogico.guiTexture.pixelInset;
						inset.x = restX;
						Analogico.guiTexture.pixelInset = inset;
						
					}
					{
						float restY = Limite.guiTexture.pixelInset.position.y;
						Rect inset = Analogico.guiTexture.pixelInset;
						inset.y = restY;
						Analogico.guiTexture.pixelInset = inset;
						
					}
					AcelAtual = Mathf.Lerp (AcelAtual, 0, Time.deltaTime);
					RotAtual = Mathf.Lerp (RotAtual, 0, Time.deltaTime);
					
				} else {
					if (control == true) {
						if (MaxPos.x > 0) {
							velocidadeVec.x = Velocidade * 1;
						} 
						if (MaxPos.x < 0) {
							velocidadeVec.x = Velocidade * -1;
						} 
						if (MaxPos.y > 0) {
							velocidadeVec.y = Velocidade * 1;
						} 
						if (MaxPos.y < 0) {
							velocidadeVec.y = Velocidade * -1;
						}
						
						transform.rigidbody.velocity = new Vector3 (NewPos.x * Velocidade, 0, NewPos.y * Velocidade);
						vel = new Vector3 (MaxPos.x, 0, MaxPos.y);
						transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation (rigidbody.velocity), Time.deltaTime * rotspeed);
					}
					
					
				}
			// On release, velocity is zeroed only if the touch at index touchcount lies inside the
			// touch area.
			if (Input.GetMouseButtonUp (0) == true) {
				if (area.guiTexture.HitTest (Input.GetTouch (touchcount).position) == true) {
					transform.rigidbody.velocity = Vector3.zero;
				}
			}
		}
	}
	/// <summary>
	/// Maps pointer offset from the base centre to a value scaled by MaxAcel: with PosMy 300, PosAy
	/// 250, TamA 50 and MaxAcel 2 the result is 50 / 50 * 2 = 2; Rot does the same horizontally
	/// with MaxRot.
	/// </summary>
	public float Move (float PosMy, float PosAy, float TamA)
	{
		return (PosMy - PosAy) / TamA * MaxAcel;
	}
	public float Rot (float PosMx, float PosAx, float TamA)
	{
		return (PosMx - PosAx) / TamA * MaxRot;
	}
	
	/// <summary>
	/// When endPoint is farther than maxDistance from midPoint, returns the point maxDistance along
	/// that direction, so midPoint (0,0), endPoint (10,0) and maxDistance 4 give (4,0); it also
	/// stores the distance in dist.
	/// </summary>
	public Vector2 GetConstrainedPosition (Vector2 midPoint, Vector2 endPoint)
	{
		Vector2 mPos;
		dist = Vector2.Distance (midPoint, endPoint);
		mPos = default(Vector2);
		if (Vector2.Distance (midPoint, endPoint) > maxDistance) {
			dirVector = endPoint - midPoint;
			dirVector.Normalize ();
			return dirVector * maxDistance + midPoint;
		}
		return mPos;
	}
	/// <summary>
	/// Every contact halts the body and freezes vertical position and rotation before the cases
	/// below are checked by tag or clone name.
	/// </summary>
	public void OnCollisionEnter (Collision collision)
	{
		rigidbody.velocity = Vector3.zero;
		this.gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
		// Enemy hits cost one health and start the stun window.
		if (collision.gameObject.tag == "EnemyAtaqueColisor") {
			animation.CrossFade ("StunHit");
			StartCoroutine (StunHit ());
			vida = vida - 1;
		}
		// Pickups are matched by their instantiated clone names, applied, then destroyed; coins
		// are saved at once.
		if (collision.gameObject.name == "HeartObj(Clone)") {
			vida = vida + 1;
			Destroy (collision.gameObject);
		}
		if (collision.gameObject.name == "PowerUp(Clone)") {
			if (transforme == false) {
				Transformation ();
				transforme = true;
			}
			Destroy (collision.gameObject);
		}
		if (collision.gameObject.name == "Coin(Clone)") {
			coin = coin + 1;
			PlayerPrefs.SetInt ("Dinheiro", coin);
			Destroy (collision.gameObject);
		}
		if (collision.gameObject.name == "CoinSilver(Clone)") {
			coinSilver = coinSilver + 1;
			PlayerPrefs.SetInt ("DinheiroSilver", coinSilver);
			Destroy (collision.gameObject);
		}
	}
	/// <summary>
	/// After the wind-up, spends 60 energy, spawns the effect at the target point, and dashes
	/// forward with inv set and Velocidade at 300 for 1 second.
	/// </summary>
	public IEnumerator Investidaatk ()
	{
		yield return new WaitForSeconds (targetMode);
		energia = energia - 60;
		Instantiate (investieffect, targetkiblast.transform.position, transform.rotation);
		inv = true;
		Velocidade = 300;
		rigidbody.velocity = transform.forward * investidavelocity;
		investida = false;
		yield return new WaitForSeconds (1f);
		inv = false;
		Velocidade = 200;
	}
	/// <summary>
	/// Clearing the transformation timer makes Update end the transformation on the next frame, so
	/// this attack uses it up.
	/// </summary>
	public IEnumerator Cannon ()
	{
		transformcolldown = 0;
		yield return new WaitForSeconds (targetMode);
		control = false;
		energia = energia - 60;
		int i = 0;
		// The loop runs once, spawning one effect 0.5 seconds after the wind-up.
		while (i < 1) {
			yield return new WaitForSeconds (0.5f);
			Instantiate (investieffect, targetkiblast.transform.position, transform.rotation);
			i++;
		}
		investida = false;
		yield return new WaitForSeconds (0.3f);
		control = true;
	}
	/// <summary>
	/// Input is locked for the wind-up plus 0.7 seconds; energy is taken after the delay, so 25 at
	/// press leaves 5.
	/// </summary>
	public IEnumerator KiBlast ()
	{
		control = false;
		yield return new WaitForSeconds (targetMode);
		energia = energia - 20;
		Instantiate (Weapon [weaponSelecionado], targetkiblast.transform.position, targetkiblast.transform.rotation);
		yield return new WaitForSeconds (.7f);
		kame = false;
		control = true;
	}
	/// <summary>
	/// Also ends the transformation through the timer, then spawns kiexpansionatk at the player
	/// after a further 0.7 seconds.
	/// </summary>
	public IEnumerator kiexpansion ()
	{
		transformcolldown = 0;
		yield return new WaitForSeconds (targetMode);
		energia = energia - 60;
		yield return new WaitForSeconds (.7f);
		Instantiate (kiexpansionatk, transform.position, transform.rotation);
		Velocidade = 300;
		yield return new WaitForSeconds (0.3f);
		kiexp = false;
		Velocidade = 200;
		rigidbody.velocity = Vector3.zero;
		yield return new WaitForSeconds (0.3f);
	}
	/// <summary>
	/// Starts the combo countdown and cooldown, then spawns the hit 0.5 seconds after the effect
	/// and clears soco so another press is accepted.
	/// </summary>
	public IEnumerator Socoatk ()
	{
		combotime = combocooldown;
		comboanimtime = comboanimcooldown;
		Instantiate (socoatkFinaleffect, targetkiblast.transform.position, transform.rotation);
		yield return new WaitForSeconds (.5f);
		Instantiate (socoatk, targetkiblast.transform.position, transform.rotation);
		rigidbody.velocity = Vector3.zero;
		soco = false;
		yield return new WaitForSeconds (.5f);
		control = true;
	}
	/// <summary>
	/// Raises rotspeed to 7 during the wind-up and sets it to 5 afterwards.
	/// </summary>
	public IEnumerator SocoatkFinal ()
	{
		rotspeed = 7;
		combotime = combocooldown;
		comboanimtime = comboanimcooldown;
		Instantiate (socoatkFinaleffect, targetkiblast.transform.position, transform.rotation);
		yield return new WaitForSeconds (.5f);
		Instantiate (socoatkFinal, targetkiblast.transform.position, transform.rotation);
		rotspeed = 5;
		rigidbody.velocity = Vector3.zero;
		soco = false;
	}
	/// <summary>
	/// Movement is locked for 0.3 seconds, while Stun stays set for 1 second in total.
	/// </summary>
	public IEnumerator StunHit ()
	{
		control = false;
		Stun = true;
		yield return new WaitForSeconds (0.3f);
		control = true;
		yield return new WaitForSeconds (0.7f);
		Stun = false;
	}
	/// <summary>
	/// Collisions between layers 8 and 9 are ignored for the 2 seconds of the dash, then restored.
	/// </summary>
	public IEnumerator ShadowStep ()
	{
		yield return new WaitForSeconds (targetMode);
		Physics.IgnoreLayerCollision (8, 9, true);
		energia = energia - 20;
		Instantiate (Shadowstepobj, transform.position, transform.rotation);
		Velocidade = 300;
		yield return new WaitForSeconds (2);
		Velocidade = 200;
		shadowstep = false;
		rigidbody.velocity = Vector3.zero;
		Physics.IgnoreLayerCollision (8, 9, false);
	}
	/// <summary>
	/// Arms the countdown that Update uses to end the transformation after tcTime seconds.
	/// </summary>
	public void Transformation ()
	{
		transformcolldown = tcTime;
		Instantiate (aura, transform.position, transform.rotation);
		transforme = true;

	}
	/// <summary>
	/// Remembering the current count makes each rise grant experience only once.
	/// </summary>
	public void LevelExpUp ()
	{
		levelExp = levelExp + 1;
		PlayerPrefs.SetInt ("levelExpTrey", (int)levelExp);
		inimigosmortos1 = inimigosmortos;
	}
	/// <summary>
	/// Experience resets to 0 and both values are saved.
	/// </summary>
	public void LevelUp ()
	{
		levelExp = 0;
		PlayerPrefs.SetInt ("levelExpTrey", (int)levelExp);
		Level = Level + 1;
		PlayerPrefs.SetInt ("LevelTrey", (int)Level);
	}
	public void Main ()
	{
	}
}
