/*
 * Runs a playable character with two input modes. When Mouse is set, keyboard buttons and a
 * mouse-dragged on-screen joystick are used; otherwise four GUITexture buttons and touches inside
 * a touch area are used. Update turns input and shared flags into rigidbody velocity, animation
 * cross-fades and ability coroutines, and the coroutines raise and later lower flags such as
 * control, soco, kame, investida, kiexp, shadowstep and Stun. OnCollisionEnter handles damage and
 * pickups. FixedUpdate converts a kill count kept in PlayerPrefs into experience and levels, and
 * health, coins, exp and level are written back to PlayerPrefs. Start must locate the joystick,
 * buttons and touch area before Update reads them.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Zero1 : MonoBehaviour
{
    /// <summary>
    /// Joystick base; its pixelInset gives the centre and the radius that bound the knob.
    /// </summary>
    public Transform Limite;
    
    /// <summary>
    /// Joystick knob; Update moves its pixelInset to follow the pointer or recentres it.
    /// </summary>
    public Transform Analogico;
    
    public Transform Botao;
    
    public Transform Botao2;
    
    public Transform Botao3;
    
    public Transform Botao4;
    
    /// <summary>
    /// Index into Weapon for the object KiBlast spawns; read from the WeaponSelecionado pref in
    /// Start.
    /// </summary>
    public int weaponSelecionado;
    
    public GameObject Kiblast;
    
    public GameObject[] Weapon = new GameObject[5];
    
    /// <summary>
    /// Spawn point for every attack coroutine's spawned objects.
    /// </summary>
    public GameObject targetkiblast;
    
    public float kiblastvelocity;
    
    public Vector2 PosClique;
    
    /// <summary>
    /// Screen-pixel centre of the base, recomputed each Update.
    /// </summary>
    public Vector2 PosLimite;
    
    public Touch Toque;
    
    public float distancia;
    
    /// <summary>
    /// Half the base width: the largest knob offset in pixels.
    /// </summary>
    public float raio;
    
    /// <summary>
    /// Cleared each Update and set when the joystick is dragged; it chooses between steering and
    /// recentring.
    /// </summary>
    public bool tocouAnalogico;
    
    public float MaxAcel;
    
    public float AcelAtual;
    
    public float MaxRot;
    
    public float RotAtual;
    
    /// <summary>
    /// Turn lerp factor; SocoatkFinal sets it to 7 for the final hit and then to 5.
    /// </summary>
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
    
    /// <summary>
    /// Stores raio/Screen.width, the length that the steering vector is clamped to.
    /// </summary>
    public float normalMultiplier;
    
    public Vector3 destinationposition;
    
    public Transform ad;
    
    public Vector3 movement;
    
    public Vector3 aceeel;
    
    public bool investida;
    
    public bool kame;
    
    /// <summary>
    /// Forward speed while shadow-stepping and the base of kiexpansion's 1.5x dash.
    /// </summary>
    public float investidavelocity;
    
    public GameObject investidaat;
    
    public GameObject investieffect;
    
    /// <summary>
    /// Kept within 0..100; abilities require more than 20 or 60 and subtract after their delay.
    /// </summary>
    public float energia;
    
    public bool soco;
    
    public GameObject socoatk;
    
    /// <summary>
    /// Kept within 0..3; reaching 0 destroys the character.
    /// </summary>
    public float vida;

    /// <summary>
    /// Seconds each ability coroutine waits before applying its effect.
    /// </summary>
    public float targetMode;
    
    /// <summary>
    /// When false and no punch is running, velocity is forced to zero and the joystick cannot
    /// steer.
    /// </summary>
    public bool control;
    
    public Color col;
    
    public bool transforme;
    
    /// <summary>
    /// Remaining transformed time; counting down to 0 ends the state.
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
    
    public int inimigosmortos1;
    
    public float levelExp;
    
    public float Level;
    
    public bool AtivarMove;
    
    public int touchcount;
    
    public GUITexture area;
    
    public bool Mouse;
    
    public Vector3 vel;
    
    public Vector3 velocidadeVec;
    
    /// <summary>
    /// Scales steering velocity; coroutines set it to 300 and restore it to 200.
    /// </summary>
    public float Velocidade;
    
    public bool inv;
    
    /// <summary>
    /// Window in which another attack press continues the combo.
    /// </summary>
    public float combotime;
    
    public float combocooldown;
    
    /// <summary>
    /// Lockout that blocks new combo presses while above 0.
    /// </summary>
    public float comboanimtime;
    
    public float comboanimcooldown;
    
    /// <summary>
    /// Step in the current combo, from 0 to combocontlimit.
    /// </summary>
    public int combocont;
    
    public int combocontlimit;
    
    public GameObject socoatkFinal;
    
    public GameObject socoatkFinaleffect;
    
    public bool LightningCoAtk;
    
    public bool Stun;

    public virtual void Start()
    {
        // Control starts enabled, and the starting health is saved to the VIDA pref.
        control = true;
        PlayerPrefs.SetInt("VIDA",(int) vida);
        coin = PlayerPrefs.GetInt("Dinheiro");
        coinSilver = PlayerPrefs.GetInt("DinheiroSilver");
        // Each name must exist in the scene; GameObject.Find returns null otherwise, and reading
        // .transform or .guiTexture then throws.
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
        // Casting to int truncates, so every value from 2.1 to 2.8 becomes layer 2. All combo
        // clips, LightningRush, LightningDash and StunHit share that layer.
        var Combo_001 = 2.1f;
        var Combo_002 = 2.2f;
        var Combo_003 = 2.3f;
        var Combo_004 = 2.4f;
        var ComboKaka_002 = 2.6f;
        var ComboKaka_001 = 2.5f;
        var LightningRush = 2.7f;
        var Lightningdash = 2.8f;
        // Higher layers override lower ones, so walking on layer 0 and the idle pose on layer 1
        // are covered by attacks on layers 2 and 3.
        animation["andar_001"].layer = 0;
        animation["CombatPose"].layer = 1;
        animation["ComboK"].layer = 2;
        animation["ComboK_001"].layer = (int) Combo_001;
        animation["ComboK_002"].layer = (int) Combo_002;
        animation["ComboK_003"].layer = (int) Combo_003;
        animation["ComboK_004"].layer = (int) Combo_004;
        animation["ComboKaKa_002"].layer = (int) ComboKaka_002;
        animation["ComboKaKa_001"].layer = (int) ComboKaka_001;
        animation["LightningRush"].layer = (int) LightningRush;
        animation["LightningDash"].layer = (int) Lightningdash;
        animation["StunHit"].layer = (int) LightningRush;
        animation["ShurikenTrow"].layer = 3;
    }
    
    public virtual void FixedUpdate()
    {
        inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
        // One exp per detected increase in the kill count, even if several kills were added since
        // the last step.
        if (inimigosmortos > inimigosmortos1) LevelExpUp();
        // 30 exp gives one level and resets exp to 0.
        if (levelExp >= 30)
        LevelUp();
        // Level is capped at 100, and the capped value is saved.
        if (Level >= 100)
        {
            Level = 100;
            PlayerPrefs.SetInt("LevelTrey", (int) Level);
        }
    }
    public virtual void Update()
    {
        // Saved before clamping, so the pref can briefly hold a value outside 0..3.
        PlayerPrefs.SetInt("VIDA",(int) vida);
        if (vida < 0)
        vida = 0;
        if (vida > 3)
        vida = 3;
        if (vida == 0)
        Destroy(gameObject);
        // Regenerates 3 per second; going from 0 to the 60 needed to transform takes 20 s. The
        // clamps below also absorb overspending by coroutines.
        energia += Time.deltaTime * 3;
        if (energia < 0)
        energia = 0;
        if (energia > 100)
        energia = 100;
        if (transforme == true)
        {
            if (transformcolldown > 0)
            transformcolldown -= Time.deltaTime;
            // At expiry the state ends, and the first object named Chackra(Clone) is destroyed if
            // present.
            if (transformcolldown <= 0)
            {
                transformcolldown = 0;
                transforme = false;
                GameObject chakdelete = null;
                if (chakdelete == null)
                chakdelete = GameObject.Find("Chackra(Clone)");
                if (chakdelete)
                Destroy(chakdelete);
            }
        }
        if (combotime > 0)
        combotime -= Time.deltaTime;
        // This resets combocont on every frame that combotime is 0. The chain survives only
        // because Socoatk and SocoatkFinal set combotime before their first yield.
        if (combotime <= 0)
        {
            combotime = 0;
            combocont = 0;
        }
        if (comboanimtime > 0)
        comboanimtime -= Time.deltaTime;
        if (comboanimtime <= 0)
        comboanimtime = 0;
        // A press made at the limit pushes the count one past it; this returns it to 0 so the next
        // press starts a new chain.
        if (combocont > combocontlimit)
        combocont = 0;
        // Cross-fades the idle pose every frame the body is at rest; moving clips fade over it.
        if (rigidbody.velocity == Vector3.zero)
        animation.CrossFade("CombatPose_004");
        // The one-argument overload ignores collisions between layers 8 and 11; they are restored
        // when Stun clears.
        if (Stun)
        Physics.IgnoreLayerCollision(8, 11);
        else
        Physics.IgnoreLayerCollision(8, 11, false);
        if (kame)
        animation.CrossFade("ShurikenTrow");
        if (investida)
        animation.CrossFade("LightningRush");
        if (kiexp)
        animation.CrossFade("andar_001");
        if (LightningCoAtk)
        {
            kiexp = false;
            animation.CrossFade("LightningDash");
        }
        // Forces forward motion every frame of the step, including the targetMode wait before
        // ShadowStep acts.
        if (shadowstep)
        {
            rigidbody.velocity = transform.forward * investidavelocity;
            animation.CrossFade("chackrabackdash");
        }
        // Placed after the shadow-step push, so losing control overrides it; joystick steering
        // later in the frame can override both.
        if (!control && !soco)
        rigidbody.velocity = Vector3.zero;
        // Lunge speed depends on the combo step: 10 forward on the first, 5 on the second, and the
        // third only animates.
        if (soco)
        {
            if (combocont == 1)
            {
                animation.CrossFade("ComboKaKa_001");
                rigidbody.velocity = transform.forward * 10;
            }
            if (combocont == 2)
            {
                animation.CrossFade("ComboKaKa_002");
                rigidbody.velocity = transform.forward * 5;
            }
            if (combocont == 3)
            animation.CrossFade("ComboK_003");
        }
        // Declared outside both branches so the steering code reads whatever the last joystick hit
        // this frame stored; without a hit they stay zero.
        var ConstrainedPosition = default(Vector2);
        var touchPosition1 = default(Vector2);
        Rect St;
        Vector2 touchPosition2;
        Vector2 touchPosition3;
        Vector3 centroLimite;
        Rect St1;
        int t = 0;
        int total = 0;
        int i = 0;
        if (Mouse)
        {
            if (Input.GetMouseButtonUp(0))
            transform.rigidbody.velocity = Vector3.zero;
            // Example with combocontlimit 3: presses one to three start Socoatk, SocoatkFinal and
            // SocoatkFinal; a fourth makes the count 4, so nothing starts.
            if (Input.GetButtonDown("Attack") && !soco && !shadowstep)
            {
                if (!(comboanimtime > 0) && !transforme)
                {
                    combocont += 1;
                    if (combocont <= combocontlimit)
                    {
                        soco = true;
                        if (combocont == 1)
                        StartCoroutine(Socoatk());
                        if (combocont >= 2)
                        StartCoroutine(SocoatkFinal());
                    }
                }
                // While transformed, the attack button starts kiexpansion instead of a punch.
                if (transforme == true)
                {
                    kiexp = true;
                    StartCoroutine(kiexpansion());
                }
            }
            // Transforming needs strictly more than 60 energy and is refused while shadow-stepping
            // or already transformed.
            if (Input.GetButtonDown("Chackra") && !(energia <= 60) && !shadowstep && !transforme)
            {
                Transformation();
                transforme = true;
            }
            // Below the transformation this throws the selected weapon; while transformed it fires
            // Cannon. Both need more than 20 energy.
            if (Input.GetButtonDown("Shuriken") && !(energia <= 20) && !shadowstep)
            {
                if (!transforme)
                {
                    kame = true;
                    StartCoroutine(KiBlast());
                }
                if (transforme)
                {
                    investida = true;
                    StartCoroutine(Cannon());
                }
            }
            // Only energy is checked here, not shadowstep.
            if (Input.GetButtonDown("ShadowStep") && !(energia <= 20))
            {
                shadowstep = true;
                StartCoroutine(ShadowStep());
            }
            ad = (Transform) GetComponent(typeof(Transform));
            pixelInset = Analogico.guiTexture.pixelInset;
            tocouAnalogico = false;
            // Treats the base inset as an offset from the screen centre. For 800x480 and a base
            // inset at (-300,-200) of size 100x100, the centre is (150, 90) and raio is 50.
            PosLimite.x = (Screen.width / 2) + Limite.guiTexture.pixelInset.position.x + (Limite.guiTexture.pixelInset.width / 2);
            PosLimite.y = (Screen.height / 2) + Limite.guiTexture.pixelInset.position.y + (Limite.guiTexture.pixelInset.height / 2);
            raio = Limite.guiTexture.pixelInset.width / 2;
            if (Input.GetMouseButton(0))
            {
                animation["andar_001"].speed = 5;
                animation.Play("andar_001");
                tocouAnalogico = true;
                // The cast to Vector2 drops the z component of the mouse position.
                PosClique = (Vector2) Input.mousePosition;
                distancia = Vector2.Distance(PosClique, PosLimite);
                a = Limite.guiTexture.pixelInset.width / 2;
                b = Limite.guiTexture.pixelInset.height / 2;
                // pixelInset returns a Rect struct copy, so it is edited and then assigned back;
                // changing the copy alone would not move the knob.
                var texX = Analogico.guiTexture;
                St = texX.pixelInset;
                // Pointer to inset space: a click at (170, 90) in the example gives inset x -280
                // and y -200, an offset of (20, 0) from the base.
                St.x = PosClique.x - (Screen.width / 2) - (Limite.guiTexture.pixelInset.width / 2);
                texX.pixelInset = St;
                var texY = Analogico.guiTexture;
                St1 = texY.pixelInset;
                St1.y = PosClique.y - (Screen.height / 2) - (Limite.guiTexture.pixelInset.height / 2);
                texY.pixelInset = St1;
                touchPosition1 = (Analogico.guiTexture.pixelInset.position) - (Limite.guiTexture.pixelInset.position);
                // Pixel offset of the knob, limited to the base radius.
                touchPosition1 = Vector2.ClampMagnitude(touchPosition1, raio);
                ConstrainedPosition = new Vector2();
                normalMultiplier = raio / Screen.width;
                ConstrainedPosition = (Analogico.guiTexture.pixelInset.position) - (Limite.guiTexture.pixelInset.position);
                // Same offset clamped to raio/Screen.width, 0.0625 in the example. Any offset
                // longer than that is cut to it, so speed is independent of how far the knob
                // moves.
                ConstrainedPosition = Vector2.ClampMagnitude(ConstrainedPosition, (raio / Screen.width));
                touchPosition2 = (touchPosition1 + (Limite.guiTexture.pixelInset.position));
                var texPos = Analogico.guiTexture;
                // Places the knob at the base origin plus the clamped pixel offset, keeping its
                // size.
                texPos.pixelInset = new Rect(touchPosition2.x, touchPosition2.y, Analogico.guiTexture.pixelInset.width, Analogico.guiTexture.pixelInset.height);
                // Eases toward Move's target by a deltaTime fraction; 50 px above the centre of a
                // 100-px-high base gives MaxAcel.
                AcelAtual = Mathf.Lerp(AcelAtual, (Move(PosClique.y, PosLimite.y, (Limite.guiTexture.pixelInset.height / 2))), (Time.deltaTime));
                RotAtual = Mathf.Lerp(RotAtual, (Rot(PosClique.x, PosLimite.x, (Limite.guiTexture.pixelInset.width / 2))), (Time.deltaTime));
            }
            // Without a drag the knob returns to the base origin, and the eased values decay
            // toward 0.
            if (!(tocouAnalogico))
            {
                touchPosition3 = new Vector2();
                var texCentro = Analogico.guiTexture;
                touchPosition3 = (Limite.guiTexture.pixelInset.position);
                texCentro.pixelInset = new Rect(touchPosition3.x, touchPosition3.y, Analogico.guiTexture.pixelInset.width, Analogico.guiTexture.pixelInset.height);
                centroLimite = new Vector3();
                var texCentro2 = Analogico.guiTexture;
                centroLimite = (Limite.guiTexture.pixelInset.position);
                texCentro2.pixelInset = new Rect(centroLimite.x, centroLimite.y, Analogico.guiTexture.pixelInset.width, Analogico.guiTexture.pixelInset.height);
                AcelAtual = Mathf.Lerp(AcelAtual, 0, (Time.deltaTime));
                RotAtual = Mathf.Lerp(RotAtual, 0, (Time.deltaTime));
            }
            else if (control)
            {
                // Records only the sign of each axis, times Velocidade; an axis exactly at 0 keeps
                // its previous value.
                if (touchPosition1.x > 0)
                velocidadeVec.x = Velocidade * 1;
                if (touchPosition1.x < 0)
                velocidadeVec.x = Velocidade * -1;
                if (touchPosition1.y > 0)
                velocidadeVec.y = Velocidade * 1;
                if (touchPosition1.y < 0)
                velocidadeVec.y = Velocidade * -1;
                if (control)
                {
                    // About 0.0625 x Velocidade in the knob's direction (12.5 at 200); the body
                    // turns toward that velocity at rotspeed.
                    transform.rigidbody.velocity = new Vector3((ConstrainedPosition.x * Velocidade), 0, (ConstrainedPosition.y * Velocidade));
                    vel = new Vector3(touchPosition1.x, 0, touchPosition1.y);
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity), (Time.deltaTime * rotspeed));
                }
            }
        }
        else
        {
            {
                // Tests every pair of touches: an action starts when touch i began on a button and
                // touch t is also over it. KiBlast, ShadowStep and Transformation change control,
                // shadowstep or transforme first, so a second pair in the same frame is refused.
                Touch[] toques =Input.touches;
                t = 0;
                total = toques.Length;
                for (; t < total; t++)
                {
                    i = 0;
                    while (i < Input.touchCount)
                    {
                        // Every nested condition must hold: button hit, touch just began, a touch
                        // over the button, no shadow step, more than 20 energy, control enabled.
                        if (Botao.guiTexture.HitTest(Input.GetTouch(i).position))
                        if (Input.GetTouch(i).phase == TouchPhase.Began)
                        if (Botao.guiTexture.HitTest(toques[t].position))
                        if (!shadowstep)
                        if (!(energia <= 20))
                        if (control)
                        {
                            if (!transforme)
                            {
                                kame = true;
                                StartCoroutine(KiBlast());
                            }
                            if (transforme)
                            {
                                investida = true;
                                StartCoroutine(Cannon());
                            }
                        }
                        // Punches need no shadow step, no running punch and an expired lockout;
                        // while transformed the same press starts kiexpansion.
                        if (Botao3.guiTexture.HitTest(Input.GetTouch(i).position))
                        if (Input.GetTouch(i).phase == TouchPhase.Began)
                        if (Botao3.guiTexture.HitTest(toques[t].position))
                        if (!shadowstep)
                        if (!soco)
                        if (!(comboanimtime > 0))
                        {
                            if (!transforme)
                            {
                                combocont += 1;
                                if (combocont <= combocontlimit)
                                {
                                    soco = true;
                                    if (combocont == 1)
                                    StartCoroutine(Socoatk());
                                    if (combocont >= 2)
                                    StartCoroutine(SocoatkFinal());
                                }
                            }
                            if (transforme == true)
                            {
                                kiexp = true;
                                StartCoroutine(kiexpansion());
                            }
                        }
                        if (Botao2.guiTexture.HitTest(Input.GetTouch(i).position))
                        if (Input.GetTouch(i).phase == TouchPhase.Began)
                        if (Botao2.guiTexture.HitTest(toques[t].position))
                        if (!shadowstep)
                        if (!(energia <= 60))
                        if (control)
                        if (!transforme)
                        {
                            Transformation();
                            transforme = true;
                        }
                        if (Botao4.guiTexture.HitTest(Input.GetTouch(i).position))
                        if (Input.GetTouch(i).phase == TouchPhase.Began)
                        if (Botao4.guiTexture.HitTest(toques[t].position))
                        if (!shadowstep)
                        if (!(energia <= 20))
                        if (control)
                        {
                            shadowstep = true;
                            StartCoroutine(ShadowStep());
                        }
                        i++;
                    }
                }
            }
            ad = (Transform) GetComponent(typeof(Transform));
            pixelInset = Analogico.guiTexture.pixelInset;
            tocouAnalogico = false;
            PosLimite.x = (Screen.width / 2) + Limite.guiTexture.pixelInset.position.x + (Limite.guiTexture.pixelInset.width / 2);
            PosLimite.y = (Screen.height / 2) + Limite.guiTexture.pixelInset.position.y + (Limite.guiTexture.pixelInset.height / 2);
            raio = Limite.guiTexture.pixelInset.width / 2;
            {
                Touch[] toques =Input.touches;
                t = 0;
                total = toques.Length;
                for (; t < total; t++)
                {
                    i = 0;
                    while (i < Input.touchCount)
                    {
                        // Touches steer only while mouse button 0 reports pressed, and only inside
                        // the touch area; the last matching touch wins.
                        if (Input.GetMouseButton(0))
                        if (area.guiTexture.HitTest(Input.GetTouch(i).position))
                        {
                            animation["andar_001"].speed = 5;
                            animation.Play("andar_001");
                            tocouAnalogico = true;
                            PosClique = Input.GetTouch(i).position;
                            distancia = Vector2.Distance(PosClique, PosLimite);
                            a = Limite.guiTexture.pixelInset.width / 2;
                            b = Limite.guiTexture.pixelInset.height / 2;
                            var texX = Analogico.guiTexture;
                            St1 = texX.pixelInset;
                            St1.x = PosClique.x - (Screen.width / 2) - (Limite.guiTexture.pixelInset.width / 2);
                            texX.pixelInset = St1;
                            var texY = Analogico.guiTexture;
                            St1 = texY.pixelInset;
                            St1.y = PosClique.y - (Screen.height / 2) - (Limite.guiTexture.pixelInset.height / 2);
                            texY.pixelInset = St1;
                            touchPosition1 = (Analogico.guiTexture.pixelInset.position) - (Limite.guiTexture.pixelInset.position);
                            touchPosition1 = Vector2.ClampMagnitude(touchPosition1, raio);
                            ConstrainedPosition = new Vector2();
                            normalMultiplier = raio / Screen.width;
                            ConstrainedPosition = (Analogico.guiTexture.pixelInset.position) - (Limite.guiTexture.pixelInset.position);
                            ConstrainedPosition = Vector2.ClampMagnitude(ConstrainedPosition, (raio / Screen.width));
                            touchPosition2 = (touchPosition1 + (Limite.guiTexture.pixelInset.position));
                            var texPos = Analogico.guiTexture;
                            texPos.pixelInset = new Rect(touchPosition2.x, touchPosition2.y, Analogico.guiTexture.pixelInset.width, Analogico.guiTexture.pixelInset.height);
                            Debug.Log(PosLimite);
                            Debug.Log(PosClique);
                            AcelAtual = Mathf.Lerp(AcelAtual, (Move(PosClique.y, PosLimite.y, (Limite.guiTexture.pixelInset.height / 2))), (Time.deltaTime));
                            RotAtual = Mathf.Lerp(RotAtual, (Rot(PosClique.x, PosLimite.x, (Limite.guiTexture.pixelInset.width / 2))), (Time.deltaTime));
                        }
                        i++;
                    }
                }
            }
            // Recentres the knob when no touch in the area steered this frame.
            if (!(tocouAnalogico))
            {
                touchPosition3 = new Vector2();
                var texCentro = Analogico.guiTexture;
                touchPosition3 = (Limite.guiTexture.pixelInset.position);
                texCentro.pixelInset = new Rect(touchPosition3.x, touchPosition3.y, Analogico.guiTexture.pixelInset.width, Analogico.guiTexture.pixelInset.height);
                centroLimite = new Vector3();
                var texCentro2 = Analogico.guiTexture;
                centroLimite = (Limite.guiTexture.pixelInset.position);
                texCentro2.pixelInset = new Rect(centroLimite.x, centroLimite.y, Analogico.guiTexture.pixelInset.width, Analogico.guiTexture.pixelInset.height);
                AcelAtual = Mathf.Lerp(AcelAtual, 0, (Time.deltaTime));
                RotAtual = Mathf.Lerp(RotAtual, 0, (Time.deltaTime));
            }
            else if (control)
            {
                if (touchPosition1.x > 0)
                velocidadeVec.x = Velocidade * 1;
                if (touchPosition1.x < 0)
                velocidadeVec.x = Velocidade * -1;
                if (touchPosition1.y > 0)
                velocidadeVec.y = Velocidade * 1;
                if (touchPosition1.y < 0)
                velocidadeVec.y = Velocidade * -1;
                transform.rigidbody.velocity = new Vector3((ConstrainedPosition.x * Velocidade), 0, (ConstrainedPosition.y * Velocidade));
                vel = new Vector3(touchPosition1.x, 0, touchPosition1.y);
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity), (Time.deltaTime * rotspeed));
            }
        }
        {
            // Runs after both branches, so it applies in mouse and touch mode whenever touches
            // exist. On release it stops the body if the touch at index touchcount lies in the
            // area.
            Touch[] toques =Input.touches;
            t = 0;
            total = toques.Length;
            for (; t < total; t++)
            {
                i = 0;
                while (i < Input.touchCount)
                {
                    if (Input.GetMouseButtonUp(0))
                    if (area.guiTexture.HitTest(Input.GetTouch(touchcount).position))
                    transform.rigidbody.velocity = Vector3.zero;
                    i++;
                }
            }
        }
    }
    
    /// <summary>
    /// Signed vertical pointer offset over the base half-height, times MaxAcel: (140 - 90) / 50 = 1
    /// gives MaxAcel.
    /// </summary>
    public virtual float Move(float PosMy, float PosAy, float TamA)
    {
        return ((PosMy - PosAy) / TamA) * MaxAcel;
    }
    
    /// <summary>
    /// Same scaling horizontally with MaxRot: a pointer 25 px left of a 50-px half-width gives -0.5
    /// x MaxRot.
    /// </summary>
    public virtual float Rot(float PosMx, float PosAx, float TamA)
    {
        return ((PosMx - PosAx) / TamA) * MaxRot;
    }
    
    /// <summary>
    /// Outside maxDistance, returns the point at that distance toward endPoint: midPoint (0,0),
    /// endPoint (10,0) and maxDistance 5 give (5,0). Otherwise it returns the default zero vector.
    /// </summary>
    public virtual Vector2 GetConstrainedPosition(Vector2 midPoint, Vector2 endPoint)
    {
        dist = Vector2.Distance(midPoint, endPoint);
        var touchPosition = default(Vector2);
        if (Vector2.Distance(midPoint, endPoint) >  maxDistance) {
            dirVector = (endPoint) - (midPoint);
            dirVector.Normalize();
            return dirVector * maxDistance + midPoint;
        } else {
            return touchPosition;
        }
    }
    
    public virtual void OnCollisionEnter(Collision collision)
    {
        // Any contact stops the body before tags and names are checked.
        rigidbody.velocity = Vector3.zero;
        // Hits from enemy attack colliders play the stun clip, start StunHit and cost one health;
        // Update clamps the result to 0..3.
        if (collision.gameObject.tag == "EnemyAtaqueColisor")
        {
            animation.CrossFade("StunHit");
            StartCoroutine(StunHit());
            vida -= 1;
        }
        // Spawned copies carry the (Clone) suffix, so only instantiated pickups match these names.
        if (collision.gameObject.name == "HeartObj(Clone)")
        {
            vida += 1;
            Destroy(collision.gameObject);
        }
        // A power-up transforms only if not already transformed; it is consumed either way.
        if (collision.gameObject.name == "PowerUp(Clone)")
        {
            if (!transforme)
            {
                Transformation();
                transforme = true;
            }
            Destroy(collision.gameObject);
        }
        // Coin totals are saved immediately so they persist across scenes.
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
    /// After the delay it spends 60 energy, spawns the effect and dashes forward with Velocidade
    /// 300 for one second.
    /// </summary>
    public virtual IEnumerator Investidaatk()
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
    
    public virtual IEnumerator Cannon()
    {
        // Zeroing the timer ends the transformation on the next Update.
        transformcolldown = 0;
        yield return new WaitForSeconds(targetMode);
        // Control is removed only after the delay; the single loop pass spawns one effect 0.5 s
        // later, and control returns 0.3 s after that.
        control = false;
        energia -= 60;
        int i = 0;
        while (i < 1)
        {
            yield return new WaitForSeconds(0.5f);
            Instantiate(investieffect, targetkiblast.transform.position, transform.rotation);
            i++;
        }
        investida = false;
        yield return new WaitForSeconds(0.3f);
        control = true;
    }
    
    public virtual IEnumerator KiBlast()
    {
        // Cleared before the first yield, which blocks repeat starts in the same frame until the
        // throw finishes 0.7 s later.
        control = false;
        yield return new WaitForSeconds(targetMode);
        energia -= 20;
        Instantiate(Weapon[weaponSelecionado], targetkiblast.transform.position, targetkiblast.transform.rotation);
        yield return new WaitForSeconds(0.7f);
        kame = false;
        control = true;
    }
    
    public virtual IEnumerator kiexpansion()
    {
        // Ends the transformation, then dashes at 1.5 x investidavelocity for one second before
        // stopping.
        transformcolldown = 0;
        yield return new WaitForSeconds(targetMode);
        energia -= 60;
        Instantiate(kiexpansionatk, targetkiblast.transform.position, transform.rotation);
        Velocidade = 300;
        rigidbody.velocity = transform.forward * investidavelocity * 1.5f;
        yield return new WaitForSeconds(1);
        kiexp = false;
        Velocidade = 200;
        rigidbody.velocity = Vector3.zero;
        yield return new WaitForSeconds(0.3f);
    }
    
    public virtual IEnumerator Socoatk()
    {
        // Arms the combo window and lockout before yielding, so Update's reset does not clear the
        // count first.
        combotime = combocooldown;
        comboanimtime = comboanimcooldown;
        yield return new WaitForSeconds(0.5f);
        // The hit spawns 0.5 s after the press; control is re-enabled a further 0.5 s later.
        Instantiate(socoatk, targetkiblast.transform.position, transform.rotation);
        rigidbody.velocity = Vector3.zero;
        soco = false;
        yield return new WaitForSeconds(0.5f);
        control = true;
    }
    
    public virtual IEnumerator SocoatkFinal()
    {
        // Turns faster during the final hit's windup, spawns the effect at once and the hit 0.5 s
        // later.
        rotspeed = 7;
        combotime = combocooldown;
        comboanimtime = comboanimcooldown;
        Instantiate(socoatkFinaleffect, targetkiblast.transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5f);
        Instantiate(socoatkFinal, targetkiblast.transform.position, transform.rotation);
        rotspeed = 5;
        rigidbody.velocity = Vector3.zero;
        soco = false;
    }
    
    /// <summary>
    /// Control and the layer 8/11 collision ignore both last one second.
    /// </summary>
    public virtual IEnumerator StunHit()
    {
        control = false;
        Stun = true;
        yield return new WaitForSeconds(1);
        Stun = false;
        control = true;
    }
    
    public virtual IEnumerator ShadowStep()
    {
        // After the delay, collisions between layers 8 and 9 are ignored and Velocidade is 300 for
        // 2 s; then both are restored and the body stops.
        yield return new WaitForSeconds(targetMode);
        Physics.IgnoreLayerCollision(8, 9);
        energia -= 20;
        Instantiate(Shadowstepobj, transform.position, transform.rotation);
        Velocidade = 300;
        yield return new WaitForSeconds(2);
        Velocidade = 200;
        shadowstep = false;
        rigidbody.velocity = Vector3.zero;
        Physics.IgnoreLayerCollision(8, 9, false);
    }
    
    public virtual void Transformation()
    {
        // Loads the countdown that Update runs down, then spawns the aura at the body.
        transformcolldown = tcTime;
        Instantiate(aura, transform.position, transform.rotation);
        transforme = true;
    }
    
    public virtual void LevelExpUp()
    {
        levelExp += 1;
        PlayerPrefs.SetInt("levelExpTrey", (int) levelExp);
        // Stores the kill count so only later increases award exp.
        inimigosmortos1 = inimigosmortos;
    }
    
    public virtual void LevelUp()
    {
        // Clears exp before raising the level; both values are saved.
        levelExp = 0;
        PlayerPrefs.SetInt("levelExpTrey", (int) levelExp);
        Level += 1;
        PlayerPrefs.SetInt("LevelTrey", (int) Level);
    }

    public virtual void Main()
    {
    }
}
