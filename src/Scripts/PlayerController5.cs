/*
 * Drives a player character with health, energy, a punch combo, ranged and special attacks, a
 * timed transformed state, pickups, and level progress kept in PlayerPrefs. Update clamps vida and
 * energia, runs down the combo and transform timers, and picks animations from state flags. It
 * then reads mouse and button input, or click-to-move plus touch buttons when Mouse is false.
 * Input sets a flag such as soco, kame, investida, kiexp or shadowstep and starts a coroutine that
 * later spends energy, spawns a prefab and clears the flag, so each flag both blocks repeat input
 * and selects a clip. FixedUpdate turns changes in the stored kill count into experience and
 * levels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController5 : MonoBehaviour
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
	/// KiBlast indexes this with weaponSelecionado, read from PlayerPrefs in Start, so a stored
	/// value outside 0 to Length-1 throws when firing.
	/// </summary>
	public GameObject[] Weapon = new GameObject[5];
	/// <summary>
	/// Its transform is the spawn point for most attack prefabs and the origin of the touch-mode
	/// enemy ray.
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

	/// <summary>
	/// These flags are set on input and cleared by their coroutines; while one is true, Update
	/// cross-fades its clip every frame.
	/// </summary>
	public bool investida;
	public bool kame;
	public float investidavelocity;
	public GameObject investidaat;
	public GameObject investieffect;
	/// <summary>
	/// Refilled at 3 per second and kept within 0 to 100; attacks need more than 20 or 60 and
	/// subtract their cost after targetMode seconds.
	/// </summary>
	public float energia;
	public bool soco;
	public GameObject socoatk;
	/// <summary>
	/// Kept within 0 to 3 by Update, written to PlayerPrefs as VIDA, and the object is destroyed
	/// when it reaches 0.
	/// </summary>
	public float vida;
	/// <summary>
	/// Delay in seconds before most attack coroutines spend energy and act.
	/// </summary>
	public float targetMode;
	public bool control;
	
	public Color col;
	
	public bool transforme;
	/// <summary>
	/// While transforme is true this runs down; at 0 the transformed state ends and the aura clone
	/// is destroyed.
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
	
	/// <summary>
	/// inimigosmortos is reread from PlayerPrefs each FixedUpdate; inimigosmortos1 holds the value
	/// already turned into experience.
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
	/// When combotime runs out, combocont resets to 0; comboanimtime blocks a new punch until it
	/// reaches 0. Both are refilled by each punch coroutine.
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
	
	public float dist1;
	public float MaxRay;
	public bool EmAtk;
	public Vector3 pos;
	public Quaternion rot;
	public LayerMask myLayerMask;
	
	public void Start()
	{
		control = true;
		
		//Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida
		
		PlayerPrefs.SetInt("VIDA", (int)vida);
		
		//Dinheiro-Dinheiro-Dinheiro-Dinheiro-Dinheiro-Dinheiro-Dinheiro-Dinheiro-Dinheiro
		
		coin = PlayerPrefs.GetInt ("Dinheiro");
		coinSilver = PlayerPrefs.GetInt ("DinheiroSilver");
		
		//Mobile only
		
		Limite = GameObject.Find("LimiteAnalogico").transform;
		Analogico = GameObject.Find("analogico").transform;
		
		Botao = GameObject.Find ("Botao1(Shuriken)").transform;
		Botao2 = GameObject.Find ("Botao2(Chackra)").transform;
		Botao3 = GameObject.Find ("Botao3(Attack)").transform;
		Botao4 = GameObject.Find ("Botao4(ShadowStep)").transform;
		
		area = GameObject.Find("AreaDeToque").guiTexture;
		
		weaponSelecionado = PlayerPrefs.GetInt("WeaponSelecionado");
	}
	
	public void Awake()
	{
		float combo1 = 2.1f;
		float combo2 = 2.2f;
		float combo3 = 2.3f;
		float combo4 = 2.4f;
		float combo5 = 2.5f;
		float iceSlide = 2.6f;
		float stunHit = 2.7f;
		
		// The int casts truncate, so 2.1 to 2.7 all give layer 2. ShurikenTrow on layer 3 outranks
		// those clips, and walking on layer 0 is outranked by all of them.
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
	
	public void FixedUpdate()
	{
		// Each increase in the stored kill count gives one experience point, however many kills it
		// covers; for example, going from 4 to 7 adds 1. At 31 points LevelUp resets experience
		// and adds a level.
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
		if (inimigosmortos > inimigosmortos1) LevelExpUp();
		if (levelExp > 30) LevelUp();
	}
	
	
	public void Update()
	{
		
		//Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida-Vida
		
		PlayerPrefs.SetInt("VIDA", (int)vida);
		
		if (vida <= 0)
			vida = 0;
		
		if (vida >= 3)
			vida = 3;
		
		// Because of the clamp above, any vida at or below 0 is exactly 0 here and destroys the
		// player.
		if(vida == 0)
			Destroy (gameObject);
		
		//Chackra-Gauge-Chackra-Gauge-Chackra-Gauge-Chackra-Gauge-Chackra-Gauge-Chackra-Gauge
		
		energia += Time.deltaTime * 3;
		
		if(energia <= 0)
			energia = 0;
		if(energia >= 100)
			energia = 100;
		
		//Chackra-Time-Chackra-Time-Chackra-Time-Chackra-Time-Chackra-Time-Chackra-Time-Chackra
		
		if(transforme == true)
		{
		
			// Cannon and kiexpansion set transformcolldown to 0, so using either one ends the
			// transformed state on the next Update.
			if (transformcolldown > 0)
				transformcolldown -= Time.deltaTime;
			
			if(transformcolldown <= 0)
			{
				transformcolldown = 0;
				transforme = false;
				
				GameObject auraClone = null;
				
				// Only the first object named Chackra(Clone) that Find returns is destroyed.
				if(auraClone == null)
				auraClone = GameObject.Find ("Chackra(Clone)");
				
				if(auraClone)
					Destroy (auraClone);
			}
		}
		
		//Combo-Time-Combo-Time-Combo-Time-Combo-Time-Combo-Time-Combo-Time-Combo-Time
		
		if(combotime > 0)
			combotime -= Time.deltaTime;
			
		// A combotime of exactly 0 never enters this branch, so combocont resets only on the frame
		// the countdown passes below 0.
		if(combotime < 0)
		{
			combotime = 0;
			combocont = 0;
		}
		
		if(comboanimtime > 0)
			comboanimtime -= Time.deltaTime;
			
		if(comboanimtime <= 0)
			comboanimtime = 0;
			
		// A count above combocontlimit wraps to 0.
		if(combocont > combocontlimit)
			combocont = 0;
		
		if(rigidbody.velocity == Vector3.zero)
			animation.CrossFade("CombatPose_002");
		
		// Layers 8 and 11 stop colliding while Stun is true.
		if(Stun == true)
			Physics.IgnoreLayerCollision(8,11,true);
		else
			Physics.IgnoreLayerCollision(8,11,false);
		
		if(kame == true)
			animation.CrossFade("ShurikenTrow");
		
		if(investida == true)
			animation.CrossFade("HakuIceSlide");
		
		if(kiexp == true)
			animation.CrossFade("HakuIceZone");
		
		// During shadowstep the body is pushed forward at investidavelocity every frame.
		if(shadowstep == true)
		{
			rigidbody.velocity = transform.forward * investidavelocity;
			animation.CrossFade("chackrabackdash");
		}
		
		// Outside a punch, losing control pins the body in place.
		if(control == false && soco == false)
			rigidbody.velocity = Vector3.zero;
		
		if(soco == true)
		{
			// Only the first combo step also lunges forward at speed 10; steps 2 and 3 only change
			// the clip.
			if (combocont == 1) 
			{
                animation.CrossFade("ComboHaku");
				rigidbody.velocity = transform.forward * 10;
			}
			
			
			 if (combocont == 2) 
			 {
                animation.CrossFade("ComboHaku_001");
                animation["ComboHaku_001"].speed = 1.5f;
             }
			
			
			 if (combocont == 3)
			{
				animation.CrossFade("ComboK_003");
			}
		}
		
		//mouse only everthing under
		
		if(Mouse == true)
		{
			if(Input.GetMouseButtonUp(0))
				transform.rigidbody.velocity = Vector3.zero;
				
			// Each press raises combocont: the first starts Socoatk and later ones start
			// SocoatkFinal. Presses past combocontlimit only raise the count until Update wraps
			// it. When transformed, the same press starts kiexpansion regardless of comboanimtime.
			if(Input.GetButtonDown("Attack") && soco == false && shadowstep == false)
			{
				if(comboanimtime <= 0 && transforme == false)
				{
					combocont ++;
					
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
					kiexp =	true;
					StartCoroutine(kiexpansion());
				}
			}
			
			// Transforming needs more than 60 energy but spends none here.
			if(Input.GetButtonDown("Chackra") && energia > 60 && shadowstep == false && transforme == false)
			{
				Transformation ();
				transforme = true;
			}
			
			// Fires KiBlast normally and Cannon when transformed; the check is above 20 for both,
			// and Cannon later subtracts 60.
			if(Input.GetButtonDown("Shuriken") && energia > 20 && shadowstep == false)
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
			
			if(Input.GetButtonDown("ShadowStep") && energia > 20 && shadowstep == false)
			{
				shadowstep = true;
				StartCoroutine(ShadowStep());
			}
		}
		else
		{
		//Mobile only everthing under
			vel = gameObject.rigidbody.velocity;
			
			// A held press that hits Ground sets pos, and the code below walks the body there.
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			var hit = new RaycastHit();
			
			Debug.DrawRay(targetkiblast.transform.position, targetkiblast.transform.forward * MaxRay,  Color.red);
		
			// dist1 here is still last frame's distance, so the auto-attack runs only while
			// walking and no attack is running; Socoatk clears EmAtk when it ends.
			if(dist1 > 1)
			if(EmAtk == false)
			if (Physics.Raycast(targetkiblast.transform.position, targetkiblast.transform.forward, out hit, MaxRay))
			{
				if(hit.collider.gameObject.tag == "Enemy")
				{
					Debug.Log("animo");
					StartCoroutine(Socoatk());
					EmAtk = true;
					
				}
			}
			
			// Outside an attack, physics velocity is cleared so that only the transform moves the
			// body.
			if(EmAtk == false)
			rigidbody.velocity = Vector3.zero;
			
			//Click
			if(Input.GetMouseButton(0))
			{
				Debug.DrawLine(ray.origin, hit.point);
					
				if(Physics.Raycast(ray,out hit,100,myLayerMask))
				
				{
					if(hit.collider.gameObject.tag == "Ground")
					{
						pos = hit.point;
						rot = hit.transform.rotation;
					}
				}
			}
			
			dist1 = Vector3.Distance(pos, transform.position);
			
			
			if(dist1 > 1)
			{
				animation.Play("andar_001");
				animation["andar_001"].speed = 3;
				
				transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * Velocidade);
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(pos - transform.position), Time.deltaTime * Velocidade);
				
				// Clearing the x and z quaternion components leaves only rotation about the
				// vertical axis, so a pos higher or lower than the body does not tilt it.
				var rotation = transform.rotation;
				rotation.x = 0;
				transform.rotation = rotation;
				rotation = transform.rotation;
				rotation.z = 0;
				transform.rotation = rotation;
				
			}
			
			// Within 1 unit the body snaps onto pos; a distance of exactly 1 takes neither branch.
			if(dist1 < 1)
			{
				dist1 = 0;
				transform.position = pos;			
			}
			
			// Each button acts only on a touch that begins on it and is also hit by a touch from
			// the outer loop. The conditions follow the mouse bindings, and the ranged, transform
			// and shadow step buttons also require control.
			foreach (Touch t in Input.touches)
            {	
				for (int i = 0; i < Input.touchCount; i++)
  				{
				if(Botao.guiTexture.HitTest(Input.GetTouch(i).position))
				if (Input.GetTouch(i).phase == TouchPhase.Began && Botao.guiTexture.HitTest(t.position) && shadowstep == false && energia > 20 && control == true)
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
				
				// Unlike the mouse binding, the transformed kiexpansion also needs soco false and
				// comboanimtime at 0.
				if(Botao3.guiTexture.HitTest(Input.GetTouch(i).position))
				if (Input.GetTouch(i).phase == TouchPhase.Began && Botao3.guiTexture.HitTest(t.position) && shadowstep == false && soco == false && comboanimtime <= 0)
				{
					
					if(transforme == false)
					{
						combocont ++;
						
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
						kiexp =	true;
						StartCoroutine(kiexpansion());
					}
				}
				
				if(Botao2.guiTexture.HitTest(Input.GetTouch(i).position))
				if (Input.GetTouch(i).phase == TouchPhase.Began && Botao2.guiTexture.HitTest(t.position) && shadowstep == false && energia > 60 && control == true && transforme == false)
				{
					Transformation ();
					transforme = true;
				}
				
				if(Botao4.guiTexture.HitTest(Input.GetTouch(i).position))
				if (Input.GetTouch(i).phase == TouchPhase.Began && Botao4.guiTexture.HitTest(t.position) && shadowstep == false && energia > 20 && control == true)
				{
					shadowstep = true;
					StartCoroutine(ShadowStep());
				}
    		   }					
            }
			
			// A release inside the touch area stops the body, testing the touch at index
			// touchcount.
			if(Input.GetMouseButtonUp(0))
				if(area.guiTexture.HitTest(Input.GetTouch(touchcount).position))
					transform.rigidbody.velocity = Vector3.zero;
		}
	}

	/// <summary>
	/// Scales an offset from the stick centre by MaxAcel; for example, an offset of 30 over a TamA
	/// of 60 with MaxAcel 10 gives 5. A TamA of 0 gives an infinite or NaN float.
	/// </summary>
	public float Move(float PosMy, float PosAy, float TamA)
	{
		return (PosMy - PosAy) / TamA * MaxAcel;
	}
	
	/// <summary>
	/// Same mapping as Move for the x axis, scaled by MaxRot.
	/// </summary>
	public float Rot(float PosMx, float PosAx, float TamA)
	{
		return (PosMx - PosAx) / TamA * MaxRot;
	}
	
	
	/// <summary>
	/// Beyond maxDistance this returns the point at that radius toward endPoint; for example, mid
	/// (0,0), end (6,8) and max 5 give (3,4). Otherwise it returns Vector2.zero, not endPoint.
	/// </summary>
	public Vector2 GetConstrainedPosition (Vector2 midPoint, Vector2 endPoint)
    {
       
		dist = Vector2.Distance(midPoint, endPoint);
		
        if (Vector2.Distance(midPoint, endPoint) > maxDistance)
        {
            dirVector = endPoint - midPoint;
            dirVector.Normalize();
			
            return dirVector * maxDistance + midPoint;
        }
        return Vector2.zero;
    }
	
	/// <summary>
	/// Every collision first stops the body; the other object's tag or clone name then picks the
	/// effect. A heart can raise vida to 4 until the next Update clamps it.
	/// </summary>
	public void OnCollisionEnter(Collision collision)
    {
		
		rigidbody.velocity = Vector3.zero;
		
		if(collision.gameObject.tag == "EnemyAtaqueColisor")
		{
			animation.CrossFade("StunHit");
			StartCoroutine(StunHit());
			vida -= 1;
		}
		
		if(collision.gameObject.name == "HeartObj(Clone)")
		{
			vida += 1;
			Destroy(collision.gameObject);
		}
		
		if(collision.gameObject.name == "PowerUp(Clone)")
		{
			if(transforme == false)
			{
				Transformation ();
				transforme = true;
			}
			Destroy(collision.gameObject);
		}
		
		if(collision.gameObject.name == "Coin(Clone)")
		{
			coin ++;
			PlayerPrefs.SetInt("Dinheiro",coin);
			Destroy(collision.gameObject);
		}
		if(collision.gameObject.name == "CoinSilver(Clone)")
		{
			coinSilver ++;
			PlayerPrefs.SetInt("DinheiroSilver",coinSilver);
			Destroy(collision.gameObject);
		}
    }
	
	/// <summary>
	/// After targetMode this spends 60 energy, then sets inv and Velocidade 300 for 1 s before
	/// restoring 200.
	/// </summary>
	public IEnumerator Investidaatk()
	{
		yield return new WaitForSeconds(targetMode);
		
		energia -= 60;
		
		Instantiate(investieffect, targetkiblast.transform.position, transform.rotation);
		
		inv = true;
		
		Velocidade = 300;
				
		rigidbody.velocity = transform.forward * investidavelocity;
		
		investida = false;
		
		yield return new WaitForSeconds(1);
		inv = false;
		Velocidade = 200;
		
	}
	
	/// <summary>
	/// This ends the transformed state on the next Update. control is off for 0.8 s around the
	/// effect spawn.
	/// </summary>
	public IEnumerator Cannon()
	{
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
	
	/// <summary>
	/// control is off for targetMode plus 1 s; the weapon spawns 0.3 s after the 20 energy is
	/// spent.
	/// </summary>
	public IEnumerator KiBlast()
	{
		control = false;
		
		yield return new WaitForSeconds(targetMode);
		
		energia -= 20;
		
		yield return new WaitForSeconds(0.3f);
		
		Instantiate(Weapon[weaponSelecionado], targetkiblast.transform.position, targetkiblast.transform.rotation);
		
		yield return new WaitForSeconds(0.7f);
		
		kame = false;
		control = true;
	}
	
	/// <summary>
	/// This also ends the transformed state, and kiexpansionatk spawns 1 s after the 60 energy
	/// cost.
	/// </summary>
	public IEnumerator kiexpansion()
	{
		transformcolldown = 0;
		
		yield return new WaitForSeconds(targetMode);
		
		energia -= 60;
		
		yield return new WaitForSeconds(1);
		
		Instantiate(kiexpansionatk, transform.position, transform.rotation);
		
		kiexp = false;
		
		rigidbody.velocity = Vector3.zero;
		
		yield return new WaitForSeconds(0.3f);
	}
	
	/// <summary>
	/// Refilling combotime lets a press within combocooldown continue the chain, while
	/// comboanimtime blocks presses until comboanimcooldown passes. The hit spawns at 0.25 s and
	/// control returns at 0.5 s; EmAtk clears at 1 s.
	/// </summary>
	public IEnumerator Socoatk()
	{
		animation.CrossFade("ComboHaku");
		animation["ComboHaku"].speed = 1;
		
		//Combo System
		
		combotime = combocooldown;
		comboanimtime = comboanimcooldown;

		yield return new WaitForSeconds(0.25f);
		
		Instantiate(socoatk, targetkiblast.transform.position, transform.rotation);
		
		rigidbody.velocity = Vector3.zero;
		
		soco = false;

		yield return new WaitForSeconds(0.25f);
		
		control = true;
		
		yield return new WaitForSeconds(0.5f);
		
		EmAtk = false;
	}
	
	/// <summary>
	/// The effect spawns at 0.55 s and the hit at 0.6 s; rotspeed is 7 during the swing and 5
	/// afterwards.
	/// </summary>
	public IEnumerator SocoatkFinal()
	{
        animation.CrossFade("ComboHaku_001");
        animation["ComboHaku_001"].speed = 3;
		
		rotspeed = 7;
		
		//Combo System
		
		combotime = combocooldown;
		comboanimtime = comboanimcooldown;
		
		yield return new WaitForSeconds(0.55f);
		
		Instantiate(socoatkFinaleffect, targetkiblast.transform.position, transform.rotation);
		
		yield return new WaitForSeconds(0.05f);
		
		Instantiate(socoatkFinal, transform.position, transform.rotation);
		
		rotspeed = 5;
			
		soco = false;

		yield return new WaitForSeconds(0.4f);
		
		EmAtk = false;
	}
	
	/// <summary>
	/// For 1 s, control is off, so Update zeroes velocity outside a punch, and layers 8 and 11
	/// ignore each other.
	/// </summary>
	public IEnumerator StunHit()
	{
		control = false;
		Stun = true;
		
		yield return new WaitForSeconds(1);
		
		Stun = false;
		control = true;
	}
	
	/// <summary>
	/// After targetMode, layers 8 and 9 ignore each other for 2 s while Velocidade is 300.
	/// </summary>
	public IEnumerator ShadowStep()
	{
		yield return new WaitForSeconds(targetMode);
		
		Physics.IgnoreLayerCollision(8,9,true);
		
		energia -= 20;
		
		Instantiate(Shadowstepobj, transform.position, transform.rotation);
		
		Velocidade = 300;
		
		yield return new WaitForSeconds(2);
		
		Velocidade = 200;
		
		shadowstep = false;
		
		rigidbody.velocity = Vector3.zero;
		
		Physics.IgnoreLayerCollision(8,9,false);
	}
	
	/// <summary>
	/// Starts the timed transformed state from tcTime; no energy is spent here.
	/// </summary>
	public void Transformation()
	{
		transformcolldown = tcTime;
		
		Instantiate(aura, transform.position, transform.rotation);
		
		transforme = true;
	}
	
	public void LevelExpUp()
	{
		levelExp += 1;
		PlayerPrefs.SetInt("levelExpTrey",(int)levelExp);
		
		inimigosmortos1 = inimigosmortos;
	}
	
	/// <summary>
	/// Resets experience and saves both values as ints.
	/// </summary>
	public void LevelUp()
	{
		levelExp = 0;
		PlayerPrefs.SetInt("levelExpTrey",(int)levelExp);
		
		Level +=1;	
		PlayerPrefs.SetInt("LevelTrey",(int)Level);
	}
}
