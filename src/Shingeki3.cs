/*
 * Drives a player character from one of two input schemes, selected by the Mouse flag: mouse
 * clicks and named Input buttons, or multi-touch on GUITexture buttons and a virtual analog stick.
 * Update turns that input into Rigidbody velocity, rotation and legacy Animation clips. Most
 * actions work through state flags such as Jump, airDash, soco, atkSp, grudado and puxar: the
 * input code sets a flag and starts a coroutine, Update acts on the flag every frame, and the
 * coroutine clears it after timed waits. FixedUpdate handles hook detachment and experience and
 * level, which are kept in PlayerPrefs along with life and coins. Collision and trigger callbacks
 * apply damage, pickups, mounting and energy recharge.
 */
using UnityEngine;

using System.Collections;

[System.Serializable]
public class Shingeki3 : MonoBehaviour
{
  /// <summary>
  /// Base image of the on-screen stick. Its pixelInset gives the stick center (PosLimite) and the
  /// radius (raio) that limits how far the thumb can move.
  /// </summary>
  public Transform Limite;
  /// <summary>
  /// Thumb image of the stick. Its pixelInset is moved under the pointer each frame and clamped to
  /// within raio of Limite's inset position.
  /// </summary>
  public Transform  Analogico;
  /// <summary>
  /// Found by name in Start, together with the next three buttons. The touch path hit-tests them to
  /// trigger the special attack, hook, attack and jump.
  /// </summary>
  public Transform Botao;
  public Transform Botao2;
  public Transform Botao3;
  public Transform Botao4;
  /// <summary>
  /// Loaded from the PlayerPrefs key "WeaponSelecionado" in Start.
  /// </summary>
  public int  weaponSelecionado;
  public GameObject Kiblast;
  public  GameObject[] Weapon = new  GameObject[5];
  /// <summary>
  /// Spawn point for the punch, special, dash and ki effects. Several coroutines instantiate
  /// prefabs at its position.
  /// </summary>
  public GameObject  targetkiblast;
  public float  kiblastvelocity;
  /// <summary>
  /// Last pointer position in screen pixels, from the mouse or from the touch inside the movement
  /// area.
  /// </summary>
  public Vector2 PosClique;
  /// <summary>
  /// Stick center in screen pixels. It is rebuilt each frame by adding half the screen size to
  /// Limite's inset position and half its size, so the base GUITexture is expected to sit at the
  /// screen center.
  /// </summary>
  public  Vector2 PosLimite;
  public  Touch  Toque;
  public float  distancia;
  /// <summary>
  /// Stick radius in pixels, equal to half of Limite's inset width. It caps stickOffset.
  /// </summary>
  public float  raio;
  public bool  tocouAnalogico;
  /// <summary>
  /// Scale applied by Move. MaxRot does the same for Rot. AcelAtual and RotAtual are smoothed
  /// toward those results, or toward 0 when nothing is touched.
  /// </summary>
  public float  MaxAcel;
  public  float  AcelAtual;
  public float  MaxRot;
  public  float  RotAtual;
  /// <summary>
  /// Turn rate multiplier for every rotation Lerp. Update sets it to 8 on foot, 3 on the horse, 4
  /// on the bike and 2 during an air dash, and SocoatkFinal sets it to 7 and then 5.
  /// </summary>
  public float  rotspeed;
  public float  a;
  public float  b;
  public float  distance;
  public GUITexture  anlgc;
  public  float  radius = 5;
  /// <summary>
  /// Radius used by GetConstrainedPosition.
  /// </summary>
  public float  maxDistance;
  public  float  dist;
  public Vector2  dirVector;
  public  Rect  pixelInset;
  public float  normalMultiplier;
  public Vector3  destinationposition;
  public  Transform  ad;
  public  Vector3  movement;
  public  Vector3  aceeel;
  public bool  investida;
  /// <summary>
  /// Forward speed applied during airDash, shadowstep and Investidaatk.
  /// </summary>
  public float  investidavelocity;
  public GameObject  investidaat;
  public GameObject  investieffect;
  /// <summary>
  /// Energy, clamped to 0..100 in Update. The hook costs 3 and needs at least 3, the air dash costs
  /// 2, ShadowStep costs 20, and Investidaatk, Cannon and kiexpansion cost 60 each. It refills at 8
  /// per second inside a ChargeArea trigger.
  /// </summary>
  public float  energia;
  /// <summary>
  /// Special energy, reset to 100 in Start. AtkSpecial needs at least 20 and spends 20.
  /// </summary>
  public float  especialenergia;
  public bool  soco;
  public  GameObject  socoatk;
  /// <summary>
  /// Life, clamped to 0..3 in Update. The object is destroyed when it reaches 0, and the value is
  /// written to PlayerPrefs "VIDA" every frame.
  /// </summary>
  public float  vida;
  /// <summary>
  /// Initial delay in seconds before most ability coroutines act.
  /// </summary>
  public float  targetMode;
  /// <summary>
  /// When false, stick steering is ignored. Unless Jump is set, Update also replaces the vertical
  /// velocity each frame.
  /// </summary>
  public bool  control;
  public  Color  col;
  public bool  transforme;
  /// <summary>
  /// Power-up countdown. Transformation loads it from tcTime, and Update counts it down to end the
  /// transformation.
  /// </summary>
  public float  transformcolldown;
  public  float  tcTime;
  public GameObject  aura;
  public bool  kiexp;
  public  GameObject  kiexpansionatk;
  public bool  shadowstep;
  public  GameObject  Shadowstepobj;
  /// <summary>
  /// Gold and silver coin counts, loaded in Start and saved to PlayerPrefs on every pickup.
  /// </summary>
  public int  coin;
  public  int  coinSilver;
  public AudioSource  coinsound;
  /// <summary>
  /// Kill count read from PlayerPrefs in each physics step. inimigosmortos1 holds the last value
  /// that was already rewarded.
  /// </summary>
  public  int  inimigosmortos;
  public  int  inimigosmortos1;
  public  float  levelExp;
  public float  Level;
  public  bool  AtivarMove;
  public  int  touchcount;
  public GUITexture  area;
  /// <summary>
  /// Selects the input scheme: true uses the mouse and named buttons, false uses touches.
  /// </summary>
  public bool  Mouse;
  public  Vector3  vel;
  public Vector3  velocidadeVec;
  /// <summary>
  /// Horizontal speed multiplier: 200 on foot and 300 when mounted or during some abilities.
  /// </summary>
  public float  Velocidade;
  public bool  inv;
  /// <summary>
  /// Combo timers: combotime keeps combocont alive between presses, and comboanimtime blocks the
  /// next press. Both are loaded from their cooldown fields by the punch coroutines.
  /// </summary>
  public  float  combotime;
  public  float  combocooldown;
  public  float  comboanimtime;
  public  float  comboanimcooldown;
  public  int  combocont;
  public  int  combocontlimit;
  public  GameObject  socoatkFinal;
  public GameObject  SocoEffect;
  /// <summary>
  /// While true, Update makes physics ignore collisions between layers 8 and 11.
  /// </summary>
  public  bool  Stun;
  public  bool  atkSp;
  public GameObject  AtkSpObj;
  public GameObject  AtkSpEffect;
  /// <summary>
  /// Target the upward hook pull turns toward. FixedUpdate ends both hook states when the player is
  /// within 3 units of it.
  /// </summary>
  public  Vector3  postofly;
  public  float  distan;
  /// <summary>
  /// Hook states: grudado moves the player up and forward, grudadoDown moves the player down and
  /// forward. Which one is set depends on whether the player is below or above the hook.
  /// </summary>
  public  bool  grudado;
  public bool  grudadoDown;
  public  GameObject  hook;
  /// <summary>
  /// Current hook instance created by HookShoot. It is destroyed on release, or when FixedUpdate
  /// finds the player near postofly.
  /// </summary>
  public GameObject  hookshoot;
  public GameObject  targetHook;
  public GameObject  targetHookreto;
  public  bool  Jump;
  /// <summary>
  /// Vertical speed forced every frame while Jump is set. gravidade is used both for extra falling
  /// under airControl and for the hover value when control is off.
  /// </summary>
  public  int  jumpforce;
  public  float  gravidade;
  /// <summary>
  /// Set each frame by a raycast from Downray along its forward axis, raysize units long.
  /// </summary>
  public bool  grounded;
  public bool  airControl;
  public GameObject  Downray;
  public  float  raysize;
  public  bool  disparo;
  /// <summary>
  /// Parent whose child transforms carry ParticleEmitters that are switched on while hooking. Its
  /// position is also where DashSmoke spawns.
  /// </summary>
  public Transform  fumaca;
  public bool  soltarfumaca;
  public  bool  airDash;
  /// <summary>
  /// Mounted flags for the horse and the bike. They are toggled by the jump input inside a
  /// HorseTrigger or BikeTrigger.
  /// </summary>
  public bool  montado;
  public bool  Bmontado;
  public GameObject  horse;
  public GameObject  Bike;
  /// <summary>
  /// True while inside a mount trigger. It blocks attack, hook, special and normal jump input, so
  /// the jump button mounts instead.
  /// </summary>
  public bool  triggermont;
  /// <summary>
  /// Rope pull timer, loaded from cooldowncorda when a rope target is hit. puxar stays true while
  /// it is positive.
  /// </summary>
  public float  tempolancarcorda;
  public float  cooldowncorda;
  public bool  puxar;
  /// <summary>
  /// Layers the touch rope raycast can hit.
  /// </summary>
  public LayerMask  layerMask;
  /// <summary>
  /// Hit point that the rope pull moves the player toward.
  /// </summary>
  public Vector3  destinationPosition;
  /// <summary>
  /// Two touch zones that fire the rope raycast.
  /// </summary>
  public GUITexture [] AreaDeToqueHook = new GUITexture [2];
  /// <summary>
  /// Distance to destinationPosition. A value below 5 stops the pull.
  /// </summary>
  public float  distan1;
  public  GameObject  hookk;
  public  GameObject  blade;
  public  GameObject  DashSmoke;
  /// <summary>
  /// Looks up scene objects by exact name. If a name is absent, GameObject.Find returns null and
  /// the following .transform or GetComponent access throws, so the UI objects must exist before
  /// this runs.
  /// </summary>
  public virtual void  Start (){ 
    control = true;
    // Stores the starting life before anything else reads it.
    PlayerPrefs.SetInt("VIDA",  (int) vida);
    coin = PlayerPrefs.GetInt("Dinheiro");
    coinSilver = PlayerPrefs.GetInt("DinheiroSilver");
    Limite = GameObject.Find("LimiteAnalogico").transform;
    Analogico = GameObject.Find("analogico").transform;
    Botao = GameObject.Find("Botao1(Special)").transform;
    Botao2 = GameObject.Find("Botao2(Hook)").transform;
    Botao3 = GameObject.Find("Botao3(Attack)").transform;
    Botao4 = GameObject.Find("Botao4(Jump)").transform;
    area = GameObject.Find("AreaDeToque").GetComponent<GUITexture>();
    AreaDeToqueHook[0] = GameObject.Find("AreaDeToqueHook").GetComponent<GUITexture>();
    AreaDeToqueHook[1] = GameObject.Find("AreaDeToqueHook1").GetComponent<GUITexture>();
    weaponSelecionado = PlayerPrefs.GetInt("WeaponSelecionado");
    // Special energy starts full in every scene, whatever was stored before.
    especialenergia = 100;
    return;
  }
  
