/*
 * Drives a player character from either mouse and named buttons or touches on on-screen GUITexture
 * buttons and a virtual joystick, moving its Rigidbody, crossfading animations and starting timed
 * ability coroutines. Update clamps health and energy, counts down the combo and transformation
 * timers, then reads input. Each ability sets a bool flag that Update turns into an animation and
 * starts a coroutine that spends energy, spawns prefabs at targetkiblast and later clears the flag
 * and restores control. Collisions apply damage and collect pickups, while FixedUpdate turns a
 * rising kill count read from PlayerPrefs into experience and levels, all persisted through
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class Trunks:MonoBehaviour
{
	public Transform Limite;
    public Transform Analogico;

    public Transform Botao;
    public Transform Botao2;
    public Transform Botao3;
    public Transform Botao4;
    public int weaponSelecionado = 0;

    public GameObject Kiblast;
    /// <summary>
    /// KiBlast spawns Weapon[weaponSelecionado], and Start loads that index from PlayerPrefs, so
    /// the stored value must lie within this array's length.
    /// </summary>
    public GameObject[] Weapon = new GameObject[5];
    public GameObject targetkiblast;
    public float kiblastvelocity;

    /// <summary>
    /// Pointer position in screen pixels; PosLimite below is the joystick limit's centre in the
    /// same space, recomputed every frame.
    /// </summary>
    public Vector2 PosClique;
    public Vector2 PosLimite;
    public Touch Toque;

    public float distancia;
    /// <summary>
    /// Half the limit texture's width in pixels; the knob offset pos1 is clamped to this length.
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
    /// Regenerates at 4 per second in Update and is clamped to 0..100 there; abilities check a
    /// threshold (20 or 60) before starting but subtract only after a delay, so a negative result
    /// is raised back to 0 on the next frame.
    /// </summary>
    public float energia;

    public bool soco;
    public GameObject socoatk;

    /// <summary>
    /// Clamped to 0..3 each frame; reaching 0 destroys this GameObject.
    /// </summary>
    public float vida;

    /// <summary>
    /// Delay in seconds that every ability coroutine waits before its effect.
    /// </summary>
    public float targetMode;

    /// <summary>
    /// While false, joystick movement is skipped, and Update zeroes the velocity unless a punch is
    /// running.
    /// </summary>
    public bool control;
    public Color col;
    public bool transforme;
    /// <summary>
    /// Counts down from tcTime once a transformation starts; reaching 0 ends it.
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
    /// Kill count read from PlayerPrefs each FixedUpdate; inimigosmortos1 keeps the last value
    /// credited, so any rise grants exactly one experience point.
    /// </summary>
    public int inimigosmortos = 0;
    public int inimigosmortos1 = 0;

    public float levelExp;
    public float Level;

    public bool AtivarMove = false;
    public int touchcount = 0;
    public GUITexture area;
    public bool Mouse;
    public Vector3 vel;
    public Vector3 velocidadeVec;

    /// <summary>
    /// Joystick speed multiplier; abilities raise it to 300 and later set it back to 200.
    /// </summary>
    public float Velocidade;

    public bool inv;

    /// <summary>
    /// combotime resets combocont to 0 when it runs out; comboanimtime blocks starting another
    /// punch until it reaches 0. Both are set from their cooldowns by the punch coroutines.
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

    /// <summary>
    /// Runs before the first Update, which depends on the joystick, button and touch-area objects
    /// looked up here.
    /// </summary>
    public virtual void  Start ()
	{
        control = true;
        PlayerPrefs.SetInt("VIDA", (int)vida);

        coin = PlayerPrefs.GetInt("Dinheiro");
        coinSilver = PlayerPrefs.GetInt("DinheiroSilver");

        // Each of these objects must exist under exactly this name, because GameObject.Find
        // returns null and reading .transform from it would then throw.
        Limite = GameObject.Find("LimiteAnalogico").transform;
        Analogico = GameObject.Find("analogico").transform;

        Botao = GameObject.Find("Botao1(Shuriken)").transform;
        Botao2 = GameObject.Find("Botao2(Chackra)").transform;
        Botao3 = GameObject.Find("Botao3(Attack)").transform;
        Botao4 = GameObject.Find("Botao4(ShadowStep)").transform;

        area = GameObject.Find("AreaDeToque").guiTexture;



        weaponSelecionado = PlayerPrefs.GetInt("WeaponSelecionado");
	}

    public virtual void Awake()
    {
        // These are cast to int below, which truncates, so 2.4, 2.5, 2.6 and 2.7 all become layer
        // 2, the same layer as Atk.
        var combo4 = 2.4f;
        var combo5 = 2.5f;
        var combo6 = 2.6f;
        var stunHit = 2.7f;

        // Higher animation layers take precedence when blending, so attacks (2) and ShurikenTrow
        // (3) override RunNinja (1) and CombatPose (0).
        animation["RunNinja"].layer = 1;
        animation["CombatPose"].layer = 0;
        animation["Atk"].layer = 2;
        animation["ComboK_004"].layer = (int)combo4;
        animation["ComboK_005"].layer = (int)combo5;
        animation["ComboK_006"].layer = (int)combo6;
        animation["StunHit"].layer = (int)stunHit;
        animation["ShurikenTrow"].layer = 3;
        
        
    }

    public virtual void  FixedUpdate ()
    {
        inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
        // One point per detected rise: if the count jumps from 3 to 5 between steps, only 1
        // experience is added.
        if (inimigosmortos > inimigosmortos1) LevelExpUp();

        // At 30 experience, LevelUp resets experience to 0 and adds one level.
        if (levelExp >= 30)
        {
            LevelUp();
        }

        // Caps the level at 100 and stores the capped value.
        if (Level >= 100)
        {
            Level = 100;
            PlayerPrefs.SetInt("LevelTrey", (int)Level);
        }



    }

    public virtual void  Update ()
	{

        // Stored before this frame's clamp, so PlayerPrefs holds the value as it stood after the
        // last collisions.
        PlayerPrefs.SetInt("VIDA", (int)vida);
		if (vida < 0)
            vida = 0;
		if (vida > 3)
            vida = 3;
		
		if (vida==0)
            Destroy(gameObject);

		// At 4 per second, energy climbs from 0 to 20 in 5 s and to 60 in 15 s.
		energia = energia + Time.deltaTime * 4;


		if (energia <= 0)
			energia = 0;
		if (energia >= 100)
			energia = 100;
		// When the transformation timer expires, transforme is cleared and the first object named
		// "Chackra(Clone)" is destroyed, if one exists. Cannon and kiexpansion set the timer to 0,
		// which ends the transformation on the next frame.
		if (transforme == true) {
			if (transformcolldown > 0)
					transformcolldown -= Time.deltaTime;

			if (transformcolldown <= 0) {
				
					transformcolldown = 0;
					transforme=false;
					GameObject auraClone;
					auraClone=null;
				if(auraClone == null)
					auraClone = GameObject.Find("Chackra(Clone)");
			 if(auraClone)
				 Destroy(auraClone);
			}
		}

		// An expired combo window drops the chain back to its first step.
		if (combotime > 0)
            combotime -= Time.deltaTime;

		if (combotime <= 0) {
			combotime = 0;
            combocont = 0;
		}

		if (comboanimtime > 0)
            comboanimtime -= Time.deltaTime;

		if (comboanimtime <= 0) 
		{
			comboanimtime = 0;
		}
		// A press past the limit only raises combocont; this wraps it to 0 on the next frame.
		if (combocont > combocontlimit)
			combocont = 0;

		// The idle pose plays only while velocity is exactly zero.
		if (rigidbody.velocity == Vector3.zero)
					animation.CrossFade ("CombatPose");
				else 
					animation.Stop("CombatPose");
		
		// Collisions between layers 8 and 11 are ignored for as long as StunHit keeps Stun set.
		if(Stun)
					Physics.IgnoreLayerCollision(8,11,true);
				else
					Physics.IgnoreLayerCollision(8,11,false);
		
		
		// These flags remain set while their coroutines run, so the matching animation is
		// requested every frame until the coroutine clears them.
		if (kame) 
					animation.CrossFade("ShurikenTrow"); 
		
		
		if (investida) {
			animation.CrossFade ("ComboK_006");
			animation ["ComboK_006"].speed = 0.7f;
					
				}
		
		
		if (kiexp) {
			animation.CrossFade ("ComboK_005");
			animation ["ComboK_005"].speed = 0.7f;
			
				}
		
		// The forward push is reapplied every frame until ShadowStep clears the flag about
		// targetMode + 2 s later.
		if (shadowstep) {
					
			rigidbody.velocity = transform.forward * investidavelocity;
					
					
		}
		
		// Holds the character still during abilities that take away control, but lets a punch keep
		// its lunge.
		if(control == false && soco == false)
					rigidbody.velocity = Vector3.zero;
		
		// combocont picks the animation of the current chain step; the first step also lunges
		// forward at 10 units per second.
		if(soco == true)
				{
					if (combocont == 1)
					{
						animation.CrossFade ("Atk");
                            rigidbody.velocity = transform.forward * 10;
					}
					
					if (combocont == 2)
					{
						animation.CrossFade ("ComboK_004");
					}
					
					if (combocont == 3)
					{
					animation.CrossFade ("ComboK_003");
                    }
				}
		
		
		
		

        if (Mouse)
        {
            if (Input.GetMouseButtonUp(0))
                transform.rigidbody.velocity = Vector3.zero;
			
            // A combo step is taken only when the previous punch animation window has ended and
            // the character isn't transformed. With combocontlimit 3, presses 1, 2 and 3 run
            // Socoatk, SocoatkFinal and SocoatkFinal; press 4 starts nothing, and Update then
            // wraps the count to 0.
            if (Input.GetButtonDown("Attack") == true && soco==false && shadowstep==false) {
				if (comboanimtime <= 0 && transforme==false) {
							combocont++;

   
					if(combocont <= combocontlimit){
							soco =true;
							
							if(combocont == 1)
							StartCoroutine(Socoatk());
							
						if(combocont >= 2)
						StartCoroutine(SocoatkFinal());
					}
							
					}
				
				// While transformed, Attack starts the ki expansion instead of a combo step.
				if(transforme == true)
				{
					kiexp = true;
					StartCoroutine(kiexpansion());
				}
						

            }
			
			// Needs more than 60 energy, but no energy is subtracted here.
			if (Input.GetButtonDown("Chackra") == true && energia > 60 && shadowstep==false && transforme==false)
			{
				Transformation();
			transforme = true;
				
				
			}
			
			
			// The same button fires KiBlast normally and Cannon while transformed.
			if (Input.GetButtonDown("Shuriken") == true && energia > 20 && shadowstep==false) {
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
			
			if (Input.GetButtonDown("ShadowStep") == true && energia > 20 && shadowstep==false) {
				
                shadowstep = true;
                StartCoroutine(ShadowStep());
            }	

            ad = (Transform)GetComponent(typeof(Transform));
            pixelInset = Analogico.guiTexture.pixelInset;
            tocouAnalogico = false;
            // pixelInset is an offset from the GUITexture's position, so half the screen size is
            // added. On a 1280-wide screen with inset x -600 and width 200, PosLimite.x = 640 -
            // 600 + 100 = 140.
            PosLimite.x = Screen.width / 2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2;
            PosLimite.y = Screen.height / 2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2;
            raio = Limite.guiTexture.pixelInset.width / 2;

		 	Vector2 pos1 = Vector2.zero;
           	Vector2 pos2 = Vector2.zero;

            // While the mouse button is held, the knob follows the pointer and the run animation
            // plays.
            if (Input.GetMouseButton(0))
            {
                animation["RunNinja"].speed = 3;
                animation.Play("RunNinja");


                tocouAnalogico = true;
				
                PosClique = Input.mousePosition;
                distancia = Vector2.Distance(PosClique, PosLimite);
               

                a = Limite.guiTexture.pixelInset.width / 2;
                b = Limite.guiTexture.pixelInset.height / 2;

                Rect inset = Analogico.guiTexture.pixelInset;
                // Places the knob so that a click exactly at PosLimite gives inset.x equal to the
                // limit's x, which makes pos1 below (0,0).
                inset.x = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2;
                inset.y = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2;
                Analogico.guiTexture.pixelInset = inset;

                pos1 = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;//pegando distancia entre o analogico e o limite do analogico
                // The knob's pixel offset is kept within the limit circle.
                pos1 = Vector2.ClampMagnitude(pos1, raio);

                pos2 = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;//pegando distancia entre o analogico e o limite do analogico
                // The velocity offset is clamped to raio / Screen.width. For example, raio 100 on
                // a 1280-wide screen gives at most 0.078, which is about 15.6 units per second at
                // Velocidade 200.
                pos2 = Vector2.ClampMagnitude(pos2, raio / Screen.width);


                inset = Analogico.guiTexture.pixelInset;
                inset.position = pos1 + Limite.guiTexture.pixelInset.position;//normalizando a posição do analogico para o seu limite
                Analogico.guiTexture.pixelInset = inset;

                // Moves AcelAtual a fraction deltaTime of the way toward the Move target each
                // frame.
                AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2), Time.deltaTime);//interpola a aceleração de 0 a MaxAcel, a distancia é a aceleração obtida do movimento
                RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2), Time.deltaTime);
            }

            // On release, the knob snaps back onto the limit and both values ease toward 0.
            if (!tocouAnalogico)
            {
                Rect inset = Analogico.guiTexture.pixelInset;
                inset.x = Limite.guiTexture.pixelInset.position.x;
                inset.y = Limite.guiTexture.pixelInset.position.y;
                Analogico.guiTexture.pixelInset = inset;


                AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);//interpola a aceleração até 0
                RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);
			
            }
            else if (control == true)
            {


                if (pos1.x > 0)
                    velocidadeVec.x = Velocidade * 1;
                if (pos1.x < 0)
                    velocidadeVec.x = Velocidade * -1;
                if (pos1.y > 0)
                    velocidadeVec.y = Velocidade * 1;
                if (pos1.y < 0)
                    velocidadeVec.y = Velocidade * -1;

                if (control == true)
                {

                    // Movement stays on the XZ plane: the velocity has no Y part, Y position is
                    // forced to 0, and the facing turns toward the velocity at rotspeed.
                    transform.rigidbody.velocity = new Vector3(pos2.x * Velocidade, 0, pos2.y * Velocidade);
                    vel = new Vector3(pos1.x, 0, pos1.y);
                    transform.position = new Vector3(transform.position.x, 0, transform.position.z);
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime * rotspeed);
                }
            }
        }
        else
        {
			Touch[] toques;
			int i = 0;
			toques = Input.touches;
				
			// A button fires when some touch j began on it this frame and touch i is also over it.
			for (; i < toques.Length; i++) {
				
				for(var touchcount1 =0; touchcount1 <Input.touchCount; touchcount1 ++){


					if(Botao.guiTexture.HitTest(Input.GetTouch(touchcount1).position))
						if(Input.GetTouch(touchcount1).phase == TouchPhase.Began)
							if(Botao.guiTexture.HitTest(toques[i].position)==true && shadowstep==false && energia > 20 && control == true){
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
					
				
				if(Botao3.guiTexture.HitTest(Input.GetTouch(touchcount1).position))
					if(Input.GetTouch(touchcount1).phase == TouchPhase.Began)
						if(Botao3.guiTexture.HitTest(toques[i].position)==true && shadowstep==false && soco == false && comboanimtime <= 0){
							if(transforme == false) {
								combocont++;
								
								if(combocont <= combocontlimit){
									soco =true;
									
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
					
					
					if(Botao2.guiTexture.HitTest(Input.GetTouch(touchcount1).position))
						if(Input.GetTouch(touchcount1).phase == TouchPhase.Began)
							if(Botao2.guiTexture.HitTest(toques[i].position)==true && shadowstep==false && energia > 60 && control == true && transforme==false){
								Transformation();
								transforme = true;
								
							}
					
					
					
					if(Botao4.guiTexture.HitTest(Input.GetTouch(touchcount1).position))
						if(Input.GetTouch(touchcount1).phase == TouchPhase.Began)
                    		if(Botao4.guiTexture.HitTest(toques[i].position)==true && shadowstep==false && energia > 20 && control == true){
                        	shadowstep = true;
                        StartCoroutine(ShadowStep());
                    	}
					
				}
			}
	
	
            ad = (Transform)GetComponent(typeof(Transform));
            pixelInset = Analogico.guiTexture.pixelInset;
            tocouAnalogico = false;
            PosLimite.x = Screen.width / 2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2;
            PosLimite.y = Screen.height / 2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2;
            raio = Limite.guiTexture.pixelInset.width / 2;

            Vector2 pos1 = Vector2.zero;
            Vector2 pos2 = Vector2.zero;
			
			// Only touches that hit the touch area move the joystick; when several do, the last
			// one processed sets pos1 and pos2.
			foreach (Touch toque in toques)
			{
				for(var touchcount =0; touchcount <Input.touchCount; touchcount ++){
				if (Input.GetMouseButton(0))//verificar se ouve algum toque na tela
                {


					if(area.guiTexture.HitTest(Input.GetTouch(touchcount).position))
					{
	

                animation["RunNinja"].speed = 3;
                animation.Play("RunNinja");
	
	                tocouAnalogico = true;
	                PosClique = Input.GetTouch(touchcount).position;
	                distancia = Vector2.Distance(PosClique, PosLimite);
	
	
	                a = Limite.guiTexture.pixelInset.width / 2; //distancia de um ponto do circulo ao centro
	                b = Limite.guiTexture.pixelInset.height / 2;//distancia do outro ponto do circulo ao centro
	
	                Rect inset = Analogico.guiTexture.pixelInset;
	                inset.x = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2;//pegando a posição do analogico na tela, centrizando ele em 0,0
	                inset.y = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2;
	                Analogico.guiTexture.pixelInset = inset;
	
	
	                pos1 = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;//pegando distancia entre o analogico e o limite do analogico
	                pos1 = Vector2.ClampMagnitude(pos1, raio);//pegando o retorno da distancia
	
	                pos2 = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;//pegando distancia entre o analogico e o limite do analogico
	                pos2 = Vector2.ClampMagnitude(pos2, raio / Screen.width);//Normalizando valor da Velocidade, para depois usar
	
	
	                inset = Analogico.guiTexture.pixelInset;
	                inset.position = pos1 + Limite.guiTexture.pixelInset.position;//normalizando a position do analogico para o seu limite
	                Analogico.guiTexture.pixelInset = inset;

						Debug.Log(PosLimite);
					Debug.Log(PosClique);

                    AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2), Time.deltaTime);//interpola a aceleração de 0 a MaxAcel, a distancia é a aceleração obtida do movimento 
					
	
                    RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2), Time.deltaTime);

					}
                }
				}
			}

                // Same release and movement rules as the mouse branch.
                if (!tocouAnalogico)
                {
                    Rect inset = Analogico.guiTexture.pixelInset;
                    inset.x =Limite.guiTexture.pixelInset.position.x;
                    inset.y =Limite.guiTexture.pixelInset.position.y;
                    Analogico.guiTexture.pixelInset = inset;


                    AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);//interpola a aceleração até 0
                    RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);

                }
                else if (control == true)
                {


                    if (pos1.x > 0)
                        velocidadeVec.x = Velocidade * 1;//velocidade inicial *a, para retornar de onde veio
                    if (pos1.x < 0)
                        velocidadeVec.x = Velocidade * -1;
                    if (pos1.y > 0)
                        velocidadeVec.y = Velocidade * 1;
                    if (pos1.y < 0)
                        velocidadeVec.y = Velocidade * -1;

                    
                   
                    transform.rigidbody.velocity = new Vector3(pos2.x * Velocidade, 0, pos2.y * Velocidade);//desloca o personagem baseado na posição do analogico, mais a velocidade
                    vel = new Vector3(pos1.x, 0, pos1.y);
                    transform.position = new Vector3(transform.position.x, 0, transform.position.z);
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime * rotspeed);

                }
				
			// On release, velocity is zeroed only if the touch at the index held in the touchcount
			// field lies inside the area.
			if (Input.GetMouseButtonUp(0))
				if(area.guiTexture.HitTest(Input.GetTouch(this.touchcount).position))
               		transform.rigidbody.velocity = Vector3.zero;
        }

        
		}


    /// <summary>
    /// Linear map: with the pointer 50 px above centre, a half-height of 100 and MaxAcel 10, the
    /// result is 5. Below centre gives a negative value, and the result isn't clamped, so 200 px
    /// gives 20.
    /// </summary>
    public virtual float Move (float PosMy, float PosAy, float TamA)
	{
        return (PosMy - PosAy) / TamA * MaxAcel;
    }

    /// <summary>
    /// Same linear map along x, scaled by MaxRot.
    /// </summary>
    public virtual float Rot (float PosMx, float PosAx, float TamA)
	{
        return (PosMx - PosAx) / TamA * MaxRot;
    }

    /// <summary>
    /// Pulls endPoint onto the circle of radius maxDistance around midPoint when it lies outside.
    /// For mid (0,0), end (6,8) and maxDistance 5, the result is (3,4). Also stores dist and
    /// dirVector as a side effect.
    /// </summary>
    public virtual Vector2 GetConstrainedPosition (Vector2 midPoint, Vector2 endPoint)
        {
		Vector2 constrainedPos = endPoint;
		dist = Vector2.Distance(midPoint, endPoint);
		
        if (Vector2.Distance(midPoint, endPoint) > maxDistance)
        {
            dirVector = (endPoint - midPoint);
            dirVector.Normalize();

            constrainedPos = (dirVector * maxDistance + midPoint);
            return constrainedPos;
        }
        else
        return constrainedPos;
        }

    /// <summary>
    /// Every collision stops the body and freezes its Y position and all rotation. Pickups are
    /// recognized by their instantiated clone names.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision)
    {
        rigidbody.velocity = Vector3.zero;
		gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
		// An enemy attack stuns the character and costs 1 health.
		if (collision.gameObject.tag == "EnemyAtaqueColisor"){
			
			animation.CrossFade("StunHit");
			StartCoroutine(StunHit());
			vida -= 1;
		}
		
		if(collision.gameObject.name == "HeartObj(Clone)"){
			
			// Update clamps health to at most 3.
			vida += 1;
			Destroy(collision.gameObject);
		}
		
		// A power-up grants a transformation without the energy check and is consumed even if
		// already transformed.
		if(collision.gameObject.name == "PowerUp(Clone)"){
			if(transforme == false) {
			
			Transformation();
		
			transforme = true;
			}
			
			Destroy(collision.gameObject);
			
		}

        if(collision.gameObject.name == "Coin(Clone)")
        {         
            coin +=1;
            // Coin totals are saved as soon as they change.
            PlayerPrefs.SetInt("Dinheiro",coin);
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
    /// Spends 60 energy after the delay, spawns the effect and lunges at speed 300 for 1 s, then
    /// restores 200.
    /// </summary>
    public virtual IEnumerator Investidaatk () 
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
    /// Ends the transformation at once through the timer; after targetMode, it locks control,
    /// spends 60 energy, spawns the effect twice 0.5 s apart and restores control 0.3 s after the
    /// second one.
    /// </summary>
    public virtual IEnumerator Cannon () 
    {
		transformcolldown = 0;
        yield return new WaitForSeconds(targetMode);

       
        control = false;
        energia -= 60;
		
		int i = 0;
		while(i < 2){
			yield return new WaitForSeconds(0.5f);
			Instantiate(investieffect, targetkiblast.transform.position, transform.rotation);
        	i++;
		}
		

        investida = false;
		yield return new WaitForSeconds(0.3f);
        control = true;
    }

    /// <summary>
    /// Control is locked immediately; energy is spent after targetMode, the weapon spawns 0.3 s
    /// later with targetkiblast's rotation, and control returns 0.7 s after that.
    /// </summary>
    public virtual IEnumerator KiBlast () {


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
    /// Ends the transformation through the timer, then spends 60 energy and lunges at 1.5 times
    /// investidavelocity for 1 s before stopping.
    /// </summary>
    public virtual IEnumerator kiexpansion () {

		transformcolldown = 0;

        yield return new WaitForSeconds(targetMode);
        

        energia -= 60;
        Instantiate(kiexpansionatk, targetkiblast.transform.position, transform.rotation);
	    Velocidade = 300;
		rigidbody.velocity = transform.forward*investidavelocity*1.5f;
        yield return new WaitForSeconds(1);

        kiexp = false;
		Velocidade = 200;
		rigidbody.velocity = Vector3.zero;
		yield return new WaitForSeconds(0.3f);
        
    }

    /// <summary>
    /// Opens the combo window and the animation lockout, spawns the windup effect, and 0.5 s later
    /// spawns the hit and stops the lunge; clearing soco lets Update freeze movement until control
    /// returns 0.5 s later.
    /// </summary>
    public virtual IEnumerator Socoatk()
    {
        combotime = combocooldown;
        comboanimtime = comboanimcooldown;
		
        Instantiate(socoatkFinaleffect, targetkiblast.transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5f);
        Instantiate(socoatk, targetkiblast.transform.position, transform.rotation);
        rigidbody.velocity = Vector3.zero;
        soco = false;
		yield return new WaitForSeconds(0.5f);
		control = true;
    }

    public virtual IEnumerator SocoatkFinal()
    {
		// Turning is faster during the 0.5 s windup, then rotspeed is set to 5.
		rotspeed = 7;
        combotime = combocooldown;
        comboanimtime = comboanimcooldown;

        Instantiate(socoatkFinaleffect, targetkiblast.transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5f);
        Instantiate(socoatkFinal, targetkiblast.transform.position, transform.rotation);

		rotspeed = 5;
        soco = false;
    }

    /// <summary>
    /// Control is lost for 0.3 s, and Stun lasts 1 s in total.
    /// </summary>
    public virtual IEnumerator StunHit() {
		control = false;
		Stun = true;
		yield return new WaitForSeconds(0.3f);
		control = true;
		yield return new WaitForSeconds(0.7f);
		Stun = false;	
	}

    /// <summary>
    /// For 2 s after the delay, collisions between layers 8 and 9 are ignored and the speed is 300,
    /// while Update pushes the body forward.
    /// </summary>
    public virtual IEnumerator ShadowStep()
    {
        yield return new WaitForSeconds(targetMode);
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

    /// <summary>
    /// Starts the tcTime countdown that Update uses to end the transformation.
    /// </summary>
    public virtual void Transformation()
    {
        transformcolldown = tcTime;
        Instantiate(aura, transform.position, transform.rotation);
        transforme = true;
    }

    public virtual void LevelExpUp()
    {
        levelExp += 1;
        PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
        // Records the credited kill count so that the same count isn't counted twice.
        inimigosmortos1 = inimigosmortos;
    }

    public virtual void LevelUp()
    {
        // Any experience beyond 30 is dropped, because the total is reset to 0.
        levelExp = 0;

        PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
        Level += 1;
        PlayerPrefs.SetInt("LevelTrey", (int)Level);
        
    }

}
