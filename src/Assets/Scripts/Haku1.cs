/*
 * Controls a player character in Unity from either mouse and keyboard buttons or touches, drawing
 * a virtual joystick with two GUITextures and turning the knob's offset into rigidbody velocity
 * and facing. Button presses start coroutines that spend energy, raise flags such as control,
 * soco, kame and shadowstep, and spawn prefabs at targetkiblast. Update reads those flags each
 * frame to pick animations and to hold the body still while control is false, and the coroutines
 * clear the flags after their waits. Health, coins, experience and level are mirrored in
 * PlayerPrefs, and FixedUpdate turns a rising stored kill count into experience and levels.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Haku1 : MonoBehaviour
{
	public Transform Limite;
	public Transform Analogico;
	public Transform Botao;
	public Transform Botao2;
	public Transform Botao3;
	public Transform Botao4;
	public int weaponSelecionado;
	public GameObject Kiblast;
	/// <summary>
	/// KiBlast spawns Weapon[weaponSelecionado], so the index read from PlayerPrefs in Start must
	/// point at an existing entry.
	/// </summary>
	public GameObject[] Weapon = new GameObject[5];
	public GameObject targetkiblast;
	public float kiblastvelocity;
	public Vector2 PosClique;
	public Vector2 PosLimite;
	public Touch Toque;
	public float distancia;
	/// <summary>
	/// Half the width of the limit texture in pixels, which is the farthest the knob may move from
	/// the limit's corner.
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
	/// Regenerates at 3 per second and is clamped to 0..100 in Update; attacks take 20 or 60.
	/// </summary>
	public float energia;
	public bool soco;
	public GameObject socoatk;
	/// <summary>
	/// Clamped to 0..3 in Update, and the object is destroyed when it reaches 0.
	/// </summary>
	public float vida;
	/// <summary>
	/// Delay in seconds before each attack coroutine acts.
	/// </summary>
	public float targetMode;
	public bool control;
	public Color col;
	public bool transforme;
	/// <summary>
	/// Seconds left in the transformed state, loaded from tcTime by Transformation and counted down
	/// in Update.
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
	/// Last kill count already turned into experience, so each increase is counted once.
	/// </summary>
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
	public float combotime;
	public float combocooldown;
	public float comboanimtime;
	public float comboanimcooldown;
	public int combocont;
	public int combocontlimit;
	public GameObject socoatkFinal;
	public GameObject socoatkFinaleffect;
	public bool Stun;

	virtual public void  Start ()
	{
		control = true;
		PlayerPrefs.SetInt ("VIDA", (int)vida);
		coin = PlayerPrefs.GetInt ("Dinheiro");
		coinSilver = PlayerPrefs.GetInt ("DinheiroSilver");
		// Each named object must exist in the scene, or the .transform access on the null result
		// of Find throws.
		Limite = GameObject.Find ("LimiteAnalogico").transform;
		Analogico = GameObject.Find ("analogico").transform;
		Botao = GameObject.Find ("Botao1(Shuriken)").transform;
		Botao2 = GameObject.Find ("Botao2(Chackra)").transform;
		Botao3 = GameObject.Find ("Botao3(Attack)").transform;
		Botao4 = GameObject.Find ("Botao4(ShadowStep)").transform;
		area = GameObject.Find ("AreaDeToque").guiTexture;
		weaponSelecionado = PlayerPrefs.GetInt ("WeaponSelecionado");
	}
	

	
	virtual public void  Awake ()
	{
		// The casts truncate, so 2.1f through 2.7f all become 2 and ComboK_001..006 and StunHit
		// share layer 2 with ComboK, while ShurikenTrow on layer 3 outranks them and andar_001 on
		// 0 is lowest.
		float combo1 = 2.1f;
		float combo2 = 2.2f;
		float combo3 = 2.3f;
		float combo4 = 2.4f;
		float combo5 = 2.5f;
		float combo6 = 2.6f;
		float stunHit = 2.7f;	
		animation ["andar_001"].layer = 0;
		animation ["ComboK"].layer = 2;
		animation ["ComboK_001"].layer = (int)combo1;
		animation ["ComboK_002"].layer = (int)combo2;
		animation ["ComboK_003"].layer = (int)combo3;
		animation ["ComboK_004"].layer = (int)combo4;
		animation ["ComboK_005"].layer = (int)combo5;
		animation ["ComboK_006"].layer = (int)combo6;
		animation ["StunHit"].layer = (int)stunHit;
		animation ["ShurikenTrow"].layer = 3;	
	}
	
	virtual public void  FixedUpdate ()
	{
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
		// One experience point per step in which the count rose, however large the rise: going
		// from 4 to 7 kills gives 1 point.
		if (inimigosmortos > inimigosmortos1) LevelExpUp();
		// LevelUp runs once levelExp passes 30, i.e. at 31, resetting it to 0.
		if (levelExp <= 30) {
		} else
			LevelUp ();
		if (Level <= 100) {
		} else {
			Level = 100;
			PlayerPrefs.SetInt ("LevelTrey", (int)Level);
		}
	}
	
	virtual public void  Update ()
	{
		// Saved before the clamps below, so an out-of-range value can be stored for one frame.
		PlayerPrefs.SetInt ("VIDA", (int)vida);
		if (vida >= 0) {
		} else
			vida = 0;
		if (vida <= 3) {
		} else
			vida = 3;
		// Destroy is deferred until the end of the frame, so the rest of Update still runs.
		if (vida == 0)
			Destroy (gameObject);
		energia += Time.deltaTime * 3;
		if (energia >= 0) {
		} else
			energia = 0;
		if (energia <= 100) {
		} else
			energia = 100;
		if (transforme) {
			if (transformcolldown <= 0) {
			} else
				transformcolldown -= Time.deltaTime;
			// When the timer runs out, the aura spawned by Transformation is found by its clone
			// name and removed.
			if (transformcolldown > 0) {
			} else {
				transformcolldown = 0;
				transforme = false;
				GameObject auraClone = null;
				if (auraClone == null)
					auraClone = GameObject.Find ("Chackra(Clone)");
				if (auraClone)
					Destroy (auraClone);
			}
		}
		if (combotime <= 0) {
		} else
			combotime -= Time.deltaTime;
		// When the countdown passes below zero, the combo count restarts, so a press after the
		// window opens a new combo.
		if (combotime >= 0) {
		} else {
			combotime = 0;
			combocont = 0;
		}
		// While comboanimtime is above 0, new punch presses are ignored.
		if (comboanimtime <= 0) {
		} else
			comboanimtime -= Time.deltaTime;
		if (comboanimtime >= 0) {
		} else
			comboanimtime = 0;
		// Wraps the count back to 0 one frame after a press pushed it past the limit.
		if (combocont <= combocontlimit) {
		} else
			combocont = 0;
		if (rigidbody.velocity == Vector3.zero)
			animation.CrossFade ("CombatPose_002");
		// While stunned, collisions between layers 8 and 11 are ignored.
		if (Stun) {
			Physics.IgnoreLayerCollision (8, 11, true);
		} else
			Physics.IgnoreLayerCollision (8, 11, false);
		if (kame)
			animation.CrossFade ("ShurikenTrow");
		if (investida)
			animation.CrossFade ("ComboK_006");
		if (kiexp)
			animation.CrossFade ("ComboK_005");
		if (shadowstep) {
			// The step is a forward push reapplied every frame while shadowstep is set.
			rigidbody.velocity = (transform.forward * investidavelocity);
			animation.CrossFade ("chackrabackdash");
		}	
		// Keeps the body frozen during KiBlast, Cannon and StunHit, but lets a punch lunge
		// through.
		if (!control) {
			if (!soco)
				rigidbody.velocity = Vector3.zero;
		}
		if (soco) {
			// The animation follows the combo step, and step 1 also lunges forward at 10 units per
			// second.
			if (combocont == 1) {
				animation.CrossFade ("ComboK_001");
				rigidbody.velocity = this.transform.forward * 10;
			}
			if (combocont == 2)
				animation.CrossFade ("ComboK_004");
			if (combocont == 3)
				animation.CrossFade ("ComboK_003");
		}
		Vector2 speed = new Vector2 ();
		Vector2 speedNormalized = new Vector2 ();
		Rect analogicoInset;
		if (Mouse) {
			if (Input.GetMouseButtonUp (0))
				transform.rigidbody.velocity = Vector3.zero;
			if (Input.GetButtonDown ("Attack")) {
				if (!soco) {
					if (!shadowstep) {
						if (!(comboanimtime > 0)) {
							if (!transforme) {
								// The count rises before the limit test: with combocontlimit 2, a
								// third press makes it 3, starts nothing, and Update resets it to
								// 0 next frame.
								combocont++;
								if (combocont <= combocontlimit) {
									soco = true;
									if (combocont == 1)
										StartCoroutine (Socoatk ());
									if (combocont >= 2)
										StartCoroutine (SocoatkFinal ());
								}
							}
						}
						// In the transformed state the attack button starts kiexpansion instead,
						// which takes 60 energy; Update's clamp keeps energia at or above 0.
						if (transforme == true) {
							kiexp = true;
							StartCoroutine (kiexpansion ());
						}
					}
				}
			}
			if (Input.GetButtonDown ("Chackra")) {
				// Needs more than 60 energy, so 60 fails and 61 passes; Transformation itself
				// spends none.
				if (!(energia <= 60)) {
					if (!shadowstep) {
						if (!transforme) {
							Transformation ();
							transforme = true;
						}
					}
				}
			}
			if (Input.GetButtonDown ("Shuriken")) {
				// Needs more than 20 energy; the normal form fires KiBlast and the transformed
				// form fires Cannon.
				if (!(energia <= 20)) {
					if (!shadowstep) {
						if (!transforme) {
							kame = true;
							StartCoroutine (KiBlast ());
						}
						if (transforme) {
							investida = true;
							StartCoroutine (Cannon ());
						}
					}
				}
			}
			if (Input.GetButtonDown ("ShadowStep")) {
				if (!(energia <= 20)) {
					if (!shadowstep) {
						shadowstep = true;
						StartCoroutine (this.ShadowStep ());
					}
				}
			}
			ad = (Transform)GetComponent (typeof(Transform));
			pixelInset = Analogico.guiTexture.pixelInset;
			tocouAnalogico = false;
			// The code treats pixelInset as an offset from the screen centre, so PosLimite is the
			// limit's centre in screen pixels: on an 800-wide screen with inset x -350 and width
			// 100, x is 400 - 350 + 50 = 100.
			PosLimite.x = Screen.width / 2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2;
			PosLimite.y = Screen.height / 2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2;
			raio = Limite.guiTexture.pixelInset.width / 2;
			if (Input.GetMouseButton (0)) {
					
				this.animation ["andar_001"].speed = 5;
				this.animation.Play ("andar_001");
				tocouAnalogico = true;
				PosClique = Input.mousePosition;
				distancia = Vector2.Distance (PosClique, PosLimite);
				a = Limite.guiTexture.pixelInset.width / 2;
				b = Limite.guiTexture.pixelInset.height / 2;
				analogicoInset = Analogico.guiTexture.pixelInset;
				// Sets the knob's corner so that a knob as wide as the limit would be centred
				// under the pointer.
				analogicoInset.x = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2;
				Analogico.guiTexture.pixelInset = analogicoInset;
				analogicoInset = Analogico.guiTexture.pixelInset;
				analogicoInset.y = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2;
				Analogico.guiTexture.pixelInset = analogicoInset;
				speed = new Vector2 ();
				// The knob's offset from the limit's corner is clamped to raio and written back,
				// so the knob cannot leave the circle: with raio 50, an offset of (60,80) becomes
				// (30,40).
				speed = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
				speed = Vector2.ClampMagnitude (speed, raio);
				speedNormalized = new Vector2 ();
				speedNormalized = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
				// Clamping to raio divided by screen width keeps the value tiny: 50/800 gives at
				// most 0.0625, so velocity tops out at 12.5 when Velocidade is 200.
				speedNormalized = Vector2.ClampMagnitude (speedNormalized, raio / Screen.width);
				analogicoInset = Analogico.guiTexture.pixelInset;
				analogicoInset.position = speed + Limite.guiTexture.pixelInset.position;
				Analogico.guiTexture.pixelInset = analogicoInset;
				// Move and Rot give the pointer's offset as a fraction of the half-size times
				// MaxAcel or MaxRot, and Lerp by deltaTime eases the current values toward them.
				AcelAtual = Mathf.Lerp (AcelAtual, (Move (PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2)), Time.deltaTime);
				RotAtual = Mathf.Lerp (RotAtual, (Rot (PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2)), Time.deltaTime);
			}
				
			// On release the knob snaps back to the limit's corner and both values ease toward 0.
			if (!tocouAnalogico) {
				analogicoInset = Analogico.guiTexture.pixelInset;
				analogicoInset.x = Limite.guiTexture.pixelInset.position.x;
				Analogico.guiTexture.pixelInset = analogicoInset;
				analogicoInset = Analogico.guiTexture.pixelInset;
				analogicoInset.y = Limite.guiTexture.pixelInset.position.y;
				Analogico.guiTexture.pixelInset = analogicoInset;
				AcelAtual = Mathf.Lerp (AcelAtual, (0), Time.deltaTime);
				RotAtual = Mathf.Lerp (RotAtual, (0), Time.deltaTime);
			} else if (control == true) {
				// Only the sign of each component is kept, times Velocidade; a zero component
				// leaves the earlier value.
				if (speed.x > 0)
					velocidadeVec.x = Velocidade * 1;
				if (speed.x < 0)
					velocidadeVec.x = Velocidade * -1; 
				if (speed.y > 0)
					velocidadeVec.y = Velocidade * 1;
				if (speed.y < 0)
					velocidadeVec.y = Velocidade * -1;
				if (control) {						
					// Stick y drives world z, and vertical velocity is always set to 0.
					transform.rigidbody.velocity = new Vector3 (speedNormalized.x * Velocidade, 0, speedNormalized.y * Velocidade);				
					vel = new Vector3 (speed.x, 0, speed.y);
					// Facing eases toward the direction of travel at rotspeed.
					transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation (rigidbody.velocity), Time.deltaTime * rotspeed);
				}
			}
		}	
				
		//mobile controls
		if (Mouse == false) {
			// Each button fires only when both the indexed touch and the outer touch hit it and
			// the indexed touch has just begun.
			foreach (var touch in Input.touches) {		
						
				for(int i = 0 ; i < Input.touchCount ; i ++)
				{
					// Same rules as the keyboard Shuriken button, plus control must be true.
					if (Botao.guiTexture.HitTest (Input.GetTouch (i).position))
						if (Input.GetTouch (i).phase == TouchPhase.Began) if (Botao.guiTexture.HitTest (touch.position))
							if (shadowstep == false)
								if (!(energia <= 20)) if (control == true) {
								if (!transforme) {
									kame = true;

									StartCoroutine (KiBlast ());
								}

								if (transforme) {
									investida = true;

									StartCoroutine (Cannon ());
								}
							}
					// Same rules as the keyboard Attack button, and control is not required here.
					if (Botao3.guiTexture.HitTest (Input.GetTouch (i).position))
						if (Input.GetTouch (i).phase == TouchPhase.Began) if (Botao3.guiTexture.HitTest (touch.position))
							if (!shadowstep) 
							if (!soco)
							if (!(comboanimtime > 0)) {
								if (!transforme) {
									
									combocont++;
									if (combocont <= combocontlimit) {
										
										soco = true;
										if (combocont == 1)
											StartCoroutine (Socoatk ());
										
										if (combocont >= 2)
											StartCoroutine (SocoatkFinal ());	
									}
								}
							if (transforme == true) {
								kiexp = true;								
								StartCoroutine (kiexpansion ());
							}
						}
					// Transformation needs more than 60 energy and control.
					if (Botao2.guiTexture.HitTest (Input.GetTouch (i).position))
						if (Input.GetTouch (i).phase == TouchPhase.Began) if (Botao2.guiTexture.HitTest (touch.position))
							if (shadowstep == false)
							if (!(energia <= 60)) if (control == true) {
							if (transforme == false){
								Transformation ();
								transforme = true;
							}					
						}
					// Shadow step needs more than 20 energy and control.
					if (Botao4.guiTexture.HitTest (Input.GetTouch (i).position))
						if (Input.GetTouch (i).phase == TouchPhase.Began) if (Botao4.guiTexture.HitTest (touch.position))
							if (shadowstep == false)
								if (!(energia <= 20)) if (control == true) {
								shadowstep = true;							
								StartCoroutine (this.ShadowStep ());
							}
					
				}
								
								
			}
			ad = (Transform)GetComponent (typeof(Transform));
			pixelInset = Analogico.guiTexture.pixelInset;
			tocouAnalogico = false;
			PosLimite.x = Screen.width / 2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2;
			PosLimite.y = Screen.height / 2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2;
			raio = Limite.guiTexture.pixelInset.width / 2;
			// Touches inside AreaDeToque move the joystick, but only while Input.GetMouseButton(0)
			// also reports a press.
			foreach (var touch2 in Input.touches) {
				for(int i2 = 0 ; i2 < Input.touchCount ; i2 ++)
				{
					
					if (Input.GetMouseButton (0))
						if (area.guiTexture.HitTest (Input.GetTouch (i2).position)) {
								
							this.animation ["andar_001"].speed = 5;
							this.animation.Play ("andar_001");
							tocouAnalogico = true;
							PosClique = Input.GetTouch (i2).position;
							distancia = Vector2.Distance (PosClique, PosLimite);
							a = Limite.guiTexture.pixelInset.width / 2;
							b = Limite.guiTexture.pixelInset.height / 2;
							analogicoInset = Analogico.guiTexture.pixelInset;
							analogicoInset.x = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2;
							Analogico.guiTexture.pixelInset = analogicoInset;
							analogicoInset = Analogico.guiTexture.pixelInset;
							analogicoInset.y = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2;
							Analogico.guiTexture.pixelInset = analogicoInset;
							speed = new Vector2 ();
							speed = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
							speed = Vector2.ClampMagnitude (speed, raio);
							speedNormalized = new Vector2 ();
							speedNormalized = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
							speedNormalized = Vector2.ClampMagnitude (speedNormalized, raio / Screen.width);										
							analogicoInset = Analogico.guiTexture.pixelInset;
							analogicoInset.position = speed + Limite.guiTexture.pixelInset.position;
							Analogico.guiTexture.pixelInset = analogicoInset;
							Debug.Log (PosLimite);
							Debug.Log (PosClique);

							AcelAtual = Mathf.Lerp (AcelAtual, (Move (PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2)), Time.deltaTime);
							RotAtual = Mathf.Lerp (RotAtual, (Rot (PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2)), Time.deltaTime);
						}
				}
			}
					
				// Same release and movement handling as in the mouse branch.
				if (!tocouAnalogico) {
					analogicoInset = Analogico.guiTexture.pixelInset;
					analogicoInset.x = Limite.guiTexture.pixelInset.position.x;
					Analogico.guiTexture.pixelInset = analogicoInset;
					analogicoInset = Analogico.guiTexture.pixelInset;
					analogicoInset.y = Limite.guiTexture.pixelInset.position.y;
					Analogico.guiTexture.pixelInset = analogicoInset;
					AcelAtual = Mathf.Lerp (AcelAtual, (0), Time.deltaTime);
					RotAtual = Mathf.Lerp (RotAtual, (0), Time.deltaTime);
				} else if (control == true) {
					if (speed.x > 0)
						velocidadeVec.x = Velocidade * 1;
					if (speed.x < 0)
						velocidadeVec.x = Velocidade * -1; 
					if (speed.y > 0)
						velocidadeVec.y = Velocidade * 1;
					if (speed.y < 0)
						velocidadeVec.y = Velocidade * -1;										
					
					transform.rigidbody.velocity = new Vector3 (speedNormalized.x * Velocidade, 0, speedNormalized.y * Velocidade);
					vel = new Vector3 (speed.x, 0, speed.y);
					transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation (rigidbody.velocity), Time.deltaTime * rotspeed);
				}
			// The touchcount field is used as the index of the touch to test.
			if (Input.GetMouseButtonUp (0))
				if (area.guiTexture.HitTest (Input.GetTouch (touchcount).position))
					transform.rigidbody.velocity = Vector3.zero;
		}
	}

	
	/// <summary>
	/// Worked example: PosMy 140, PosAy 100, TamA 50 and MaxAcel 10 give 40/50*10 = 8, negative
	/// below the centre; a TamA of 0 gives an infinite or NaN float.
	/// </summary>
	virtual public float Move (float PosMy, float PosAy, float TamA)
	{
		return (PosMy - PosAy) / TamA * MaxAcel;
	}
	
	/// <summary>
	/// Horizontal counterpart of Move, scaled by MaxRot.
	/// </summary>
	virtual public float Rot (float PosMx, float PosAx, float TamA)
	{
		return (PosMx - PosAx) / TamA * MaxRot;
	}

	/// <summary>
	/// Points within maxDistance of midPoint are returned as they are, and farther ones are pulled
	/// back along the same direction: mid (0,0), end (6,8), maxDistance 5 gives (3,4). Writes the
	/// dist and dirVector fields as a side effect.
	/// </summary>
	virtual public Vector2 GetConstrainedPosition (Vector2 midPoint, Vector2 endPoint)
	{
		dist = Vector2.Distance (midPoint, endPoint);
		if (Vector2.Distance (midPoint, endPoint) <= maxDistance) {
		} else {
			dirVector = endPoint - midPoint;
			dirVector.Normalize ();		
			return(dirVector * maxDistance + midPoint);			
		}
		return(endPoint);		
	}

	virtual public void  OnCollisionEnter (Collision collision)
	{
		// Any collision stops the body before the tag and name checks.
		rigidbody.velocity = Vector3.zero;
		if (collision.gameObject.tag == "EnemyAtaqueColisor") {
			animation.CrossFade ("StunHit");
			StartCoroutine (StunHit ());
			// Health loss and the pickup below are clamped to 0..3 in Update.
			vida -= 1;
		}
		// Pickups are matched by Unity's default clone names.
		if (collision.gameObject.name == "HeartObj(Clone)") {
			vida += 1;
			Destroy (collision.gameObject);
		}
		if (collision.gameObject.name == "PowerUp(Clone)") {
			// A power-up transforms only when not already transformed, but is destroyed either
			// way.
			if (!transforme) {
				Transformation ();
				transforme = true;
			}
			Destroy (collision.gameObject);
		}
		// Pegando Moedas
		if (collision.gameObject.name == "Coin(Clone)") {
			// Coins are saved at once so the total carries over to the next Start.
			coin++;
			PlayerPrefs.SetInt ("Dinheiro", coin);
			Destroy (collision.gameObject);
		}
		if (collision.gameObject.name == "CoinSilver(Clone)") {
			coinSilver++;
			PlayerPrefs.SetInt ("DinheiroSilver", coinSilver);
			Destroy (collision.gameObject);
		}
	}
	
	// Attack
	virtual public IEnumerator  Investidaatk ()
	{
		// After the delay it spends 60 energy, spawns the effect and dashes forward with inv set
		// and Velocidade at 300, then restores 200 after 1 second.
		yield return new WaitForSeconds (targetMode);
		energia -= 60;
		Instantiate (investieffect, targetkiblast.transform.position, transform.rotation);
		
		inv = true;
		Velocidade = 300;
		rigidbody.velocity = (transform.forward * investidavelocity);
		investida = false;
		yield return new WaitForSeconds (1);
		inv = false;
		Velocidade = 200;
	}
		
	virtual public IEnumerator  Cannon ()
	{
		// Zeroing the timer makes the next Update end the transformed state and remove the aura,
		// long before the effect spawns.
		transformcolldown = 0;
		yield return new WaitForSeconds (targetMode);
		// From here until 0.8 seconds later, Update holds velocity at zero; the effect spawns at
		// the 0.5 second mark.
		control = false;
		energia -= 60;
		yield return new WaitForSeconds (0.5f);
		Instantiate (investieffect, targetkiblast.transform.position, transform.rotation);
		investida = false;
		yield return new WaitForSeconds (0.3f);
		control = true;
	}
	
	virtual public IEnumerator  KiBlast ()
	{
		// Movement is frozen from the press until targetMode plus 1 second later.
		control = false;
		yield return new WaitForSeconds (targetMode);
		energia -= 20;
		yield return new WaitForSeconds (0.3f);
		// The projectile is spawned 0.3 seconds after energy is taken, using targetkiblast's
		// rotation.
		Instantiate (Weapon[weaponSelecionado], targetkiblast.transform.position, targetkiblast.transform.rotation);
		yield return new WaitForSeconds (0.7f);
		kame = false;
		control = true;
	}
	
	virtual public IEnumerator  kiexpansion ()
	{
		// Ends the transformed state like Cannon, then lunges at 1.5 times investidavelocity for 1
		// second before stopping.
		transformcolldown = 0;
		yield return new WaitForSeconds (targetMode);
		energia -= 60;
		Instantiate (kiexpansionatk, targetkiblast.transform.position, transform.rotation);
		Velocidade = 300;		
		rigidbody.velocity = (transform.forward * investidavelocity * 1.5f);
		
		yield return new WaitForSeconds (1);
		kiexp = false;
		Velocidade = 200;
		rigidbody.velocity = Vector3.zero;
		yield return new WaitForSeconds (0.3f);
	}
		
	virtual public IEnumerator  Socoatk ()
	{		
		// Opens the combo window and the animation lockout, which Update counts down.
		combotime = combocooldown;
		comboanimtime = comboanimcooldown;
		yield return new WaitForSeconds (0.5f);
		// The hit spawns 0.5 seconds after the press, and clearing soco allows the next press.
		Instantiate (socoatk, targetkiblast.transform.position, transform.rotation);
		rigidbody.velocity = Vector3.zero;
		soco = false;
		yield return new WaitForSeconds (0.5f);
		control = true;
	}
		
	virtual public IEnumerator  SocoatkFinal ()
	{
		// Turning speeds up during the finisher; the effect spawns at once and the hit 0.5 seconds
		// later.
		rotspeed = 7;
		combotime = combocooldown;
		comboanimtime = comboanimcooldown;
		Instantiate (socoatkFinaleffect, targetkiblast.transform.position, transform.rotation);
		yield return new WaitForSeconds (0.5f);
		Instantiate (socoatkFinal, targetkiblast.transform.position, transform.rotation);
		rotspeed = 5;
		soco = false;
	}
	
	virtual public IEnumerator  StunHit ()
	{
		// For 1 second Update zeroes velocity and ignores collisions between layers 8 and 11.
		control = false;
		Stun = true;
		yield return new WaitForSeconds (1);
		Stun = false;
		control = true;
	}
	
	virtual public IEnumerator  ShadowStep ()
	{
		
		yield return new WaitForSeconds (targetMode);
		
		// For 2 seconds layers 8 and 9 ignore each other while Update keeps pushing forward, then
		// the body is stopped.
		Physics.IgnoreLayerCollision (8, 9, true);
		energia -= 20;
		Instantiate (Shadowstepobj, transform.position, transform.rotation);
		Velocidade = 300;
		yield return new WaitForSeconds (2);
		Velocidade = 200;
		shadowstep = false;
		rigidbody.velocity = Vector3.zero;
		Physics.IgnoreLayerCollision (8, 9, false);
	}

	virtual public void  Transformation ()
	{
		// Starts the countdown Update uses to end the form; it also sets transforme, which callers
		// set again.
		transformcolldown = tcTime;
		Instantiate (aura, transform.position, transform.rotation);
		transforme = true;
	}

	virtual public void  LevelExpUp ()
	{
		levelExp += 1;
		PlayerPrefs.SetInt ("levelExpTrey", (int)levelExp);
		// Stores the count just used, so FixedUpdate grants no more until it rises again.
		inimigosmortos1 = inimigosmortos;
	}

	virtual public void  LevelUp ()
	{
		// Experience restarts at 0 for each level, and the level is stored under the same
		// LevelTrey key that FixedUpdate uses for its cap of 100.
		levelExp = 0;
		PlayerPrefs.SetInt ("levelExpTrey", (int)levelExp);
		Level += 1;
		PlayerPrefs.SetInt ("LevelTrey", (int)Level);
	}
	virtual public void  Main ()
	{
	}
}