  /// <summary>
  /// Sets legacy animation layers, where clips on a higher layer take precedence when blending. The
  /// float locals are truncated by the int casts: 2.8 and 2.7 become 2 and 3.5 becomes 3, so
  /// FlyingRasen and StunHit share layer 2 with the attack clips.
  /// </summary>
  public virtual void  Awake (){ 
    float  flyingRasenLayer = 2.8f;
    float  stunHitLayer = 2.7f;
    float  launchLayer = 3.5f;
    animation["RunNinja"].layer = 1;
    animation["RunNinjaStop"].layer = 4;
    animation["CombatPose"].layer = 0;
    animation["Atk2"].layer = 2;
    animation["flyingAtk_001"].layer = 2;
    animation["flyingStop"].layer = 2;
    animation["AtkSp_002"].layer = 3;
    animation["flyingAtk"].layer = 6;
    animation["FlyingRasen"].layer = (int) flyingRasenLayer;
    animation["StunHit"].layer = (int) stunHitLayer;
    animation["ShurikenTrow"].layer = 3;
    animation["Lauch"].layer = (int) launchLayer;
    animation["flying"].layer = 1;
    return;
  }
  
  public virtual void  FixedUpdate (){ 
    // Adds exactly one experience point whenever the stored kill count has grown, however much it
    // grew, because LevelExpUp copies the new count. A jump from 4 to 7 kills therefore gives 1
    // point.
    inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
    if (inimigosmortos > inimigosmortos1) LevelExpUp();
    distan = Vector3.Distance(transform.position,postofly);
    // Reaching the hook target releases both hook states and removes the hook instance.
    if ( distan < 3 ) {
      grudado = false;
      grudadoDown = false;
      Destroy(hookshoot);
    }
    // A level is gained when experience passes 30, that is on the 31st point, and LevelUp resets
    // experience to 0.
    if ( levelExp > 30 )     LevelUp();
    // Level is capped at 100 and the capped value is saved.
    if ( Level > 100 ) {
      Level = 100;
      PlayerPrefs.SetInt("LevelTrey",  (int) Level);
    }
    return;
  }
  
