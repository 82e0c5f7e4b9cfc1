/*
 * Drives a player character in Unity. Each frame it reads either mouse and named-button input or
 * touch input, depending on the Mouse flag. It drags an on-screen joystick GUITexture, clamps it
 * to a ring, and sets the rigidbody velocity and facing from that offset. Input handlers set a
 * flag (kame, investida, kiexp, soco, shadowstep) and start a coroutine. While the flag stays set,
 * Update plays the matching animation, and the coroutine clears the flag after its waits. Health,
 * energy, coins, experience and level are clamped or counted here and mirrored into PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class Koga1 : MonoBehaviour {
    public Transform Limite;
    public Transform Analogico;
    public Transform Botao;
    public Transform Botao2;
    public Transform Botao3;
    public Transform Botao4;
    /// <summary>
    /// Index into Weapon, loaded from PlayerPrefs in Start; KiBlast instantiates
    /// Weapon[weaponSelecionado], so the stored value must be a valid index for the array.
    /// </summary>
    public int weaponSelecionado;

    public GameObject 	Kiblast;
    /// <summary>
    /// Five empty slots by default; the inspector can supply a different array.
    /// </summary>
    public GameObject[]		 Weapon = new GameObject[5];
    /// <summary>
    /// Spawn point for every projectile, hit and effect created by Investidaatk, Cannon, KiBlast,
    /// kiexpansion, Socoatk and SocoatkFinal.
    /// </summary>
    public GameObject 	targetkiblast;
    public float		kiblastvelocity;
    public Vector2 PosClique;
    public Vector2 PosLimite;
    public Touch Toque;
    public float distancia;
    /// <summary>
    /// Recomputed every Update as half the limit texture's width; it is the farthest the joystick
    /// knob may sit from the limit's inset position.
    /// </summary>
    public float raio;
    public bool tocouAnalogico;

    /// <summary>
    /// Scale applied by Move; AcelAtual eases toward Move's result while the stick is held and
    /// toward 0 once it is released.
    /// </summary>
    public float MaxAcel;
    public float AcelAtual;

    /// <summary>
    /// Scale applied by Rot; RotAtual eases the same way as AcelAtual.
    /// </summary>
    public float MaxRot;
    public float RotAtual;

    public float rotspeed;

    public float a,b;
    public float distance;
    public GUITexture anlgc;

    /// <summary>
    /// radius is not read by the shown methods; maxDistance, dist and dirVector belong to
    /// GetConstrainedPosition, which writes dist and dirVector as side effects.
    /// </summary>
    public float radius= 5;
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
    /// While true, Update crossfades to SusaSlash each frame; Cannon (and Investidaatk) set it back
    /// to false.
    /// </summary>
    public bool investida;
    /// <summary>
    /// While true, Update crossfades to ShurikenTrow; KiBlast clears it after its delays.
    /// </summary>
    public bool kame;
    public float investidavelocity;
    public GameObject investidaat;
    public GameObject investieffect;
    /// <summary>
    /// Regenerates 3 per second in Update and is clamped to 0..100. Abilities require more than 20
    /// or more than 60, and their coroutines subtract 20 or 60 only after the targetMode delay.
    /// </summary>
    public float energia;
    public bool soco;
    public GameObject socoatk;
    public float vida;
    /// <summary>
    /// Delay in seconds that every ability coroutine waits before spending energy and spawning its
    /// object.
    /// </summary>
    public float 	targetMode;
    /// <summary>
    /// When false and no punch is running, Update zeroes the velocity every frame and joystick
    /// movement is skipped. KiBlast, Cannon and StunHit clear it; they and Socoatk set it back to
    /// true.
    /// </summary>
    public bool control;

    public Color col;
    //transformação
    public bool   	transforme;
    /// <summary>
    /// Counts down in Update while transforme is set; at 0 the transformation ends. Cannon and
    /// kiexpansion set it to 0, so using either ends the transformation on the next frame.
    /// </summary>
    public float	transformcolldown;
    /// <summary>
    /// Duration copied into transformcolldown by Transformation.
    /// </summary>
    public float 	tcTime;
    public GameObject aura;
    public bool kiexp;
    public GameObject kiexpansionatk;
    public bool shadowstep;
    public GameObject Shadowstepobj;

    /// <summary>
    /// Loaded from the Dinheiro and DinheiroSilver keys in Start and written back on every coin
    /// pickup.
    /// </summary>
    public int coin,coinSilver;
    public AudioSource coinsound;
    /// <summary>
    /// inimigosmortos is re-read from PlayerPrefs every FixedUpdate; inimigosmortos1 holds the
    /// count already rewarded, so a jump of three kills between steps still adds one experience
    /// point.
    /// </summary>
    public int inimigosmortos,inimigosmortos1;

    /// <summary>
    /// Resets to 0 through LevelUp once it exceeds 30, so 31 kill rewards make one level.
    /// </summary>
    public float levelExp;
    public float Level;

    public bool AtivarMove;
    public int touchcount;
    public GUITexture area;
    /// <summary>
    /// Selects the mouse and named-button branch of Update; when false, the touch-and-GUITexture
    /// branch runs.
    /// </summary>
    public bool Mouse;
    public Vector3 vel;
    public Vector3 velocidadeVec;
    /// <summary>
    /// Multiplier for joystick velocity; ShadowStep, kiexpansion and Investidaatk raise it to 300
    /// and then set it to 200, whatever the inspector value was.
    /// </summary>
    public	float	Velocidade;
    public bool inv;

    /// <summary>
    /// Window in seconds after a punch during which combocont is kept; once it drops below zero
    /// Update resets the combo.
    /// </summary>
    public float combotime;
    public float combocooldown;
    /// <summary>
    /// While above zero, new punch input is ignored.
    /// </summary>
    public float comboanimtime;
    public float comboanimcooldown;
    /// <summary>
    /// Punches counted in the current window: 1 starts Socoatk, 2 or more start SocoatkFinal, and a
    /// value above combocontlimit is reset to 0 by Update.
    /// </summary>
    public int combocont;
    public int combocontlimit;
    public GameObject socoatkFinal;
    public  GameObject socoatkeffect;
    public GameObject socoatkFinaleffect;
    /// <summary>
    /// While true, Update disables collisions between layers 8 and 11.
    /// </summary>
    public	bool Stun;

    // Use this for initialization
    void Start () {

        

        control = true;
        // Publishes the starting health; Update rewrites this key every frame.
        PlayerPrefs.SetInt("VIDA", (int)vida);

        //  Pontuação
        coin = PlayerPrefs.GetInt("Dinheiro");
        coinSilver = PlayerPrefs.GetInt("DinheiroSilver");

        // GameObject.Find returns null when no active object has the name, so reading .transform
        // then throws and Start stops before the remaining lookups.
        Limite = GameObject.Find("LimiteAnalogico").transform;
        Analogico = GameObject.Find("analogico").transform;
        Botao = GameObject.Find("Botao1(Shuriken)").transform;		
        Botao2 = GameObject.Find("Botao2(Chackra)").transform;
        Botao3 = GameObject.Find("Botao3(Attack)").transform;
        Botao4 = GameObject.Find("Botao4(ShadowStep)").transform;
        

        area = GameObject.Find("AreaDeToque").guiTexture;
		
		// GetInt returns 0 when the key has never been saved, which selects the first weapon.
		weaponSelecionado = PlayerPrefs.GetInt ("WeaponSelecionado");
	}

    void Awake()
    {
        // Casting these floats to int truncates, so 2.1F through 2.9F all become layer 2. Every
        // combo, Susa and StunHit clip shares the punch layer, while walking uses layer 0 and
        // ShurikenTrow uses layer 3; for example, (int)2.8F is 2.
        float combo1 = 2.1F;
        float combo2 = 2.2F;
        float combo3 = 2.3F;
        float combo4 = 2.4F;
        float comboSasuke2 = 2.5F;
        float comboSasuke3 = 2.6F;
        float susaSlash = 2.8F;
        float susaPower = 2.9F;
        float stunHit = 2.7F;
        animation["andar_001"].layer = 0;		//Andar
        animation["ComboK"].layer = 2;         //Animação de ataque - SOCO
        animation["ComboK_001"].layer = (int)combo1;  //Animação do segundo soco.
        animation["ComboK_002"].layer = (int)combo2;  //Animação do terceiro soco.
        animation["ComboK_003"].layer = (int)combo3;  //Animação do terceiro soco.
        animation["ComboK_004"].layer = (int)combo4;  //Animação do terceiro soco.
        animation["ComboSasuke_002"].layer = (int)comboSasuke2;  //Animação do terceiro soco Sasuke.
        animation["ComboSasuke_003"].layer = (int)comboSasuke3;  //Animação do terceiro soco Sasuke.
        animation["SusaSlash"].layer = (int)susaSlash;      //Animação de ataque - KIBURST
        animation["SusaPower"].layer = (int)susaPower;      //Animação de ataque - KIBLAST
        animation["StunHit"].layer = (int)stunHit;      //Animação do hit.
        animation["ShurikenTrow"].layer = 3; 	//Animação de ataque 2 - Shuriken

    }

    void FixedUpdate()
    {
		// Polls the shared kill counter each physics step and grants one experience point whenever
		// it has grown since the last reward.
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
		if (inimigosmortos > inimigosmortos1) LevelExpUp();
		// Above 30 experience the level rises and experience restarts at 0; for example, levelExp
		// 31 becomes 0 and Level goes from 4 to 5.
		if (levelExp <= 30) {
		}else{
			LevelUp();
		}
		// Level is capped at 100, and the capped value is saved over any higher one that LevelUp
		// stored.
		if (Level <= 100) {
		} else {
			Level = 100;
            PlayerPrefs.SetInt("LevelTrey", (int)Level);
		}
    }
	void Update () {
		
		// Health is saved before the checks below, so a value out of range is stored for one frame
		// until the next Update.
		PlayerPrefs.SetInt("VIDA", (int)vida);

        // Destroy takes effect at the end of the frame, so the rest of this Update still runs on
        // the dying object.
        if (vida <= 0)
        {
            vida = 0;
            Destroy(gameObject);
        }
        // Caps health at 3, so a heart picked up at full health is clipped back on the next frame.
        if (vida >3)
        {
            vida = 3;
        }
        // At 3 per second, energy climbs from 0 past the 60 needed to transform in just over 20
        // seconds.
        energia += Time.deltaTime * 3;
        if(energia <= 0)
        {
            energia = 0;
        }
        if( energia >= 100)
        {
            energia =100;
        }
        if(transforme == true)
        {
            if(transformcolldown > 0)
            {
                transformcolldown -= Time.deltaTime;
            }
            if(transformcolldown <= 0)
            {
                transformcolldown = 0;
                transforme = false;

                // Removes the first object named Chackra(Clone), if one exists, when the
                // transformation ends.
                GameObject ch = GameObject.Find("Chackra(Clone)");
                if (ch !=null)
                {
                    Destroy(ch);
                }
            }
        }
        //Combo cotador
        if(combotime > 0)
        {
            // When a subtraction overshoots below zero, the next block zeroes the timer and the
            // combo count. With a combocooldown of 1, the combo resets one second after the last
            // punch.
            combotime -= Time.deltaTime;
        }
        if(combotime < 0)
        {
            combotime = 0;
            combocont = 0;
        }
        if(comboanimtime > 0)
        {
            comboanimtime -= Time.deltaTime;
        }
        if(comboanimtime <0)
        {
            comboanimtime = 0;
        }
        // Input increments combocont before checking the limit. With a limit of 3, a fourth press
        // raises it to 4 without attacking, this line resets it, and the next press starts again
        // at 1.
        if(combocont > combocontlimit)
        {
            combocont = 0;
        }
        // Only an exactly zero velocity counts as idle.
        if(rigidbody.velocity == Vector3.zero)
        {
            animation.CrossFade("CombatPose_011");
        }
        if(Stun == true)
        {
            Physics.IgnoreLayerCollision(8,11,true);
        }
        else
        {
            Physics.IgnoreLayerCollision(8,11,false);
        }

        //---------------------------------------------------------------------
        //ANIMAÇÕES AÇÕES
        if (kame == true)
        {
            animation.CrossFade("ShurikenTrow");
        }
        if (investida == true)
        {
            animation.CrossFade("SusaSlash");
        }
        if (kiexp == true)
        {
            animation.CrossFade("SusaPower");
        }
        // Drives the character forward every frame for the whole shadow step, including the
        // targetMode delay. The joystick code below can overwrite this velocity while the stick is
        // held.
        if (shadowstep == true)
        {
            rigidbody.velocity = transform.forward * investidavelocity;
            animation.CrossFade("chackrabackdash");
        }
        // Freezes the body during non-punch lockouts such as KiBlast, Cannon and StunHit.
        if (control == false && soco == false)
        {
            rigidbody.velocity = Vector3.zero;
        }
        // Runs every frame while a punch is active: the second and third combo steps lunge forward
        // at 15 and 20, and the fourth plays ComboK_003 without changing velocity.
        if(soco == true)
        {
            if(combocont == 1)
            {
                animation.CrossFade("ComboSasuke_002");
                rigidbody.velocity = transform.forward * 15;
            }
            if (combocont == 2)
            {
                animation.CrossFade("ComboSasuke_003");
                rigidbody.velocity = transform.forward * 20;
            }
            if (combocont == 3)
            {
                animation.CrossFade("ComboK_003");
            }   
        }
        //Fim animações--------------------------------------------------------------



        //------------------------//JOYSTIK//------------------------
        if (Mouse == true)
        {
			// Releasing the left button stops the character at once instead of letting it slide.
			if (Input.GetMouseButtonUp (0)) {
				rigidbody.velocity = Vector3.zero;
			}
            // A punch can start only when no punch or shadow step is running and the animation
            // lock has expired. When transformed, the same input starts kiexpansion instead of a
            // combo.
            if(Input.GetButtonDown("Attack") && soco == false && shadowstep == false)
            {
                if(comboanimtime <=0)
                {
                    if(transforme == false)
                    {
                        combocont += 1;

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

                    if (transforme == true)
                    {
                        kiexp = true;
                        StartCoroutine(kiexpansion());
                    }
                }
            }
            // Needs more than 60 energy but deducts none; Transformation only starts the timer and
            // spawns the aura.
            if (Input.GetButtonDown("Chackra") && energia > 60 && shadowstep == false && transforme == false)
            {
                Transformation();
                transforme = true;
            }
			
            // Untransformed, this throws the selected weapon through KiBlast; transformed, it
            // starts Cannon. Each coroutine subtracts its own cost after the delay.
            if (Input.GetButtonDown("Shuriken") && energia > 20 && shadowstep == false)
            {
				if (transforme == false) {
					kame = true;
					StartCoroutine (KiBlast ());
				}
				if (transforme == true) {
					investida = true;
					StartCoroutine (Cannon ());
				}
            }
            if (Input.GetButtonDown("ShadowStep") && energia > 20)
            {
                shadowstep = true;
                StartCoroutine(ShadowStep());
            }
            ad = GetComponent(typeof(Transform)) as Transform;


            // The joystick math below works in GUITexture pixelInset space, which is offset from
            // the texture's viewport position.
            pixelInset = Analogico.guiTexture.pixelInset;
            //------------------- analogico


            tocouAnalogico = false;

            //--------------------------Medição principal------------------------------
            PosLimite.x = (Screen.width / 2) + Limite.guiTexture.pixelInset.x + Limite.guiTexture.pixelInset.width / 2;
            // Together with the x line above, PosLimite becomes the limit texture's centre in
            // screen pixels, assuming the texture sits at the viewport centre. On an 800-wide
            // screen, an inset x of -300 and a width of 100 give 400 - 300 + 50 = 150.
            PosLimite.y = (Screen.height / 2) + Limite.guiTexture.pixelInset.y + Limite.guiTexture.pixelInset.height / 2;

            raio = Limite.guiTexture.pixelInset.width / 2;
            Vector2 adlimit = new Vector2();
            Vector2 velo = new Vector2();
            if (Input.GetMouseButton(0))
            {
                // The walk clip is replayed at five times speed every frame the button is held.
                animation["andar_001"].speed = 5;
                animation.Play("andar_001");

                PosClique = Input.mousePosition;
                tocouAnalogico = true;
                PosClique = Input.mousePosition;
                distancia = Vector2.Distance(PosClique, PosLimite);

                a = Limite.guiTexture.pixelInset.width / 2;				//Tamanho da imagem de limite analogico X / 2
                b = Limite.guiTexture.pixelInset.height / 2;			//Tamanho da imagem de limite analogico Y / 2
                Rect insetAnalogico = Analogico.guiTexture.pixelInset;
                // Converts the click to inset space by subtracting half the screen size, then
                // offsets by half the limit's size.
                insetAnalogico.x = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2;
                insetAnalogico.y = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2;
                Analogico.guiTexture.pixelInset = insetAnalogico;
                //Limita o analogico
                adlimit = new Vector2();
                // The knob's offset from the limit is clamped to raio; an offset of (80,60), of
                // length 100, with raio 50 becomes (40,30).
                adlimit = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
                adlimit = Vector2.ClampMagnitude(adlimit, raio);

                velo = new Vector2();
                // The same offset is clamped to raio / Screen.width, a small magnitude. With raio
                // 50 on an 800-wide screen the cap is 0.0625, so (80,60) becomes (0.05,0.0375);
                // times a Velocidade of 200 this gives a velocity of (10, 0, 7.5).
                velo = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
                velo = Vector2.ClampMagnitude(velo, raio / Screen.width);

                insetAnalogico = Analogico.guiTexture.pixelInset;
                // Moves the knob back onto the ring so it never leaves the limit.
                insetAnalogico.position = adlimit + Limite.guiTexture.pixelInset.position;
                Analogico.guiTexture.pixelInset = insetAnalogico;

                //Movimento aumenta a medida q se aproxima do centro com
                AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2), Time.deltaTime);
                RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2), Time.deltaTime);

            }

            //-------------Fim - Medição principal-----------------------------------------


            if (tocouAnalogico == false)
            {
                // With no press, the knob snaps back to the limit's inset position and both easing
                // values decay toward 0.
                Rect insetAnalogico = Analogico.guiTexture.pixelInset;
                insetAnalogico.x = Limite.guiTexture.pixelInset.position.x;
                insetAnalogico.y = Limite.guiTexture.pixelInset.position.y;
                Analogico.guiTexture.pixelInset = insetAnalogico;
                AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
                RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);

            }
            // Faz a velocidade de arranque aumentar os poucos
            else if (control == true)
            {
                // velocidadeVec takes +Velocidade or -Velocidade per axis from the sign of
                // adlimit; a zero component keeps the previous value.
                if (0 < adlimit.x)
                {
                    velocidadeVec.x = Velocidade * 1;
                }
                if (0 > adlimit.x)
                {
                    velocidadeVec.x = Velocidade * -1;
                }
                if (0 < adlimit.y)
                {
                    velocidadeVec.y = Velocidade * 1;
                }
                if (0 > adlimit.y)
                {
                    velocidadeVec.y = Velocidade * -1;
                }
                if (control == true)
                {
                    // The screen offset maps onto the ground plane, with screen y becoming world
                    // z.
                    transform.rigidbody.velocity = new Vector3(velo.x * Velocidade, 0, velo.y * Velocidade);
                    vel = new Vector3(adlimit.x, 0, adlimit.y) ;
                    // Pins the character to height 0 so joystick motion stays flat.
                    transform.position = new Vector3(transform.position.x,0,transform.position.z);
                    // rotspeed sets how quickly the character turns toward its velocity;
                    // SocoatkFinal raises it to 7 and then sets it to 5.
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime * rotspeed);
                }
            }

        }   //fim Mouse
        //---------------------Esq_begin
        else
        {
            //---------------------------------botoes
            foreach (Touch toque in Input.touches)
            {
                // Each outer touch is paired with every touch index. A button fires when the
                // indexed touch began this frame on the button and the outer touch is on the same
                // button too. KiBlast clears control before its first wait, so a repeat of the
                // shuriken button in the same frame fails the control check.
                for (int indiceToque = 0; indiceToque < Input.touchCount; indiceToque++)
                {
                    if (Botao.guiTexture.HitTest(Input.GetTouch(indiceToque).position))	//Botao de ataque
                        if (Input.GetTouch(indiceToque).phase == TouchPhase.Began)
                            if (Botao.guiTexture.HitTest(Input.GetTouch(indiceToque).position))
                                if (Botao.guiTexture.HitTest(toque.position))
                                    if (shadowstep == false && energia > 20 && control == true)
                                    {
                                        if(transforme == false)
                                        {
                                            kame = true;
                                            StartCoroutine(KiBlast());
                                        }
                                        if (transforme == true)
                                        {
                                            investida = true;
                                            StartCoroutine(Cannon());
                                        }
                                    }
                    // Attack button: same gating and combo logic as the Attack input in the mouse
                    // branch.
                    if (Botao3.guiTexture.HitTest(Input.GetTouch(indiceToque).position))
                        if (Input.GetTouch(indiceToque).phase == TouchPhase.Began)
                            if (Botao3.guiTexture.HitTest(Input.GetTouch(indiceToque).position))
                                if (Botao3.guiTexture.HitTest(toque.position))
                                    if (shadowstep == false && soco == false && comboanimtime <=0)
                                    {
                                        if (transforme == false)
                                        {
                                            combocont += 1;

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

                                        if (transforme == true)
                                        {
                                            kiexp = true;
                                            StartCoroutine(kiexpansion());
                                        }
                                    }
                    // Chackra button: transforms for free once energy exceeds 60.
                    if (Botao2.guiTexture.HitTest(Input.GetTouch(indiceToque).position))		//Botao chackra
                        if (Input.GetTouch(indiceToque).phase == TouchPhase.Began)
                            if (Botao2.guiTexture.HitTest(Input.GetTouch(indiceToque).position))
                                if (Botao2.guiTexture.HitTest(toque.position))
                                    if (shadowstep == false && energia > 60 && control == true && transforme == false)
                                    {
                                            Transformation();
                                            transforme = true;
                                    }
                    // Shadow step button: needs more than 20 energy, control and no step already
                    // running.
                    if (Botao4.guiTexture.HitTest(Input.GetTouch(indiceToque).position))
                        if (Input.GetTouch(indiceToque).phase == TouchPhase.Began)
                            if (Botao4.guiTexture.HitTest(Input.GetTouch(indiceToque).position))
                                if (Botao4.guiTexture.HitTest(toque.position))
                                    if (shadowstep == false && energia > 20 && control == true)
                                    {
                                        shadowstep = true;
                                        StartCoroutine(ShadowStep());
                                    }
                }
            }
            //----------------------------//JOYSTIK//-------------------------
            ad = GetComponent(typeof(Transform)) as Transform;


            pixelInset = Analogico.guiTexture.pixelInset;
            //------------------- analogico


            tocouAnalogico = false;

            //Medição principal------------------------------
            PosLimite.x = (Screen.width / 2) + Limite.guiTexture.pixelInset.x + Limite.guiTexture.pixelInset.width / 2;
            PosLimite.y = (Screen.height / 2) + Limite.guiTexture.pixelInset.y + Limite.guiTexture.pixelInset.height / 2;

            raio = Limite.guiTexture.pixelInset.width / 2;

            Vector2 adlimit = new Vector2();
            Vector2 velo = new Vector2();

            foreach (Touch toque in Input.touches)
            {
                // Only touches inside the AreaDeToque texture move the stick, and
                // Input.GetMouseButton(0) must also report pressed. If several touches qualify,
                // the last one processed sets the final knob position.
                if (area.guiTexture.HitTest(toque.position))
                    if (Input.GetMouseButton(0))
                        if (area.guiTexture.HitTest(toque.position))
                            if (area.guiTexture.HitTest(toque.position))
                            {
                                animation["andar_001"].speed = 5;
                                animation.Play("andar_001");

                                tocouAnalogico = true;

                                PosClique = toque.position;
                                distancia = Vector2.Distance(PosClique, PosLimite);

                                a = Limite.guiTexture.pixelInset.width / 2;				//Tamanho da imagem de limite analogico X / 2
                                b = Limite.guiTexture.pixelInset.height / 2;			//Tamanho da imagem de limite analogico Y / 2
                                Rect insetAnalogico = Analogico.guiTexture.pixelInset;
                                insetAnalogico.x = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2;
                                insetAnalogico.y = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2;
                                Analogico.guiTexture.pixelInset = insetAnalogico;
                                //Limita o analogico
                                adlimit = new Vector2();
                                adlimit = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
                                adlimit = Vector2.ClampMagnitude(adlimit, raio);

                                velo = new Vector2();
                                velo = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
                                velo = Vector2.ClampMagnitude(velo, raio / Screen.width);


                                insetAnalogico = Analogico.guiTexture.pixelInset;
                                insetAnalogico.position = adlimit + Limite.guiTexture.pixelInset.position;
                                Analogico.guiTexture.pixelInset = insetAnalogico;

                                // Logs both positions every frame the stick is touched.
                                Debug.Log(PosLimite);
                                Debug.Log(PosClique);
                                //Movimento aumenta a medida q se aproxima do centro com
                                AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2), Time.deltaTime);
                                RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2), Time.deltaTime);
                            }
            }// fim Touch

                //Fim - Medição principal-----------------------------------------
                if (tocouAnalogico == false)
                {
                    Rect insetAnalogico = Analogico.guiTexture.pixelInset;
                    insetAnalogico.x = Limite.guiTexture.pixelInset.position.x;
                    insetAnalogico.y = Limite.guiTexture.pixelInset.position.y;
                    Analogico.guiTexture.pixelInset = insetAnalogico;
                    AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
                    RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);

                }
                // Faz a velocidade de arranque aumentar os poucos
                else if (control == true)
                {
                    if (0 < adlimit.x)
                    {
                        velocidadeVec.x = Velocidade * 1;
                    }
                    if (0 > adlimit.x)
                    {
                        velocidadeVec.x = Velocidade * -1;
                    }
                    if (0 < adlimit.y)
                    {
                        velocidadeVec.y = Velocidade * 1;
                    }
                    if (0 > adlimit.y)
                    {
                        velocidadeVec.y = Velocidade * -1;
                    }
                    // Same movement rules as the mouse branch, driven by the touch's knob offset.
                    transform.rigidbody.velocity = new Vector3(velo.x * Velocidade, 0, velo.y * Velocidade);
                    vel = new Vector3(adlimit.x, 0, adlimit.y);
                    transform.position = new Vector3(transform.position.x, 0, transform.position.z);
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime * rotspeed);
                }
            if (Input.GetMouseButtonUp(0))
            {
                // The touch at index touchcount decides whether the release happened inside the
                // joystick area.
                if (area.guiTexture.HitTest(Input.GetTouch(touchcount).position))
                {
                    rigidbody.velocity = Vector3.zero;
                }
            }
        }   //fim Esq
	}   //fim Update()

    /// <summary>
    /// Returns the vertical offset as a fraction of the half-height, scaled by MaxAcel, with no
    /// clamp. Clicking 50 pixels above a centre with TamA 50 gives exactly MaxAcel; 100 pixels
    /// gives twice that.
    /// </summary>
    public float Move(float PosMy, float PosAy, float TamA)
    {
        return (PosMy - PosAy) / TamA * MaxAcel;
    }

    /// <summary>
    /// Horizontal counterpart of Move, scaled by MaxRot.
    /// </summary>
    public float Rot(float PosMx, float PosAx, float TamA)
    {
        return (PosMx - PosAx) / TamA * MaxRot;
    }

    /// <summary>
    /// When endPoint is farther than maxDistance, returns the point at that distance along the same
    /// direction; otherwise it returns Vector2.zero, not endPoint. With mid (0,0), maxDistance 10
    /// and end (30,40) the result is (6,8); with end (3,4) it is (0,0).
    /// </summary>
    public Vector2 GetConstrainedPosition(Vector2 midPoint, Vector2 endPoint)
    {
        dist = Vector2.Distance(midPoint, endPoint);
        if (Vector2.Distance(midPoint, endPoint) > maxDistance)
        {
            dirVector = endPoint - midPoint;
            dirVector.Normalize();
            return dirVector * maxDistance + midPoint;
        }
        else
            return Vector2.zero;
    }


    /// <summary>
    /// After the delay, spends 60 energy, spawns the effect and dashes forward. It keeps inv true
    /// and Velocidade at 300 for one second before dropping Velocidade to 200.
    /// </summary>
    IEnumerator Investidaatk()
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
    //KiBurst - PREGUIÃ‡A
    IEnumerator Cannon()
    {
        // Zeroing the cooldown ends the transformation on the next Update. Control is then locked
        // for about 0.8 seconds after the delay while a single effect spawns at the half-second
        // mark.
        transformcolldown = 0;
        yield return new WaitForSeconds(targetMode);
        control = false;
        energia -= 60;
        // The loop body runs exactly once.
        int i = 0;
        while (i < 1)
        {
            yield return new WaitForSeconds(0.5F);
            Instantiate(investieffect, targetkiblast.transform.position, transform.rotation);
            i++;
        }
        investida = false;
        yield return new WaitForSeconds(0.3F);
        control = true;
    }
    //KiBlast - PREGUIÃ‡A
    IEnumerator KiBlast()
    {
        // Locking control also makes Update zero the velocity every frame. The character therefore
        // stands still for targetMode plus 0.7 seconds.
        control = false;
        yield return new WaitForSeconds(targetMode);
        energia -= 20;
        Instantiate(Weapon[weaponSelecionado], targetkiblast.transform.position, targetkiblast.transform.rotation);

        yield return new WaitForSeconds(0.7F);
        kame = false;
        control = true;
        
    }
    IEnumerator kiexpansion()
    {
        // Ends the transformation like Cannon but leaves control unchanged, so the character can
        // still steer. It then raises Velocidade for one second and stops the body.
        transformcolldown = 0;
        yield return new WaitForSeconds(targetMode);
        energia -= 60;
        Instantiate(kiexpansionatk, targetkiblast.transform.position, transform.rotation);

        Velocidade = 300;
        yield return new WaitForSeconds(1);
        kiexp = false;
        Velocidade = 200;
        rigidbody.velocity = Vector3.zero;
        yield return new WaitForSeconds(0.3F);
		
    }

    /// <summary>
    /// Arms the combo window and the animation lock first, spawns the wind-up effect, then spawns
    /// the hit half a second later. Clearing soco at that point allows the next press once
    /// comboanimtime has expired.
    /// </summary>
    IEnumerator Socoatk()
    {
        combotime = combocooldown;
        comboanimtime = comboanimcooldown;
        Instantiate(socoatkeffect, targetkiblast.transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5F);
        Instantiate(socoatk, targetkiblast.transform.position, transform.rotation);
        rigidbody.velocity = Vector3.zero;
        soco = false;
        yield return new WaitForSeconds(0.5F);
        control = true;
    }
    IEnumerator SocoatkFinal()
    {
        // Raises turn speed during the half-second wind-up, then lowers it to 5 when the final hit
        // spawns.
        rotspeed = 7;
        combotime = combocooldown;
        comboanimtime = comboanimcooldown;
        Instantiate(socoatkFinaleffect, targetkiblast.transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5F);
        Instantiate(socoatkFinal, targetkiblast.transform.position, transform.rotation);
        rotspeed = 5;
        rigidbody.velocity = Vector3.zero;
        soco = false;

    }

    /// <summary>
    /// Any collision stops the body first; the pickups are recognised by Unity's "(Clone)" suffix
    /// on instantiated objects.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        rigidbody.velocity = Vector3.zero;
        // Each enemy attack costs one health and a one-second stun; with the cap of 3, three hits
        // destroy the character.
        if (collision.gameObject.tag == "EnemyAtaqueColisor")
        {
            animation.CrossFade("StunHit");
            StartCoroutine(StunHit());
            vida -= 1;

        }
        if (collision.gameObject.name == "HeartObj(Clone)")
        {
            vida += 1;
            Destroy(collision.gameObject);

        }

        // A power-up transforms for free and is consumed even if the character is already
        // transformed, without restarting the timer.
        if (collision.gameObject.name == "PowerUp(Clone)")
        {
            if (transforme == false)
            {
                Transformation();
                transforme = true;
            }
            Destroy(collision.gameObject);
            
        }

        // Each coin is saved to PlayerPrefs immediately, so the total survives the character being
        // destroyed.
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
    /// Removes control for one second and turns on the collision ignore that Update applies while
    /// Stun is set.
    /// </summary>
    IEnumerator StunHit()
    {
        control = false;
        Stun = true;
        yield return new WaitForSeconds(1);
        Stun = false;
        control = true;
    }

    IEnumerator ShadowStep()
    {
        yield return new WaitForSeconds(targetMode);
        // Collisions between layers 8 and 9 stay off for two seconds, and a marker object is left
        // at the starting position. After the step, Velocidade is set to 200 and the body is
        // stopped.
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
    /// Sets the countdown that Update runs and spawns the aura at the character's position.
    /// </summary>
    void Transformation()
    {
        transformcolldown = tcTime;
        Instantiate(aura, transform.position, transform.rotation);

        transforme = true;

    }

    /// <summary>
    /// Adds one point per detected increase and records the current kill count as rewarded.
    /// </summary>
    public void LevelExpUp()
    {
        levelExp += 1;
        PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
        inimigosmortos1 = inimigosmortos;
    }
    /// <summary>
    /// Starts experience again at 0 and saves both values.
    /// </summary>
    public void LevelUp()
    {
        levelExp = 0;
        PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
        Level += 1;
        PlayerPrefs.SetInt("LevelTrey", (int)Level);
    }

}
