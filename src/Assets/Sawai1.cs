/*
 * Drives a player character from either a mouse or touch screen: an on-screen analog stick built
 * from GUITexture insets sets the rigidbody velocity and facing, and four buttons (or input axes)
 * start timed moves. Each move sets a state flag that Update reads to pick an animation and which
 * later input it allows, then starts a coroutine that waits, spends energia, spawns a prefab and
 * clears the flag. Update also regenerates energia, clamps vida, and counts down the
 * transformation and combo timers. Health, coins, experience and level are mirrored into
 * PlayerPrefs, and FixedUpdate turns the stored kill count into experience and levels.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Sawai1 : MonoBehaviour
{
    public Transform Limite;
    public Transform Analogico;
    public Transform Botao;
    public Transform Botao2;
    public Transform Botao3;
    public Transform Botao4;

    /// <summary>
    /// Index into Weapon chosen for KiBlast, loaded from PlayerPrefs in Start; it must stay within
    /// Weapon's length when KiBlast fires.
    /// </summary>
    public int weaponSelecionado = 0;

    public GameObject Kiblast;
    public GameObject[] Weapon = new GameObject[5];
    /// <summary>
    /// Spawn point for projectiles and melee hit objects; every attack coroutine except kiexpansion
    /// and the last step of SocoatkFinal instantiates at its position.
    /// </summary>
    public GameObject targetkiblast;
    public float kiblastvelocity;

    public Vector2 PosClique;
    public Vector2 PosLimite;
    public Touch Toque;
    public float distancia;
    /// <summary>
    /// Radius in pixels of the stick's ring, half the width of Limite's inset; it caps how far the
    /// knob can be drawn from the ring.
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
    public float radius = 5.0f;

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

    public float energia;

    public bool soco;
    public GameObject socoatk;

    public float vida;

    /// <summary>
    /// Start-up delay in seconds that KiBlast, Cannon, kiexpansion, ShadowStep and Investidaatk
    /// wait before spending energy or spawning anything.
    /// </summary>
    public float targetMode;

    /// <summary>
    /// While false, Update zeroes velocity unless a punch is running, and the touch buttons that
    /// test it stop firing; KiBlast, Cannon and StunHit clear it and restore it when they end.
    /// </summary>
    public bool control;

    public Color col;

    public bool transforme;
    public float transformcolldown;
    /// <summary>
    /// Transformation length copied into transformcolldown; Update counts it down and ends the
    /// transformed state at zero.
    /// </summary>
    public float tcTime;
    public GameObject aura;

    public bool kiexp;
    public GameObject kiexpansionatk;

    public bool shadowstep;
    public GameObject Shadowstepobj;


    public int coin;
    public int coinSilver;//variavel da prata
    public AudioSource coinsound;

    public int inimigosmortos;
    public int inimigosmortos1;
    public float levelExp;
    public float Level;

    public bool AtivarMove;

    public int touchcount;

    public GUITexture area;

    /// <summary>
    /// Chooses the input path in Update: mouse and named buttons when true, touches and GUITexture
    /// hit tests when false.
    /// </summary>
    public bool Mouse;

    
    public Vector3 vel;
    public Vector3 velocidadeVec;
    public float Velocidade;
    
	public bool inv;

	/// <summary>
	/// Seconds left before an idle combo resets combocont to zero; Socoatk and SocoatkFinal refill
	/// it from combocooldown.
	/// </summary>
	public float combotime;
	public float combocooldown;

	/// <summary>
	/// Seconds left before another attack press can advance the combo, so hits do not overlap.
	/// </summary>
	public float comboanimtime;
	public float comboanimcooldown;

	public int combocont;
	/// <summary>
	/// Highest combo step that starts an attack; a press that pushes combocont above it does
	/// nothing, and Update resets the counter on the next frame.
	/// </summary>
	public int combocontlimit;

	public GameObject socoatkFinal;
	public GameObject socoatkFinaleffect;

	public bool Stun;

    /// <summary>
    /// Runs after Awake: loads saved coins and weapon choice and finds the stick, ring, buttons and
    /// touch area by object name, which Update needs every frame.
    /// </summary>
    public virtual void Start()
    {
    control = true;

    PlayerPrefs.SetInt("VIDA",(int)vida);

	coin = PlayerPrefs.GetInt("Dinheiro");//AQUI DE DINHEIRO SAO CONFIGURACOES
	coinSilver = PlayerPrefs.GetInt("DinheiroSilver");//AKI O DA PRATA

	Limite = GameObject.Find("LimiteAnalogico").transform;
	Analogico = GameObject.Find("analogico").transform;
	Botao = GameObject.Find("Botao1(Shuriken)").transform;
	Botao2 = GameObject.Find("Botao2(Chackra)").transform;
	Botao3 = GameObject.Find("Botao3(Attack)").transform;
    Botao4 = GameObject.Find("Botao4(ShadowStep)").transform;
	area = GameObject.Find("AreaDeToque").guiTexture;
	weaponSelecionado = PlayerPrefs.GetInt ("WeaponSelecionado");
    }

    /// <summary>
    /// Higher layers override lower ones in legacy Animation, so combo, slide and stun clips (layer
    /// 2) play over walking (layer 0), and the shuriken throw (layer 3) plays over both.
    /// </summary>
    public virtual void Awake()
    {
	animation["andar_001"].layer 		= 0;
	animation["ComboHaku"].layer  	 	= 2; 
	animation["ComboHaku_001"].layer 	= 2;
	animation["ComboK_002"].layer 	 	= 2;
	animation["ComboK_003"].layer 	 	= 2;
	animation["ComboK_004"].layer    	= 2;
	animation["ComboK_005"].layer  		= 2;
	animation["HakuIceSlide"].layer    	= 2;
	animation["StunHit"].layer  		= 2;
	animation["ShurikenTrow"].layer     = 3;
    }


    /// <summary>
    /// Reads the kill count every physics step; a rise gives only one point of experience however
    /// many kills were added. For example, a count going from 4 to 7 gives 1 point, and 30 points
    /// give one Level.
    /// </summary>
    public virtual void FixedUpdate()
    {
	inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
	if (inimigosmortos > inimigosmortos1) LevelExpUp();

	if(levelExp >= 30)
		LevelUp();

	if(Level >= 100){
		Level = 100;
		PlayerPrefs.SetInt("LevelTrey", (int)Level);
	}
    }

    public virtual void Update ()
    {
    // Health is kept between 0 and 3; at 0 the object is destroyed, but Destroy takes effect at
    // the end of the frame, so the rest of Update still runs once.
    PlayerPrefs.SetInt("VIDA",(int)vida);

    if(vida <= 0)
        vida = 0;

    if(vida >= 3)
        vida = 3;

	if(vida == 0){
		Destroy(gameObject);
	}

    // Energy refills at 3 per second and is clamped to 0..100, so an empty bar reaches the 60
    // needed to transform after 20 seconds. The clamp also lifts a negative balance left by a
    // coroutine that spends more than the check at its trigger required.
    energia += Time.deltaTime * 3;

    if(energia <= 0)
	        energia = 0;

        if(energia >=100)
            energia = 100;

        // When the transformation timer runs out, the state ends and the object named
        // Chackra(Clone) is looked up and destroyed if it exists. Cannon and kiexpansion zero the
        // timer, so using either one ends the transformation on the next frame.
        if(transforme == true){
            if(transformcolldown > 0)
                transformcolldown -= Time.deltaTime;

            if(transformcolldown <= 0){
                transformcolldown = 0;
                transforme = false;
            GameObject Ac = null;
            if(Ac == null)
                Ac = GameObject.Find("Chackra(Clone)");

            if(Ac)
                Destroy(Ac);
            }
        }


	//FAZ PA ELE ZERA O COMBO SE TIVER INATIVO POR UM TEMPO
	if(combotime > 0)
		combotime -= Time.deltaTime;

	if(combotime <= 0){
		combotime = 0;
		combocont = 0;
	}

	//FAZ O COOLDOWN DO COMBO, PROS ATAQUES NÃO ACAVALAREM, USA ISSO PRA NÃO DAR CONFLITOS
	if(comboanimtime > 0)
		comboanimtime -= Time.deltaTime;

	if(comboanimtime <= 0)
		comboanimtime = 0;

	// A combo press can push combocont past combocontlimit without starting an attack; this resets
	// it so the next press begins again at step 1.
	if(combocont > combocontlimit)
		combocont = 0;

   
    if(rigidbody.velocity == Vector3.zero)
        animation.CrossFade("CombatPose_002");

	// Collisions between physics layers 8 and 11 are switched off for as long as StunHit keeps
	// Stun set.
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

    // During a shadow step the body is pushed forward every frame, which overrides any stick
    // velocity set earlier in the frame.
    if(shadowstep == true){
        rigidbody.velocity = transform.forward * investidavelocity;
        animation.CrossFade("chackrabackdash");
    }

    
    if(control == false && soco == false)
        rigidbody.velocity = Vector3.zero;

    // Plays the clip for the current combo step while a punch runs: step 1 lunges forward at 10,
    // step 3 stops the body.
    if(soco == true)
	    {
		    if(combocont == 1)
		    {
			    animation.CrossFade("ComboHaku");
			    rigidbody.velocity = transform.forward * 10f;
		    }

		    if(combocont == 2)
		    {
			    animation.CrossFade("ComboHaku_001");
			    animation["ComboHaku_001"].speed = 1.5f; 

		    }

		    if(combocont == 3){
			    animation.CrossFade("ComboK_003");
				rigidbody.velocity = Vector3.zero;
		    }

	    }

	    if(Mouse == true){

		    if (Input.GetMouseButtonUp(0))
			    transform.rigidbody.velocity = Vector3.zero; //Ajuda para de escorregar

		    // An attack press advances the combo only when no punch or shadow step is running and
		    // the combo cooldown has expired. Step 1 runs Socoatk and later steps run
		    // SocoatkFinal; while transformed the same button starts the ki expansion instead.
		    if (Input.GetButtonDown ("Attack") && soco == false && shadowstep == false){

			    if(comboanimtime <= 0 && transforme == false){

				    combocont++;

				    if(combocont <= combocontlimit)
				    {
					    soco = true;


					    if(combocont == 1)
						    StartCoroutine(Socoatk());

					    if(combocont >= 2){
						    StartCoroutine(SocoatkFinal());
					    }

				    }
			    }

				    if(transforme == true){
                    kiexp = true;
                    StartCoroutine(kiexpansion());
                    }
		    }

		    if (Input.GetButtonDown ("Chackra") && energia >= 60 && shadowstep == false && transforme == false) {
                         
                Transformation();

                transforme = true;

            }	

		    // The same button fires a ki blast in normal form and the Cannon when transformed;
		    // both need at least 20 energy at the press, though Cannon spends 60.
		    if(Input.GetButtonDown ("Shuriken") && energia >= 20 && shadowstep == false){

		
                if(transforme == false){
                kame = true;
                StartCoroutine(KiBlast());
            }

            if(transforme == true){
                investida = true;
                StartCoroutine(Cannon());
                   }

            }

		    if (Input.GetButtonDown ("ShadowStep") && energia >= 20 && shadowstep == false) {

            shadowstep = true;
        
                 StartCoroutine(ShadowStep());
            }
   
   //Faz a conta de qual é o Raio para alcançar o limite

    ad=(Transform)GetComponent(typeof(Transform));

    pixelInset = Analogico.guiTexture.pixelInset;

    tocouAnalogico = false;

    // The code treats pixelInset as an offset from the screen centre, so this gives the ring's
    // centre in screen pixels. For example, on an 800x600 screen with inset x=-300, y=-250 and
    // size 100, PosLimite is (150,100) and raio is 50.
    PosLimite.x = Screen.width/2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width/2;
    PosLimite.y = Screen.height/2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height/2;

    raio = Limite.guiTexture.pixelInset.width/2;
    
    //Fim da Conta

    Vector2 midPoint = new Vector2();

    Vector2 midPoint2 = new Vector2();

        //Se Clicar Na Tela   

        if(Input.GetMouseButton(0))
        {

        animation["andar_001"].speed = 5;
        animation.Play("andar_001");

            tocouAnalogico = true;

            PosClique = Input.mousePosition;

            //Se a Distancia do Clique for menor que a Distancia Limite entao o Analogico da onde clicou

            distancia = Vector2.Distance(PosClique, PosLimite);
      
            a=Limite.guiTexture.pixelInset.width/2;
            b=Limite.guiTexture.pixelInset.height/2;

            // The knob's inset is centred on the click, then midPoint (its offset from the ring)
            // is clamped to raio. Continuing the example, a click at (180,130) gives inset
            // (-270,-220) and midPoint (30,30), which is inside the ring.
            pixelInset.x = PosClique.x - Screen.width /2 - Limite.guiTexture.pixelInset.width/2;

            Analogico.guiTexture.pixelInset = pixelInset;

            pixelInset.y = PosClique.y - Screen.height /2 - Limite.guiTexture.pixelInset.height/2;

            Analogico.guiTexture.pixelInset = pixelInset;

            midPoint = Analogico.guiTexture.pixelInset.position-Limite.guiTexture.pixelInset.position;

            midPoint = Vector2.ClampMagnitude(midPoint,raio);

            midPoint2 = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;

            // midPoint2 is clamped to raio/Screen.width, here 0.0625, so almost any offset becomes
            // a direction of that fixed length. In the example (30,30) becomes about
            // (0.044,0.044), and with Velocidade 200 the velocity is about (8.8,0,8.8).
            midPoint2 = Vector2.ClampMagnitude(midPoint2,raio / Screen.width);

            pixelInset.position = midPoint + Limite.guiTexture.pixelInset.position;

            Analogico.guiTexture.pixelInset = pixelInset;

            // Move and Rot scale the click's offset by the ring's half-size; AcelAtual and
            // RotAtual ease toward those values and back toward zero when the stick is released.
            AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height/2), Time.deltaTime);

            RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width/2), Time.deltaTime);

        }

    	// With no click the knob snaps back to the ring's origin.
    	if(tocouAnalogico == false)
    	{

    	pixelInset.x = Limite.guiTexture.pixelInset.position.x;

        Analogico.guiTexture.pixelInset = pixelInset;

        pixelInset.y = Limite.guiTexture.pixelInset.position.y;
        	
    	Analogico.guiTexture.pixelInset = pixelInset;

        AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);

        RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);

    	}

    	else if (control == true)
    	{
            if(investida == false){
          
            if(midPoint.x > 0)
                velocidadeVec.x = Velocidade * 1; //move para direita   

            if(midPoint.x < 0)
                velocidadeVec.x = Velocidade * -1;

            if(midPoint.y > 0)
                velocidadeVec.y = Velocidade * 1;

            if(midPoint.y < 0)
                velocidadeVec.y = Velocidade * -1;
            }
   
            if(control == true){
    		transform.rigidbody.velocity = new Vector3(midPoint2.x * Velocidade, 0 ,midPoint2.y * Velocidade);
			vel = new Vector3(midPoint.x, 0 ,midPoint.y);

                //agora vai falar pra ele virar o bixo de acordo com a velocidade(da onde ele venho)
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime *rotspeed);
            }
    	}

        //iphone
        }else{

            // Every touch is paired with every touch index, and a button fires only when touch i
            // hits it in its Began phase and touch t also hits it.
            foreach(Touch t in Input.touches){
        for(int i = 0; i < Input.touchCount; i++){//faz o toque satisfazer os dedos da mão
		if(Botao.guiTexture.HitTest(Input.GetTouch(i).position))//faz a area de toque ficar so no botão
	if (Input.GetTouch(i).phase == TouchPhase.Began && Botao.guiTexture.HitTest(t.position) && shadowstep == false && energia >= 20 && control == true){


            if(transforme == false){
                kame = true;
                StartCoroutine(KiBlast());
            }

            if(transforme == true){
                investida = true;
                StartCoroutine(Cannon());
                }
		

            }

		if(Botao3.guiTexture.HitTest(Input.GetTouch(i).position))//faz a area de toque ficar so no botão
		if(Input.GetTouch(i).phase == TouchPhase.Began && Botao3.guiTexture.HitTest(t.position) && shadowstep == false && soco == false && comboanimtime <= 0){

            if(transforme == false){
                combocont++;

                if(combocont <= combocontlimit)
                {
                    soco = true;

                    if(combocont == 1)
                        StartCoroutine(Socoatk());

                    if(combocont >= 2){
                        StartCoroutine(SocoatkFinal());
                    }
                }
            }

                if(transforme == true){
                    kiexp = true;
                    StartCoroutine(kiexpansion());
                    }
            


        }
	
            if(Botao2.guiTexture.HitTest(Input.GetTouch(i).position))//faz a area de toque ficar so no botão
                if(Input.GetTouch(i).phase == TouchPhase.Began && Botao2.guiTexture.HitTest(t.position) && shadowstep == false && energia >= 60 && control == true && transforme == false){
                Transformation();
                transforme = true;

                    }

                    if(Botao4.guiTexture.HitTest(Input.GetTouch(i).position))//faz a area de toque ficar so no botão
                if(Input.GetTouch(i).phase == TouchPhase.Began && Botao4.guiTexture.HitTest(t.position) && shadowstep == false && energia >= 20 && control == true){
                
                shadowstep = true;
        
                StartCoroutine(ShadowStep());


            }

		}
	}
    ad=(Transform)GetComponent(typeof(Transform));

    pixelInset = Analogico.guiTexture.pixelInset;

    tocouAnalogico = false;

    PosLimite.x = Screen.width/2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width/2;
    PosLimite.y = Screen.height/2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height/2;

    raio = Limite.guiTexture.pixelInset.width/2;
    
    //Fim da Conta

    Vector2 midPoint = new Vector2();

    Vector2 midPoint2 = new Vector2();

        //Se Clicar Na Tela  
    for(int c = 0; c < Input.touches.Length; c++) 
    {
        // Each touch on the touch area drives the stick in the same way as the mouse path. It is
        // read only while Input.GetMouseButton(0) reports true, and the last matching touch wins.
        for(int i = 0; i < Input.touchCount; i++) 
        if(Input.GetMouseButton(0))
        if(area.guiTexture.HitTest(Input.GetTouch (i).position)){

        animation["andar_001"].speed = 5;
        animation.Play("andar_001");

            tocouAnalogico = true;

            PosClique = Input.GetTouch(i).position;

            //Se a Distancia do Clique for menor que a Distancia Limite entao o Analogico da onde clicou

            distancia = Vector2.Distance(PosClique, PosLimite);
      
            a=Limite.guiTexture.pixelInset.width/2;
            b=Limite.guiTexture.pixelInset.height/2;

            pixelInset.x = PosClique.x - Screen.width /2 - Limite.guiTexture.pixelInset.width/2;

            Analogico.guiTexture.pixelInset = pixelInset;

            pixelInset.y = PosClique.y - Screen.height /2 - Limite.guiTexture.pixelInset.height/2;

            Analogico.guiTexture.pixelInset = pixelInset;

            midPoint = Analogico.guiTexture.pixelInset.position-Limite.guiTexture.pixelInset.position;

            midPoint = Vector2.ClampMagnitude(midPoint,raio);

            midPoint2 = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;

            midPoint2 = Vector2.ClampMagnitude(midPoint2,raio / Screen.width);

                pixelInset.position = midPoint + Limite.guiTexture.pixelInset.position;

            Analogico.guiTexture.pixelInset = pixelInset;
                
                Debug.Log(PosLimite);

                            Debug.Log(PosClique);

            AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height/2), Time.deltaTime);

            RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width/2), Time.deltaTime);

        }
    }

        if(tocouAnalogico == false)
        {

        pixelInset.x = Limite.guiTexture.pixelInset.position.x;

        Analogico.guiTexture.pixelInset = pixelInset;

        pixelInset.y = Limite.guiTexture.pixelInset.position.y;
            
        Analogico.guiTexture.pixelInset = pixelInset;

        AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);

        RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);

        }

        else if (control == true)
        {

            if(midPoint.x > 0)
                velocidadeVec.x = Velocidade * 1; //move para direita   

            if(midPoint.x < 0)
                velocidadeVec.x = Velocidade * -1;

            if(midPoint.y > 0)
                velocidadeVec.y = Velocidade * 1;

            if(midPoint.y < 0)
                velocidadeVec.y = Velocidade * -1;

            transform.rigidbody.velocity = new Vector3(midPoint2.x * Velocidade, 0 ,midPoint2.y * Velocidade);
			vel = new Vector3(midPoint.x, 0 ,midPoint.y);

                //agora vai falar pra ele virar o bixo de acordo com a velocidade(da onde ele venho)
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime *rotspeed);
        }

    	// On release the body is stopped if the touch at index touchcount is inside the touch
    	// area.
    	if (Input.GetMouseButtonUp(0)){

		if(area.guiTexture.HitTest(Input.GetTouch (touchcount).position))
		transform.rigidbody.velocity = Vector3.zero;

        }
	}
    }

    /// <summary>
    /// Returns the vertical offset scaled to MaxAcel per ring half-height; for example, an offset
    /// of 30 over a half-height of 50 with MaxAcel 10 gives 6.
    /// </summary>
    public virtual float Move(float PosMy, float PosAy, float TamA){

    	return (PosMy - PosAy) / TamA * MaxAcel;
    }

   public virtual float Rot(float PosMx, float PosAx, float TamA){

    	return (PosMx - PosAx) / TamA * MaxRot;
    }

   /// <summary>
   /// When endPoint lies farther than maxDistance from midPoint, returns the point at maxDistance
   /// along that direction; otherwise returns the zero vector. It also stores the distance and
   /// direction in fields.
   /// </summary>
   public virtual Vector2 GetConstrainedPosition (Vector2 midPoint, Vector2 endPoint){

    dist = Vector2.Distance(midPoint,endPoint);

    if (Vector2.Distance(midPoint,endPoint) > maxDistance){

     dirVector = endPoint-midPoint;

     dirVector.Normalize();

     return dirVector * maxDistance + midPoint;

     }else{

     return new Vector2();

    }
   }

   public virtual void OnCollisionEnter (Collision collision)
        {

        // Any collision stops the body before the tag and name checks run.
        rigidbody.velocity = Vector3.zero;

            // An enemy hit stuns for one second and costs one health point; Update clamps health
            // and destroys the object at 0.
            if (collision.gameObject.tag == "EnemyAtaqueColisor"){

				animation.CrossFade( "StunHit" );
				StartCoroutine(StunHit());
                vida -= 1;//AQUI É COM ESSE CODIGO QUE VAI SUMINDO O numero DE VIDA
            }

            if(collision.gameObject.name == "HeartObj(Clone)"){ //vida pra completar caso de algo ruim
                vida += 1;
                Destroy(collision.gameObject);
            }

            // A power-up starts a transformation only if one is not already running, but the
            // pickup is destroyed either way.
            if (collision.gameObject.name == "PowerUp(Clone)"){

                if(transforme == false){

                Transformation();

                transforme = true;

                }

                Destroy (collision.gameObject);

            }

        if (collision.gameObject.name == "Coin(Clone)"){
			coin += 1;
			PlayerPrefs.SetInt("Dinheiro", coin);
				Destroy (collision.gameObject);
				}

	if (collision.gameObject.name == "CoinSilver(Clone)"){
				coinSilver += 1;
				PlayerPrefs.SetInt("DinheiroSilver", coinSilver);
				Destroy (collision.gameObject);
				}

    }


    /// <summary>
    /// Dash attack: after the delay it spends 60 energy, raises Velocidade to 300 for one second,
    /// and launches the body forward at investidavelocity.
    /// </summary>
    public virtual IEnumerator Investidaatk(){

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

    public virtual IEnumerator Cannon(){

    	// Zeroing the timer makes Update end the transformation on the next frame, before the
    	// delay has passed.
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

    public virtual IEnumerator KiBlast()
	    {
		    // Movement is locked for the whole throw: the delay, then 0.3 s before spawning and
		    // 0.7 s after it.
		    control = false;

		    yield return new WaitForSeconds(targetMode);

		    energia -= 20;

		    yield return new WaitForSeconds(0.3f);

		    Instantiate(Weapon[weaponSelecionado], targetkiblast.transform.position, targetkiblast.transform.rotation);

		    yield return new WaitForSeconds(0.7f);

		    kame = false;

		    control = true;
	    }

   

    public virtual IEnumerator kiexpansion(){

    	// Like Cannon, this ends the transformation at once, then spends 60 energy and spawns the
    	// blast at the player after a further second.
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
    /// Opens the combo window and the cooldown together, so the next press is accepted only after
    /// comboanimcooldown and is counted only before combocooldown runs out.
    /// </summary>
    public virtual IEnumerator Socoatk(){

		combotime = combocooldown;
		comboanimtime = comboanimcooldown;

		yield return new WaitForSeconds(0.5f);

            Instantiate(socoatk, targetkiblast.transform.position, transform.rotation);

            rigidbody.velocity = Vector3.zero;

            soco = false;

            yield return new WaitForSeconds(0.5f);

            control = true;

    }
    /// <summary>
    /// Turning is faster (7 rather than 5) during the finisher; the hit effect spawns at the target
    /// point after 1 s and the final blow at the player 0.5 s later.
    /// </summary>
    public virtual IEnumerator SocoatkFinal(){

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

	/// <summary>
	/// Stun holds layers 8 and 11 apart through Update while control stays off for one second.
	/// </summary>
	public virtual IEnumerator StunHit(){

		control = false;
		Stun = true;


		yield return new WaitForSeconds(1);


		Stun = false;
		control = true;
	}

    /// <summary>
    /// For two seconds collisions between layers 8 and 9 are off and Velocidade is 300 while Update
    /// pushes the body forward; then speed, the flag, velocity and collisions are restored.
    /// </summary>
    public virtual IEnumerator ShadowStep(){

            yield return new WaitForSeconds(targetMode);

            Physics.IgnoreLayerCollision(8,9,true);

            energia -= 20;

            Instantiate(Shadowstepobj, transform.position,transform.rotation);

            Velocidade = 300;

            yield return new WaitForSeconds(2);
            Velocidade = 200;

            shadowstep = false;

            rigidbody.velocity = Vector3.zero;

            Physics.IgnoreLayerCollision(8,9,false);

    }


    /// <summary>
    /// Starts the timer that Update counts down and spawns the aura prefab at the player.
    /// </summary>
    public virtual void Transformation(){

    	transformcolldown = tcTime;

    	Instantiate(aura, transform.position, transform.rotation);

    	transforme = true;

            }

    //tipo do level em rpg

    public virtual void LevelExpUp(){
        // Records the current kill count as seen, so another point is earned only after a further
        // kill is saved.
        levelExp += 1;
			 PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
			inimigosmortos1 = inimigosmortos;
    }

    /// <summary>
    /// Experience carries nothing over: it is reset to 0 rather than reduced by 30.
    /// </summary>
    public virtual void LevelUp(){
        levelExp = 0;
			 PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
        Level += 1;
			 PlayerPrefs.SetInt("LevelTrey", (int)Level);
    }

}