  public virtual void  Update (){ 
    // Life is written to PlayerPrefs every frame, so the stored value follows damage and pickups.
    PlayerPrefs.SetInt("VIDA",  (int) vida);
    RaycastHit hit = default(RaycastHit);
    Vector2 stickOffset = Vector2.zero;
    Vector2 stickDirection = Vector2.zero;
    Rect inset;
    Quaternion trava;
    
    // Caps height at 35 by snapping the position down.
    if ( transform.position.y > 35 ) {
      transform.position = new Vector3(transform.position.x,35,transform.position.z);
    }
    
    // Ground test for this frame. grounded drives jump resets, idle and run animations and the air
    // dash condition.
    if ( Physics.Raycast(Downray.transform.position,Downray.transform.forward,out hit,raysize) ) grounded = true;
    else grounded = false;
    Debug.DrawRay(Downray.transform.position,Downray.transform.forward * raysize,Color.red);
    
    // Smoke emitters are turned on while hooked up, hooked down or rope pulling.
    if ( grudado || grudadoDown || puxar ) {
      soltarfumaca = true;
      if ( soltarfumaca ) {
        foreach (Transform transf in fumaca) {
          transf.gameObject.GetComponent<ParticleEmitter>().emit = true;
        }
      }
    }
    
    // Emitters are turned off only once no hook state is active and the player is also grounded.
    // While airborne they keep their last setting.
    if ( !grudado && !grudadoDown && !puxar ) {
      soltarfumaca = false;
      if ( grounded && soltarfumaca == false ) {
        foreach (Transform transf in fumaca) {
          transf.gameObject.GetComponent<ParticleEmitter>().emit = false;
        }
      }
    }
    
    // Touching ground clears the jump, restores control and ends the extra air gravity. Being
    // airborne forces the flying clip.
    if ( grounded ) {                     
      Jump = false;                     
      control = true;                   
      airControl = false;               
    }                                 
    else if ( !grounded ) {               
      animation.Stop("RunNinja");       
      animation.CrossFade("flying");    
    }                                 
    
    // After JumpProp ends, airControl subtracts gravidade times deltaTime from the vertical speed
    // each frame until the player lands.
    if ( airControl ) rigidbody.velocity = new Vector3(rigidbody.velocity.x,rigidbody.velocity.y - Time.deltaTime * gravidade,rigidbody.velocity.z);
    
    // For the 0.25 s of AirDash, velocity is forced forward at investidavelocity and steering is
    // disabled.
    if ( airDash ) {                      
      control = false;                  
      transform.rigidbody.velocity = transform.forward * investidavelocity;
      rotspeed = 2;                     
    }                                 
    
    // Mounted state hides the blade and raises speed. The bike turns a little faster than the
    // horse (rotspeed 4 against 3).
    if ( montado ) {                      
      blade.active = false;             
      Velocidade = 300;                 
      rotspeed = 3;                     
    }                                 
    
    // A horse that is still referenced after dismounting is stopped, its parentiador is disabled
    // and the reference is dropped. The bike branch below does the same.
    if ( !montado && horse ) {            
      horse.GetComponent<HorseAnim>().andando = false;
      horse.GetComponent<parentiador>().enabled = false;
      horse = null;                     
    }                                 
    
    if ( Bmontado ) {                     
      blade.active = false;             
      Velocidade = 300;                 
      rotspeed = 4;                     
    }                                 
    
    if ( !Bmontado && Bike ) {            
      Bike.GetComponent<BikeAnim>().andando = false;
      Bike.GetComponent<parentiador>().enabled = false;
      Bike = null;                      
    }                                 
    
    // On-foot defaults are restored each frame, except during an air dash.
    if ( !Bmontado && !montado ) {        
      if ( !airDash ) {                 
        Velocidade = 200;             
        rotspeed = 8;                 
        blade.active = true;          
      }                             
    }                                 
    
    //VIDA START
    if ( vida < 0 ) {                     
      // Life is clamped to 0..3. Destroy at 0 takes effect at the end of the frame, so the rest of
      // this Update still runs.
      vida = 0;                         
    }                                 
    
    if ( vida > 3 ) {                     
      vida = 3;                         
    }                                 
    
    if ( vida == 0 ) {                    
      Destroy(gameObject);              
    }                                 
    
    //ENERGIA START
    if ( energia < 0 ) {                  
      // Energy is clamped to 0..100 after recharge and spending.
      energia = 0;                      
    }                                 
    
    if ( energia > 100 ) {                
      energia = 100;                    
    }                                 
    
    // When the power-up timer reaches 0, the transformation ends and the first object named
    // "Chackra(Clone)" in the scene is destroyed.
    if ( transforme ) {                   
      transformcolldown -= Time.deltaTime;
      if ( transformcolldown <= 0 ) {          
        transformcolldown = 0;        
        transforme = false;           
        GameObject auraClone = null;        
        if ( auraClone == null ) {             
          auraClone = GameObject.Find("Chackra(Clone)");
        }                             
        
        if ( auraClone ) {                     
          Destroy(auraClone);              
        }                             
      }                                 
    }                                 
    
    // The combo window counts down. Once it drops below zero, the combo count resets. For example,
    // 0.01 s left with a 0.016 s frame gives -0.006, so both values become 0.
    if ( combotime > 0 ) {               
      combotime -= Time.deltaTime;     
    }                                 
    
    if ( combotime < 0 ) {                
      combotime = 0;                    
      combocont = 0;                    
    }                                 
    
    if ( comboanimtime > 0 ) {           
      comboanimtime -= Time.deltaTime; 
    }                                 
    
    if ( comboanimtime < 0 ) {            
      comboanimtime = 0;                
    }                                 
    
    // A count above the limit wraps to 0. Because this runs before the input checks, an
    // overflowing press wraps on the following frame.
    if ( combocont > combocontlimit ) {   
      combocont = 0;                    
    }                                 
    
    // The idle pose plays only when velocity is exactly zero. Mounted idle clips replace it.
    if ( rigidbody.velocity == Vector3.zero ) {    
      animation.CrossFade("CombatPose");
      if ( montado ) {                  
        animation.CrossFade("HorseMont_001");
        animation.Stop("CombatPose");
      }                                 
      if ( Bmontado ) {                 
        animation.CrossFade("BikeMont_001");
        animation.Stop("CombatPose");
      }                                 
    }                                 
    else {                                
      animation.Stop("CombatPose");     // Se estiver movendo não toca, se não estiver ela toca.
    }                                 
    
    //Stun
    
    if ( Stun ) {                         
      // This is a global physics setting, so while stunned it affects every object on layers 8 and
      // 11, not only this one.
      Physics.IgnoreLayerCollision(8,11,true);
    }                                 // Se Stun ta true o player e as coisas que colidem com o player não colidem.
    else {                                
      Physics.IgnoreLayerCollision(8,11,false);
    }                                 
    
    // disparo stays set from the hook press until HookShoot clears it, so the Lauch clip plays for
    // targetMode plus 0.7 s.
    if ( disparo ) {                      
      animation.CrossFade("Lauch");     
    }                                 
    
    if ( kiexp ) {                        // KiExplosion
      animation.CrossFade("ShadowKakemane");
    }                                 
    
    // During a shadow step, velocity is forced forward each frame.
    if ( shadowstep ) {                  
      rigidbody.velocity = transform.forward * investidavelocity;
    }                                 
    
    if ( soco ) {                         
      // The clip is chosen by the combo step. Step 1 depends on ground contact, and step 2 also
      // pushes the player forward at 20.
      if ( combocont == 1 ) {            
        if ( grounded ) {               
          animation.CrossFade("Atk2");  // Combo de soco
        }                             
        if ( !grounded ) {              
          animation.CrossFade("flyingAtk_001");
        }                             
      }                                 
      
      if ( combocont == 2 ) {            
        animation.CrossFade("ComboLee_003");
        rigidbody.velocity = transform.forward * 20; // SocoAtk Final
      }                                 
      
      if ( combocont == 3 ) {            
        animation.CrossFade("ComboK_003");
      }                                 
    }                                 
    
    // Control stays off each frame while the special runs, and the clip is played at double speed.
    if ( atkSp ) {                      
      control = false;                
      animation["AtkSp_002"].speed = 2;
      animation.CrossFade("AtkSp_002");
    }                                 
    
    if ( Mouse ) {                        
      // Releasing the left button stops movement and any mount's walking, and plays the stop clip
      // on the ground.
      if ( Input.GetMouseButtonUp (0) ) {  
        transform.rigidbody.velocity = Vector3.zero;
        if ( montado ) horse.GetComponent<HorseAnim>().andando = false;
        if ( Bmontado ) Bike.GetComponent<BikeAnim>().andando = false;
        if ( grounded ) {               
          animation.CrossFade("RunNinjaStop");
        }                             
      }                                 
      // Each press raises combocont, but a coroutine starts only within the limit: step 1 runs
      // Socoatk and later steps run SocoatkFinal. With combocontlimit 3, presses one to three
      // attack, and a fourth press makes 4, which does nothing and then wraps to 0.
      if ( Input.GetButtonDown("Attack") && !soco && !triggermont && comboanimtime <= 0 && transforme == false ) {
        combocont++;                      // Input para o soco/ codico do soco
        if ( combocont <= combocontlimit ) {
          soco = true;                  
          if ( combocont == 1 ) StartCoroutine(Socoatk());
          if ( combocont >= 2 ) StartCoroutine(SocoatkFinal());
        }                             
      }                                 
      
      // The special needs 20 special energy and is refused inside a mount trigger or while already
      // running.
      if ( Input.GetButtonDown("Special") && especialenergia >= 20 && !triggermont && !atkSp ) {
        atkSp = true;                     // Input do especial
        StartCoroutine(AtkSpecial());
      }                                 
      
      // The hook costs 3 energy, spent after the targetMode delay, and is refused during a shadow
      // step or transformation.
      if ( Input.GetButtonDown("Hook") && energia >= 3 && !triggermont && !shadowstep && !transforme ) {
        disparo = true;                   
        StartCoroutine(HookShoot());
      }                                 
      
      if ( hookshoot ) {                    // Grudar
        // Attaching needs the hook to report grudou, the player to be more than 3 units from
        // postofly and the button held. Below the hook sets grudado and above it sets grudadoDown,
        // so equal heights set neither.
        bool hookAttached = hookshoot.GetComponent<Hook>().grudou;
        if ( hookAttached && !(distan <= 3) && Input.GetButton("Hook") ) if ( !(transform.position.y >= hookshoot.transform.position.y) ) grudado = true;
        if ( hookAttached && !(distan <= 3) && Input.GetButton("Hook") ) if ( !(transform.position.y <= hookshoot.transform.position.y) ) grudadoDown = true;
        // Releasing the button destroys the hook and clears both states.
        if ( Input.GetButtonUp("Hook") ) {
          Destroy(hookshoot);
          grudado = false;
          grudadoDown = false;
        }                             
      }                                 
      
      if ( Input.GetButtonDown("JumpP") && grounded && !triggermont ) {
        Jump = true;                      // Input do pulo
        StartCoroutine(JumpProp());
      }                                 
      
      // While airborne, each press starts an air dash as long as energy is at least 2, so dashes
      // can repeat.
      if ( !grounded && Input.GetButtonDown("JumpP") && energia >= 2 ) StartCoroutine(AirDash());
      // Pulo aereo
      
      //MOVIMENTOS PT 2	
      ad = gameObject.GetComponent(typeof(Transform)) as Transform;
      pixelInset = Analogico.guiTexture.pixelInset;
      
      tocouAnalogico = false;
      
      // Stick center in screen pixels. For example, with an 800 px wide screen, an inset x of -300
      // and a width of 100, the result is 400 - 300 + 50 = 150.
      PosLimite.x = Screen.width / 2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2;
      PosLimite.y = Screen.height / 2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2;
      
      raio = Limite.guiTexture.pixelInset.width / 2;
      // The stick responds only while the button is held inside the movement area. Run and mount
      // clips are restarted with Play each frame.
      if ( Input.GetMouseButton(0) && area.HitTest(Input.mousePosition) ) {
        animation["RunNinja"].speed = 3;
        if ( !horse && !Bike ) animation.Play("RunNinja");
        if ( montado ) {                  // Correr mais rapido
          horse.GetComponent<HorseAnim>().andando = true;
          animation["HorseMont"].speed = 3;
          animation.Play("HorseMont");
        }                                 
        
        if ( Bmontado ) {                 // Correr mais rapido
          Bike.GetComponent<BikeAnim>().andando = true;
          animation["BikeMont"].speed = 2;
          animation.Play("BikeMont");
        }                                 
        
        tocouAnalogico = true;
        PosClique = Input.mousePosition;
        distancia = Vector2.Distance(PosClique,PosLimite);
        
        a = Limite.guiTexture.pixelInset.width / 2;
        b = Limite.guiTexture.pixelInset.height / 2;
        
        // Centers the thumb under the pointer by converting screen pixels back to inset
        // coordinates. This uses Limite's size, so the thumb is expected to be the same size as
        // the base.
        inset = Analogico.guiTexture.pixelInset;
        inset.x = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2;
        Analogico.guiTexture.pixelInset = inset;
        inset = Analogico.guiTexture.pixelInset;
        inset.y = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2;
        Analogico.guiTexture.pixelInset = inset;
        
        //Clamp no pixel inset(LIMITE DA IMAGEM DO ANALOGICO)
        stickOffset = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
        // Keeps the thumb within raio pixels of the base position.
        stickOffset = Vector2.ClampMagnitude(stickOffset,raio);
        
        // The same offset is clamped to raio divided by screen width. With raio 50 and width 800,
        // that is 0.0625, and multiplied by Velocidade 200 it gives 12.5 units per second. Almost
        // any offset exceeds that length, so the stick sets direction rather than speed.
        stickDirection = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
        stickDirection = Vector2.ClampMagnitude(stickDirection,raio / Screen.width);
        
        inset = Analogico.guiTexture.pixelInset;
        // Writes the clamped position back, so the thumb stops at the rim.
        inset.position = stickOffset + Limite.guiTexture.pixelInset.position;
        Analogico.guiTexture.pixelInset = inset;
        // Move and Rot values are eased toward the target at a deltaTime rate.
        AcelAtual = Mathf.Lerp(AcelAtual,Move(PosClique.y,PosLimite.y,Limite.guiTexture.pixelInset.height / 2),Time.deltaTime);
        RotAtual = Mathf.Lerp(RotAtual,Rot(PosClique.x,PosLimite.x,Limite.guiTexture.pixelInset.width / 2),Time.deltaTime);
      }                               
      
      //BOTAO ANALOGICO VOLTA A POSIÇÃO ORIGINAL
      if ( !tocouAnalogico ) {              // Volta o analogico
        // Without a press in the area, the thumb snaps back to the base position and the smoothed
        // values decay toward 0.
        inset = Analogico.guiTexture.pixelInset;
        inset.x = Limite.guiTexture.pixelInset.position.x;
        Analogico.guiTexture.pixelInset = inset;
        inset = Analogico.guiTexture.pixelInset;
        inset.y = Limite.guiTexture.pixelInset.position.y;
        Analogico.guiTexture.pixelInset = inset;
        AcelAtual = Mathf.Lerp(AcelAtual,0,Time.deltaTime);
        RotAtual = Mathf.Lerp(RotAtual,0,Time.deltaTime);
      }                               
      else if ( control ) {                 
        if ( stickOffset.x > 0 ) {                  
          velocidadeVec.x = Velocidade * 1;
        }                               
        if ( stickOffset.x < 0 ) {                  
          velocidadeVec.x = Velocidade * -1;
        }                               
        if ( stickOffset.y > 0 ) {                  
          velocidadeVec.y = Velocidade * 1;
        }                               
        if ( stickOffset.y < 0 ) {                  
          velocidadeVec.y = Velocidade * -1;
        }                               
        // Airborne steering sets the horizontal velocity from the stick and keeps the vertical
        // speed. The block below does the same again when not dashing.
        if ( !grounded ) {                
          transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade,rigidbody.velocity.y,stickDirection.y * Velocidade);
          // Turns toward the direction of travel. Clearing the x and z quaternion parts afterwards
          // keeps the character from pitching or rolling.
          transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(rigidbody.velocity + transform.forward),Time.deltaTime * rotspeed);
          trava = transform.rotation;
          trava.z = 0;                    // Trava a colisão de padrao em x e z
          transform.rotation = trava;
          trava = transform.rotation;
          trava.x = 0;
          transform.rotation = trava;
        }                               
        
        if ( control ) {                  
          if ( airDash == false ) {     
            transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade,rigidbody.velocity.y,stickDirection.y * Velocidade);
            vel = new Vector3(stickOffset.x,0,stickOffset.y);
            
            transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(rigidbody.velocity + transform.forward),Time.deltaTime * rotspeed);
            trava = transform.rotation;
            trava.z = 0;                  // Trava a colisão de padrao em x e z
            transform.rotation = trava;
            trava = transform.rotation;
            trava.x = 0;
            transform.rotation = trava;
          }                             
        }                               
      }                               
      
      //NOVO PULO//
      if ( Jump ) {                         // Comandos do pulo que não sao setados da animação!
        // While Jump is set, vertical speed is forced to jumpforce every frame, until JumpProp
        // clears the flag after 1 s or ground contact clears it first.
        animation.Stop("RunNinja");       
        animation.CrossFade("flying");    
        control = false;                  
        transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade,jumpforce,stickDirection.y * Velocidade);
        transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(rigidbody.velocity + transform.forward),Time.deltaTime * rotspeed);
        trava = transform.rotation;
        trava.z = 0;                      // Trava a colisão de padrao em x e z
        transform.rotation = trava;
        trava = transform.rotation;
        trava.x = 0;
        transform.rotation = trava;
      }                                 
      
      // Without control and outside a jump, vertical speed is replaced by gravidade times
      // deltaTime. With gravidade 20 and a 0.02 s frame, that is 0.4 upward, a slow hover.
      if ( !Jump && !control ) {
        rigidbody.velocity = new Vector3(rigidbody.velocity.x,gravidade * Time.deltaTime,rigidbody.velocity.z);
      }                                 // Simular a gravidade sem chegar no solo.
      
      //NOVO PULO//
      
      if ( grudado ) {
        // Hooked upward motion is a fixed local velocity: 5 forward and 15 up. The direction
        // toward postofly is used only to turn the character.
        animation.CrossFade("flying");
        rigidbody.constraints = RigidbodyConstraints.None;
        gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
        
        Vector3 hookPull = (postofly - transform.position).normalized * 25;
        transform.rigidbody.velocity = transform.forward * 5 + transform.up * 15;
        transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(hookPull),Time.deltaTime * rotspeed);
        trava = transform.rotation;
        trava.z = 0;                      // Trava a colisão de padrao em x e z
        transform.rotation = trava;
        trava = transform.rotation;
        trava.x = 0;
        transform.rotation = trava;
      }                               
      
      // Hooked downward motion uses 5 forward and 15 down, with no turn toward the target.
      if ( !grudado && !grounded && grudadoDown ) {
        grudado = false;
        transform.rigidbody.velocity = transform.forward * 5 + transform.up * -15;
        transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(transform.forward),Time.deltaTime * rotspeed);
        trava = transform.rotation;
        trava.z = 0;                      // Trava a colisão de padrao em x e z
        transform.rotation = trava;
        trava = transform.rotation;
        trava.x = 0;
        transform.rotation = trava;
      }                               
      
      // The mouse-path rope pull moves straight toward the hit point at 25 units per second and
      // faces that direction.
      if ( puxar ) {
        Vector3 ropePull = (destinationPosition - transform.position).normalized * 25;
        transform.rigidbody.velocity = ropePull;
        transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(ropePull),Time.deltaTime * rotspeed);
        trava = transform.rotation;
        trava.z = 0;                      // Trava a colisão de padrao em x e z
        transform.rotation = trava;
        trava = transform.rotation;
        trava.x = 0;
        transform.rotation = trava;
      }                               
    }
    else {                                
      
      // The outer loop visits every touch, and the inner loop visits every touch index for each of
      // them. An action needs the indexed touch to be over a button in the right phase, and the
      // outer touch to be over the same button.
      foreach (Touch touch in Input.touches) {     // Faz o input do clique em varios dedos valer para apen um dedo
        int touchcount = 0;               // Guarda quantos dedos estão sendo tocados na tela.
        while (touchcount < Input.touchCount) {  
          if ( Botao2.GetComponent<GUITexture>().HitTest(Input.GetTouch(touchcount).position) ) {
            // A touch that begins on the hook button fires the hook, but only with control and
            // without a shadow step.
            if ( Input.GetTouch(touchcount).phase == TouchPhase.Began && Botao2.GetComponent<GUITexture>().HitTest(touch.position) && !triggermont && !shadowstep && energia >= 3 && control ) {
              disparo = true;             
              StartCoroutine(HookShoot());
            }                              
            
            if ( hookshoot ) {            // Grudar
              bool hookAttached = hookshoot.GetComponent<Hook>().grudou;
              // Attaching needs the finger to stay Stationary on the button, so a finger moving on
              // it does not attach. The up or down choice follows the mouse path.
              if ( hookAttached && !(distan <= 3) ) if ( (Input.GetTouch(touchcount).phase == TouchPhase.Stationary && Botao2.GetComponent<GUITexture>().HitTest(touch.position)) ) if ( !(transform.position.y >= hookshoot.transform.position.y) ) grudado = true;
              if ( hookAttached && !(distan <= 3) ) if ( (Input.GetTouch(touchcount).phase == TouchPhase.Stationary && Botao2.GetComponent<GUITexture>().HitTest(touch.position)) ) if ( !(transform.position.y <= hookshoot.transform.position.y) ) grudadoDown = true;
              // Lifting the finger off the button releases the hook.
              if ( Input.GetTouch(touchcount).phase == TouchPhase.Ended && Botao2.GetComponent<GUITexture>().HitTest(touch.position) ) {
                Destroy(hookshoot);
                grudado = false;
                grudadoDown = false;
              }
            }                               
          }                                     
          
          // Attack by touch follows the same combo counting as the Attack button.
          if ( Botao3.GetComponent<GUITexture>().HitTest(Input.GetTouch(touchcount).position) ) if ( Input.GetTouch(touchcount).phase == TouchPhase.Began && Botao3.GetComponent<GUITexture>().HitTest(touch.position) && !triggermont && !soco && comboanimtime <= 0 && transforme == false ) {
            combocont++;                    // Input para o soco/ codico do soco
            if ( combocont <= combocontlimit ) {
              soco = true;                  
              if ( combocont == 1 ) StartCoroutine(Socoatk());
              if ( combocont >= 2 ) StartCoroutine(SocoatkFinal());
            }                              
          }                                     // Socoatk
          
          // Unlike the mouse path, the touch special also needs control.
          if ( Botao.GetComponent<GUITexture>().HitTest(Input.GetTouch(touchcount).position) ) if ( Input.GetTouch(touchcount).phase == TouchPhase.Began && Botao.GetComponent<GUITexture>().HitTest(touch.position) && !triggermont && especialenergia >= 20 && control && !atkSp ) {
            atkSp = true;                   // Input do especial
            StartCoroutine(AtkSpecial());
          }                                     // Atk Special 
          
          // Jump by touch jumps from the ground with control outside mount triggers, and dashes in
          // the air with at least 2 energy.
          if ( Botao4.GetComponent<GUITexture>().HitTest(Input.GetTouch(touchcount).position) ) if ( Input.GetTouch(touchcount).phase == TouchPhase.Began && Botao4.GetComponent<GUITexture>().HitTest(touch.position) ) {
            if ( grounded && control && !triggermont ) {
              Jump = true;                  // Input do pulo
              StartCoroutine(JumpProp());
            }                             
            
            if ( !grounded && energia >= 2 ) StartCoroutine(AirDash());
          }                                     // Pulo
          touchcount++;
        }                                   
      }                                     
      
      foreach (Touch touch in Input.touches) {// Faz o input do clique em varios dedos valer para apen um dedo
        int touchcount = 0;           // Guarda quantos dedos estão sendo tocados na tela.
        while (touchcount < Input.touchCount) {  
          // A camera ray through the touch point picks the rope target in the world.
          Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch (touchcount).position);
          
          //HOOK
          if ( AreaDeToqueHook[0].GetComponent<GUITexture>().HitTest(Input.GetTouch (touchcount).position) ) if ( Input.GetTouch(touchcount).phase == TouchPhase.Began && AreaDeToqueHook[0].GetComponent<GUITexture>().HitTest(touch.position) && !triggermont && energia >= 3 && !puxar && Physics.Raycast(ray,out hit,Mathf.Infinity,layerMask) ) {
            // Records the hit point, restarts the pull timer, logs the collider name and spawns
            // hookk at the target. It needs energy of at least 3 and no active pull.
            destinationPosition = hit.point;
            tempolancarcorda = cooldowncorda;
            Debug.Log(hit.collider.name);
            Instantiate(hookk,destinationPosition,transform.rotation);
          }                                     
          
          if ( AreaDeToqueHook[1].GetComponent<GUITexture>().HitTest(Input.GetTouch (touchcount).position) ) if ( Input.GetTouch(touchcount).phase == TouchPhase.Began && AreaDeToqueHook[1].GetComponent<GUITexture>().HitTest(touch.position) && !triggermont && energia >= 3 && !puxar && Physics.Raycast(ray,out hit,Mathf.Infinity,layerMask) ) {
            destinationPosition = hit.point;
            tempolancarcorda = cooldowncorda;
            Debug.Log(hit.collider.name);
            Instantiate(hookk,destinationPosition,transform.rotation);
          }                                     
          touchcount++;
        }                                   
      }                                     
      
      // The pull lasts about cooldowncorda seconds. For example, 1.5 gives roughly 1.5 s of
      // pulling, unless the player gets within 5 units first.
      distan1 = Vector3.Distance(transform.position,destinationPosition);
      if ( tempolancarcorda > 0 ) {       
        tempolancarcorda -= Time.deltaTime;
      }                                 
      if ( tempolancarcorda > 0 ) {        
        puxar = true;                   
      }                                 
      if ( tempolancarcorda < 0 ) {         
        tempolancarcorda = 0;           
        puxar = false;                  
      }                                 
      if ( distan1 < 5 ) puxar = false;
      
      // Once the pull is off, the timer is zeroed so that moving away again does not resume it.
      if ( puxar == false ) tempolancarcorda = 0;
      ad = gameObject.GetComponent(typeof(Transform)) as Transform;
      pixelInset = Analogico.guiTexture.pixelInset;
      
      tocouAnalogico = false;
      
      PosLimite.x = Screen.width / 2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2;
      PosLimite.y = Screen.height / 2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2;
      
      raio = Limite.guiTexture.pixelInset.width / 2;
      
      // The stick is driven by any touch inside the area. Later indices overwrite PosClique, so
      // the last matching touch wins.
      int i = 0;
      while (i < Input.touches.Length) {                //Faz o clique em varios dedos valer para apenas um dedo. Parte que importa e o part embaixo do while << - 
        int touchcount = 0;             // Guarda quantos dedos estão sendo tocados na tela.
        while (touchcount < Input.touchCount) {  
          // This also requires GetMouseButton(0) to report a press in addition to a touch inside
          // the area.
          if ( Input.GetMouseButton(0) ) if ( area.HitTest(Input.GetTouch(touchcount).position) ) {   // << - Parte que importa. Sem o yf while ela permite multitouch, com apenas if ela resctringe a area do touch
            animation["RunNinja"].speed = 3;
            if ( !horse && !Bike ) animation.Play("RunNinja"); //Correr
            if ( montado ) {            // Correr mais rapido
              horse.GetComponent<HorseAnim>().andando = true;
              horse.GetComponent<HorseAnim>().andando = true;
              animation["HorseMont"].speed = 3;
              animation.Play("HorseMont");
            }                           
            
            if ( Bmontado ) {           // Correr mais rapido
              Bike.GetComponent<BikeAnim>().andando = true;
              animation["BikeMont"].speed = 2;
              animation.Play("BikeMont");
            }                           
            
            tocouAnalogico = true;
            // Uses the touch position in place of the mouse. The rest of the stick math matches
            // the mouse path.
            PosClique = Input.GetTouch(touchcount).position;
            distancia = Vector2.Distance(PosClique,PosLimite);
            
            a = Limite.guiTexture.pixelInset.width / 2;
            b = Limite.guiTexture.pixelInset.height / 2;
            
            inset = Analogico.guiTexture.pixelInset;
            inset.x = PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2;
            Analogico.guiTexture.pixelInset = inset;
            inset = Analogico.guiTexture.pixelInset;
            inset.y = PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2;
            Analogico.guiTexture.pixelInset = inset;
            
            //Clamp no pixel inset(LIMITE DA IMAGEM DO ANALOGICO)
            stickOffset = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
            stickOffset = Vector2.ClampMagnitude(stickOffset,raio);
            
            stickDirection = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
            stickDirection = Vector2.ClampMagnitude(stickDirection,raio / Screen.width);
            
            inset = Analogico.guiTexture.pixelInset;
            inset.position = stickOffset + Limite.guiTexture.pixelInset.position;
            Analogico.guiTexture.pixelInset = inset;
            
            
            // Logs the stick center and touch position every frame for each matching touch.
            Debug.Log(PosLimite);
            Debug.Log(PosClique);
            AcelAtual = Mathf.Lerp(AcelAtual,Move(PosClique.y,PosLimite.y,Limite.guiTexture.pixelInset.height / 2),Time.deltaTime);
            RotAtual = Mathf.Lerp(RotAtual,Rot(PosClique.x,PosLimite.x,Limite.guiTexture.pixelInset.width / 2),Time.deltaTime);
          }                             
          touchcount++;
        }                               
        i++;
      }                                 
        
        //BOTAO ANALOGICO VOLTA A POSIÇÃO ORIGINAL
        if ( !tocouAnalogico ) {          // Volta o analogico
          // Without a touch in the area, the thumb recenters and the smoothed values decay.
          inset = Analogico.guiTexture.pixelInset;
          inset.x = Limite.guiTexture.pixelInset.position.x;
          Analogico.guiTexture.pixelInset = inset;
          inset = Analogico.guiTexture.pixelInset;
          inset.y = Limite.guiTexture.pixelInset.position.y;
          Analogico.guiTexture.pixelInset = inset;
          AcelAtual = Mathf.Lerp(AcelAtual,0,Time.deltaTime);
          RotAtual = Mathf.Lerp(RotAtual,0,Time.deltaTime);
        }                             
        else if ( control ) {             
          if ( stickOffset.x > 0 ) {              
            velocidadeVec.x = Velocidade * 1;
          }                           
          if ( stickOffset.x < 0 ) {              
            velocidadeVec.x = Velocidade * -1;
          }                           
          if ( stickOffset.y > 0 ) {              
            velocidadeVec.y = Velocidade * 1;
          }                           
          if ( stickOffset.y < 0 ) {              
            velocidadeVec.y = Velocidade * -1;
          }                           
          if ( !grounded ) {            
            transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade,rigidbody.velocity.y,stickDirection.y * Velocidade);
            
            transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(rigidbody.velocity + transform.forward),Time.deltaTime * rotspeed);
            trava = transform.rotation;
            trava.z = 0;                // Trava a colisão de padrao em x e z
            transform.rotation = trava;
            trava = transform.rotation;
            trava.x = 0;
            transform.rotation = trava;
          }                           
          
          if ( control ) {              
            if ( airDash == false ) { 
              transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade,rigidbody.velocity.y,stickDirection.y * Velocidade);
              
              vel = new Vector3(stickOffset.x,0,stickOffset.y);
              transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(rigidbody.velocity + transform.forward),Time.deltaTime * rotspeed);
              
              trava = transform.rotation;
              trava.z = 0;              // Trava a colisão de padrao em x e z
              transform.rotation = trava;
              trava = transform.rotation;
              trava.x = 0;
              transform.rotation = trava;
            }                         
          }                           
        }                             
        //Movimento feito em cima do analogico
        
        //ANDAR
        if ( Input.GetMouseButtonUp(0) ) if ( area.HitTest(Input.GetTouch(this.touchcount).position) ) { //Volta para animação de idle
          // Runs on release over the area, with the touch chosen by the touchcount field rather
          // than the loop locals. It stops movement and mounts and plays the stop clip on the
          // ground.
          transform.rigidbody.velocity = Vector3.zero;
          if ( montado ) horse.GetComponent<HorseAnim>().andando = false;
          if ( Bmontado ) Bike.GetComponent<BikeAnim>().andando = false;
          if ( grounded ) {           
            animation.CrossFade("RunNinjaStop"); // < - Aqui
          }                         
        }                             
      
      //NOVO PULO// 
      
      if ( Jump ) {                     // Comandos do pulo que não sao setados da animação!
        // The touch jump forces vertical speed to jumpforce each frame, the same as the mouse
        // path.
        animation.Stop("RunNinja");   
        animation.CrossFade("flying");
        control = false;              
        transform.rigidbody.velocity = new Vector3(stickDirection.x * Velocidade,jumpforce,stickDirection.y * Velocidade);
        transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(rigidbody.velocity + transform.forward),Time.deltaTime * rotspeed);
        trava = transform.rotation;
        trava.z = 0;                    // Trava a colisão de padrao em x e z
        transform.rotation = trava;
        trava = transform.rotation;
        trava.x = 0;
        transform.rotation = trava;
      }                                 
      
      // Same hover rule as the mouse path when control is off outside a jump.
      if ( !Jump && !control ) {
        rigidbody.velocity = new Vector3(rigidbody.velocity.x,gravidade * Time.deltaTime,rigidbody.velocity.z);
      }                                 // Simular a gravidade sem chegar no solo.
      //NOVO PULO//
      
      if ( grudado ) {
        // Touch hook movement matches the mouse path: 5 forward and 15 up, facing postofly.
        animation.CrossFade("flying");
        rigidbody.constraints = RigidbodyConstraints.None;
        gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
        
        Vector3 hookPull = (postofly - transform.position).normalized * 25;
        transform.rigidbody.velocity = transform.forward * 5 + transform.up * 15;
        transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(hookPull),Time.deltaTime * rotspeed);
        trava = transform.rotation;
        trava.z = 0;                    // Trava a colisão de padrao em x e z
        transform.rotation = trava;
        trava = transform.rotation;
        trava.x = 0;
        transform.rotation = trava;
      }                               
      
      // Downward hook movement: 5 forward and 15 down.
      if ( !grudado && !grounded && grudadoDown ) {
        grudado = false;
        transform.rigidbody.velocity = transform.forward * 5 + transform.up * -15;
        transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(transform.forward),Time.deltaTime * rotspeed);
        trava = transform.rotation;
        trava.z = 0;                    // Trava a colisão de padrao em x e z
        transform.rotation = trava;
        trava = transform.rotation;
        trava.x = 0;
        transform.rotation = trava;
      }                               
      
      // The touch rope pull differs from the mouse path: it moves 20 toward the target plus 10
      // along local up, so the player arcs upward while pulled.
      if ( puxar ) {
        Vector3 ropePull = (destinationPosition - transform.position).normalized * 20;
        transform.rigidbody.velocity = transform.up * 10 + ropePull;
        transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(ropePull),Time.deltaTime * rotspeed);
        trava = transform.rotation;
        trava.z = 0;                    // Trava a colisão de padrao em x e z
        transform.rotation = trava;
        trava = transform.rotation;
        trava.x = 0;
        transform.rotation = trava;
      }                               
    }                                     
  }                                       
  
  
  //Aqui movimenta.
  public virtual float  Move (float  PosMy , float  PosAy , float  TamA ){ 
    // Offset along one axis divided by the half size, times MaxAcel. A click 50 px above center
    // with a half height of 100 gives 0.5 × MaxAcel, and clicks beyond the rim give more than 1×.
    return (PosMy - PosAy) / TamA * MaxAcel;
  }
  
  public virtual float  Rot (float  PosMx , float  PosAx , float  TamA ){ 
    // Same normalization as Move on the horizontal axis, scaled by MaxRot.
    return (PosMx - PosAx) / TamA * MaxRot;
  }
  
  public virtual Vector2  GetConstrainedPosition (Vector2  midPoint , Vector2  endPoint ){ 
    // Points beyond maxDistance are projected onto the circle. With mid (0,0), end (10,0) and
    // maxDistance 4, the result is (4,0). Within range it returns Vector2.zero, not endPoint. It
    // also stores dist and dirVector in fields.
    dist = Vector2.Distance(midPoint,endPoint);
    Vector2 PosisaoConstrigida = new Vector2();
    if ( dist > maxDistance ) {
      dirVector = endPoint - midPoint;
      dirVector.Normalize();
      PosisaoConstrigida = dirVector * maxDistance + midPoint;
    }                               
    return PosisaoConstrigida;
  }
  
  public virtual IEnumerator  Investidaatk (){ 
    // After targetMode it spends 60 energy, spawns the effect and dashes forward. inv and the 300
    // speed last 1 s before speed returns to 200.
    yield return new WaitForSeconds(targetMode);
    energia = energia - 60;
    Instantiate(investieffect,targetkiblast.transform.position,targetkiblast.transform.rotation);
    inv = true;
    Velocidade = 300;
    rigidbody.velocity = transform.forward * investidavelocity;
    investida = false;
    yield return new WaitForSeconds(1);
    inv = false;
    Velocidade = 200;
  }
  
  public virtual IEnumerator  Cannon (){ 
    // Resets the power-up timer, then after targetMode disables control and spends 60 energy. The
    // loop runs once, so one effect spawns after 0.7 s, and control returns 0.3 s later.
    transformcolldown = 0;
    yield return new WaitForSeconds(targetMode);
    control = false;
    energia = energia - 60;
    int i = 0;
    while (i < 1) {
      yield return new WaitForSeconds(0.7f);
      Instantiate(investieffect,targetkiblast.transform.position,targetkiblast.transform.rotation);
      i++;
    }
    investida = false;
    yield return new WaitForSeconds(0.3f);
    control = true;
  }
  
  public virtual IEnumerator  HookShoot (){ 
    // After targetMode it spends 3 energy and stores the new hook in hookshoot, replacing the
    // reference to any earlier one. disparo is cleared 0.7 s later, which ends the Lauch clip in
    // Update.
    yield return new WaitForSeconds(targetMode);
    energia = energia - 3;
    GameObject hs = (GameObject)Instantiate(hook,targetHook.transform.position,targetHook.transform.rotation);
    hookshoot = hs;
    yield return new WaitForSeconds(0.7f);
    disparo = false;
  }
  
  public virtual IEnumerator  kiexpansion (){ 
    // Resets the power-up timer, spends 60 energy after targetMode, and spawns the expansion 0.3 s
    // later. After 0.5 s more it ends the ki state and stops the player.
    transformcolldown = 0;
    yield return new WaitForSeconds(targetMode);
    energia = energia - 60;
    yield return new WaitForSeconds(0.3f);
    GameObject kb = (GameObject)Instantiate(kiexpansionatk,targetkiblast.transform.position,transform.rotation);
    Velocidade = 300;
    yield return new WaitForSeconds(0.5f);
    kiexp = false;
    Velocidade = 200;
    rigidbody.velocity = Vector3.zero;
    yield return new WaitForSeconds(0.3f);
  }
  
  public virtual IEnumerator  Socoatk (){ 
    // Timers are set first, so the next press is blocked for comboanimcooldown while combotime
    // keeps the count alive. Effects spawn at 0 s and 0.25 s, the hit object at 0.55 s, and
    // control returns at 1.05 s.
    combotime = combocooldown;
    comboanimtime = comboanimcooldown;
    Instantiate(SocoEffect,targetkiblast.transform.position,transform.rotation);
    yield return new WaitForSeconds(0.25f);
    Instantiate(SocoEffect,targetkiblast.transform.position,transform.rotation);
    yield return new WaitForSeconds(0.3f);
    GameObject sc = (GameObject)Instantiate(socoatk,targetkiblast.transform.position,transform.rotation);
    soco = false;
    yield return new WaitForSeconds(0.5f);
    control = true;
  }
  
  public virtual IEnumerator  SocoatkFinal (){ 
    // Faster turning during the wind-up. The hit object spawns after 0.5 s, then the player is
    // stopped and soco is cleared so another press can register.
    rotspeed = 7;
    combotime = combocooldown;
    comboanimtime = comboanimcooldown;
    Instantiate(SocoEffect,targetkiblast.transform.position,transform.rotation);
    yield return new WaitForSeconds(0.5f);
    GameObject sc = (GameObject)Instantiate(socoatkFinal,targetkiblast.transform.position,transform.rotation);
    rotspeed = 5;
    rigidbody.velocity = Vector3.zero;
    soco = false;
  }
  
  public virtual IEnumerator  StunHit (){ 
    // Control returns after 0.3 s, but the collision ignore in Update lasts until Stun clears at
    // 1.0 s.
    control = false;
    Stun = true;
    yield return new WaitForSeconds(0.3f);
    control = true;
    yield return new WaitForSeconds(0.7f);
    Stun = false;
  }
  
  public virtual IEnumerator  AtkSpecial (){ 
    // Spends special energy at once and cancels a jump. After 0.25 s it lunges forward at 30 and
    // spawns the attack. At 1.25 s it stops the player and allows another special.
    especialenergia = especialenergia - 20;
    Jump = false;
    Instantiate(AtkSpEffect,targetkiblast.transform.position,transform.rotation);
    yield return new WaitForSeconds(0.25f);
    rigidbody.velocity = transform.forward * 30;
    Instantiate(AtkSpObj,targetkiblast.transform.position,transform.rotation);
    yield return new WaitForSeconds(1);
    atkSp = false;
    control = true;
    rigidbody.velocity = Vector3.zero;
  }
  
  public virtual IEnumerator  JumpProp (){ 
    // Clears any movement locks except rotation. After 1 s it ends the jump impulse and hands over
    // to airControl's extra gravity until landing.
    rigidbody.constraints = RigidbodyConstraints.None;
    gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
    yield return new WaitForSeconds(1);
    Jump = false;
    control = true;
    airControl = true;
  }
  
  public virtual IEnumerator  AirDash (){ 
    // Spends 2 energy and forces a forward burst for 0.25 s, then halves the velocity. With
    // investidavelocity 40, the player leaves the dash at 20.
    energia = energia - 2;
    Jump = false;
    airDash = true;
    Instantiate(DashSmoke,fumaca.position,transform.rotation);
    yield return new WaitForSeconds(0.25f);
    animation.CrossFade("flyingStop");
    airDash = false;
    rigidbody.velocity = rigidbody.velocity / 2;
    control = true;
    airControl = true;
  }
  
  public virtual IEnumerator  ShadowStep (){ 
    // After targetMode, layers 8 and 9 stop colliding for 2 s while the player moves at speed 300,
    // and 20 energy is spent.
    yield return new WaitForSeconds(targetMode);
    Physics.IgnoreLayerCollision(8,9,true);
    energia = energia - 20;
    Instantiate(Shadowstepobj,transform.position,transform.rotation);
    Velocidade = 300;
    yield return new WaitForSeconds(2);
    Velocidade = 200;
    shadowstep = false;
    rigidbody.velocity = Vector3.zero;
    Physics.IgnoreLayerCollision(8,9,false);
  }
  
  public virtual void  Transformation (){ 
    // Starts the power-up timer from tcTime and spawns the aura. Update destroys the clone named
    // "Chackra(Clone)" when the timer runs out.
    transformcolldown = tcTime;
    Instantiate(aura,transform.position,transform.rotation);
    transforme = true;
  }
  
  public virtual void  OnTriggerEnter (Collider hit ){ 
    // An enemy attack trigger costs one life, plays StunHit and starts the stun timer.
    // OnCollisionEnter does the same for solid colliders with that tag.
    if ( hit.gameObject.tag == "EnemyAtaqueColisor" ) {
      animation.CrossFade("StunHit");
      StartCoroutine(StunHit());
      vida -= 1;
    }
  }
  
  public virtual void  LevelExpUp (){ 
    // Adds one point and marks the current kill count as rewarded, so FixedUpdate waits for the
    // next increase.
    levelExp += 1;
    PlayerPrefs.SetInt("levelExpTrey",  (int) levelExp);
    inimigosmortos1 = inimigosmortos;
  }
  
  public virtual void  LevelUp (){ 
    // Resets experience and raises the level, saving both values. FixedUpdate clamps the level at
    // 100.
    levelExp = 0;
    PlayerPrefs.SetInt("levelExpTrey",  (int) levelExp);
    Level += 1;
    PlayerPrefs.SetInt("LevelTrey",  (int) Level);
  }
  
  public virtual void  OnTriggerStay (Collider hit ){ 
    // Standing in a ChargeArea refills energy at 8 per second, clamped to 100 in Update.
    if ( hit.gameObject.name == "ChargeArea" ) energia += Time.deltaTime * 8;
    if ( hit.gameObject.name == "HorseTrigger" ) {
      // Inside a mount trigger, the jump input toggles montado and always takes the trigger's
      // parent as the horse and starts its walk, even when dismounting. The next Update then stops
      // and releases it.
      triggermont = true;
      if ( Input.GetButtonDown("JumpP") && !soco ) {
        montado = !montado;
        horse = hit.gameObject.transform.parent.gameObject;
        horse.GetComponent<HorseAnim>().andando = true;
        horse.GetComponent<parentiador>().enabled = true;
      }                               
      foreach (Touch touch in Input.touches) {
        int touchcount = 0;             // Guarda quantos dedos estão sendo tocados na tela.
        while (touchcount < Input.touchCount) {  
          // The touch mount toggle needs ground contact and control, unlike the button path.
          if ( Botao4.GetComponent<GUITexture>().HitTest(Input.GetTouch(touchcount).position) ) if ( Input.GetTouch(touchcount).phase == TouchPhase.Began && Botao4.GetComponent<GUITexture>().HitTest(touch.position) && grounded && control ) {
            montado = !montado;
            horse = hit.gameObject.transform.parent.gameObject;
            horse.GetComponent<HorseAnim>().andando = true;
            horse.GetComponent<parentiador>().enabled = true;
          }                               
          touchcount++;
        }                                 
      }                                   
    }                                     
    if ( hit.gameObject.name == "BikeTrigger" ) {
      // The bike trigger mirrors the horse logic with Bmontado and BikeAnim.
      triggermont = true;
      if ( Input.GetButtonDown("JumpP") && !soco ) {
        Bmontado = !Bmontado;
        Bike = hit.gameObject.transform.parent.gameObject;
        Bike.GetComponent<BikeAnim>().andando = true;
        Bike.GetComponent<parentiador>().enabled = true;
      }                               
      foreach (Touch touch in Input.touches) {
        int touchcount = 0;             // Guarda quantos dedos estão sendo tocados na tela.
        while (touchcount < Input.touchCount) {  
          if ( Botao4.GetComponent<GUITexture>().HitTest(Input.GetTouch(touchcount).position) ) if ( Input.GetTouch(touchcount).phase == TouchPhase.Began && Botao4.GetComponent<GUITexture>().HitTest(touch.position) && grounded && control ) {
            Bmontado = !Bmontado;
            Bike = hit.gameObject.transform.parent.gameObject;
            Bike.GetComponent<BikeAnim>().andando = true;
            Bike.GetComponent<parentiador>().enabled = true;
          }                               
          touchcount++;
        }                                 
      }                                   
    }                                     
  }
  
  public virtual void  OnCollisionStay (Collision collision ){ 
    // Zeroing vertical speed while touching an enemy keeps the player from being pushed up or down
    // by it.
    if ( collision.gameObject.tag == "Enemy" ) {
      rigidbody.velocity = new Vector3(rigidbody.velocity.x,0,rigidbody.velocity.z);
    }                                 
  }
  
  public virtual void  OnCollisionEnter (Collision collision ){ 
    if ( collision.gameObject.tag == "Enemy" ) {
      rigidbody.velocity = new Vector3(rigidbody.velocity.x,0,rigidbody.velocity.z);
    }
    if ( collision.gameObject.tag == "EnemyAtaqueColisor" ) {
      animation.CrossFade("StunHit");
      StartCoroutine(StunHit());
      vida -= 1;
    }
    // Pickups are matched by their instance names ending in "(Clone)", so only spawned copies
    // count. Each one is destroyed after use.
    if ( collision.gameObject.name == "HeartObj(Clone)" ) {
      vida += 1;
      Destroy(collision.gameObject);
    }
    if ( collision.gameObject.name == "PowerUp(Clone)" ) {
      // A power-up starts a transformation only if none is running, but it is consumed either way.
      if ( transforme == false ) {
        Transformation();
        transforme = true;
      }                               
      Destroy(collision.gameObject);
    }                                 
    if ( collision.gameObject.name == "Coin(Clone)" ) {
      // Coin counts are saved to PlayerPrefs on every pickup, so they carry over between scenes.
      coin = coin + 1;
      PlayerPrefs.SetInt("Dinheiro",  (int) coin);
      Destroy(collision.gameObject);
    }                                 
    if ( collision.gameObject.name == "CoinSilver(Clone)" ) {
      coinSilver = coinSilver + 1;
      PlayerPrefs.SetInt("DinheiroSilver",  (int) coinSilver);
      Destroy(collision.gameObject);
    }                                 
  }
  
  public virtual void  OnTriggerExit (Collider hit ){ 
    // Both mount triggers share one flag, so leaving either clears it, even while still inside the
    // other.
    if ( hit.gameObject.name == "HorseTrigger" ) triggermont = false;
    if ( hit.gameObject.name == "BikeTrigger" ) triggermont = false;
  }
}
