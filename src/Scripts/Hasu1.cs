/*
 * Drives a player character in Unity. It reads input from either the mouse with named buttons or
 * on-screen GUITexture touch buttons, moves a Rigidbody with a virtual analog stick, picks
 * animations from state flags and starts timed attack coroutines. Update does most of the work: it
 * clamps health and energy, counts down the transformation and combo timers, and turns input into
 * flags such as kame, soco, investida and shadowstep. Those flags choose animations in later
 * frames and are cleared by the coroutines they start. The coroutines share control, energia,
 * Velocidade and the Rigidbody velocity with Update, so changing one timing affects the others.
 * FixedUpdate turns a kill count stored in PlayerPrefs into experience and levels, and collisions
 * apply damage, pickups and coins.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Hasu1 : MonoBehaviour
{
    /// <summary>
    /// Start fills these by looking up scene objects by exact name, so renaming any of those
    /// objects leaves the field null.
    /// </summary>
    public Transform Limite, Analogico, Botao, Botao2, Botao3, Botao4;
    public int weaponSelecionado;
    public GameObject Kiblast, targetkiblast;
    /// <summary>
    /// Indexed by weaponSelecionado, which is read from PlayerPrefs, so the stored value must be 0
    /// to 4 for KiBlast to spawn anything.
    /// </summary>
    public GameObject[] Weapon = new GameObject[5];
    public float kiblastvelocity;
    public Vector2 PosClique;
    public Vector2 PosLimite;
    public Touch Toque;
    /// <summary>
    /// raio is half the width of the Limite texture, and it caps how far the stick knob can move
    /// from its rest position.
    /// </summary>
    public float distancia, raio;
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
    public Vector3 movement, aceeel;
    public bool investida, kame;
    public float investidavelocity;
    public GameObject investidaat, investieffect;
    /// <summary>
    /// Regenerates at 3 per second in Update and is kept between 0 and 100. Abilities check it
    /// against 20 or 60 before starting.
    /// </summary>
    public float energia;
    public bool soco;
    public GameObject socoatk;
    /// <summary>
    /// Kept between 0 and 3 in Update, and the object is destroyed once it reaches 0.
    /// </summary>
    public float vida;
    /// <summary>
    /// Used as the wind-up delay, in seconds, at the start of most ability coroutines.
    /// </summary>
    public float targetMode;
    /// <summary>
    /// When false, Update zeroes the velocity every frame unless a punch is running, and touch
    /// buttons other than attack are ignored.
    /// </summary>
    public bool control;
    public Color col;
    public bool transforme;
    /// <summary>
    /// transformcolldown counts down while transforme is set, and tcTime is the value
    /// Transformation restarts it from.
    /// </summary>
    public float transformcolldown, tcTime;
    public GameObject aura;
    public bool kiexp;
    public GameObject kiexpansionatk;
    public bool shadowstep;
    public GameObject Shadowstepobj;
    public int coin, coinSilver;
    public AudioSource coinsound;
    /// <summary>
    /// inimigosmortos mirrors the stored kill count, and inimigosmortos1 is the last count already
    /// turned into experience.
    /// </summary>
    public int inimigosmortos, inimigosmortos1;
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
    /// combotime keeps the combo chain alive, and comboanimtime blocks new attack presses. Each is
    /// reloaded from its cooldown field by the punch coroutines.
    /// </summary>
    public float combotime, combocooldown, comboanimtime, comboanimcooldown;
    public int combocont, combocontlimit;
    public GameObject socoatkFinal, socoatkFinaleffect;
    public bool Stun;

    // Use this for initialization
    public virtual void Start()
    {
        // Movement starts enabled. The coroutines clear control only while an action locks the
        // character.
        control = true;
        // Stores the current health at once, so other readers of "VIDA" see a value before the
        // first Update.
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
        // This index chooses the prefab that KiBlast spawns from Weapon.
        weaponSelecionado = PlayerPrefs.GetInt("WeaponSelecionado");
    }
    /// <summary>
    /// Unity calls Awake before Start. It assigns animation layers so that combo, stun and throw
    /// clips can blend over the walk clip on layer 0.
    /// </summary>
    public virtual void Awake()
    {
        float combo1 = 2.1f;
        float combo2 = 2.2f;
        float combo3 = 2.3f;
        float combo4 = 2.4f;
        float comboLee2 = 2.5f;
        float comboLee3 = 2.6f;
        float hirudora = 2.8f;
        float leafHurricane = 2.9f;
        float stunHit = 2.7f;
        animation["andar_001"].layer = 0;

        animation["ComboK"].layer = 2;
        // The cast truncates toward zero, so every value from 2.1 to 2.9 gives layer 2, the same
        // layer as ComboK.
        animation["ComboK_001"].layer = (int)combo1;
        animation["ComboK_002"].layer = (int)combo2;
        animation["ComboK_003"].layer = (int)combo3;
        animation["ComboK_004"].layer = (int)combo4;
        animation["ComboLee_002"].layer = (int)comboLee2;
        animation["ComboLee_003"].layer = (int)comboLee3;
        animation["Hirudora"].layer = (int)hirudora;
        animation["LeafHurricane"].layer = (int)leafHurricane;
        animation["StunHit"].layer = (int)stunHit;

        // The throw clip sits on layer 3, above the combo clips.
        animation["ShurikenTrow"].layer = 3;

    }
    /// <summary>
    /// Runs on the physics step. Experience increases by one for each step in which the stored kill
    /// count has gone up.
    /// </summary>
    public virtual void FixedUpdate()
    {
        inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
        // If the stored count jumps from 5 to 8 between two steps, this still adds a single point,
        // because LevelExpUp then records 8 as seen.
        if (inimigosmortos > inimigosmortos1) LevelExpUp();

        // At 30 experience the counter resets and the level goes up by one.
        if (levelExp >= 30)
        {
            LevelUp();
        }

        if (Level >= 100)
        {
            Level = 100;

            PlayerPrefs.SetInt("LevelTrey", (int)Level);

        }


    }
    public virtual void Update()
    {
        // Writes health every frame, before clamping, so the stored value can lag the clamp by one
        // frame.
        PlayerPrefs.SetInt("VIDA", (int)vida);

        if (vida <= 0)
        {
            vida = 0;
        }
        if (vida > 3)
        {
            vida = 3;
        }
        if (vida == 0)
        {
            // Clamping first means any health at or below zero becomes exactly 0 and triggers
            // destruction here.
            Destroy(gameObject);
        }
        // For example, going from 0 to the 60 needed for transformation takes 20 seconds.
        energia += Time.deltaTime * 3;
        if (energia <= 0)
        {
            energia = 0;
        }
        if (energia >= 100)
        {
            energia = 100;
        }

        if (transforme)
        {
            if (transformcolldown > 0)
            {
                transformcolldown -= Time.deltaTime;
            }
            // When the timer runs out, the transformation ends, and an aura object found by the
            // name "Chackra(Clone)" is destroyed if it exists.
            if (transformcolldown <= 0)
            {
                transformcolldown = 0;
                transforme = false;

                GameObject auraClone = null;
                if (auraClone == null)
                    auraClone = GameObject.Find("Chackra(Clone)");
                if (auraClone)
                    Destroy(auraClone);
            }
        }
        if (combotime > 0)
        {
            combotime -= Time.deltaTime;
        }
        // Once the combo window closes, the chain count drops back to 0, so the next attack press
        // starts at the first punch.
        if (combotime <= 0)
        {
            combotime = 0;
            combocont = 0;
        }
        if (comboanimtime > 0)
        {
            comboanimtime -= Time.deltaTime;
        }
        if (comboanimtime <= 0)
        {
            comboanimtime = 0;

        }
        // A count that has gone past combocontlimit is reset here on the next frame.
        if (combocont > combocontlimit)
        {
            combocont = 0;
        }

        // Only an exactly zero velocity counts as idle for this pose.
        if (rigidbody.velocity == Vector3.zero)
            animation.CrossFade("CombatPose_002");

        // Layers 8 and 11 ignore each other only while Stun is set. StunHit sets the flag for one
        // second.
        if (Stun)
            Physics.IgnoreLayerCollision(8, 11, true);
        else
            Physics.IgnoreLayerCollision(8, 11, false);
        

        if (kame)
        {
            animation.CrossFade("ShurikenTrow");

        }

        if (investida)
        {
            animation.CrossFade("Hirudora");
        }

        if (kiexp)
        {

            animation.CrossFade("LeafHurricane");

        }

        // During a shadow step, the forward dash velocity is reapplied every frame until the
        // coroutine clears the flag.
        if (shadowstep)
        {
            rigidbody.velocity = transform.forward * investidavelocity;
            animation.CrossFade("chackrabackdash");
        }

        // This runs after the dash assignment, so while control is false and no punch is running,
        // it overrides any velocity set above it.
        if (!control && !soco)
        {

            rigidbody.velocity = Vector3.zero;

        }
        // The punch animation and lunge speed depend on the combo step. Step 1 lunges at 10 and
        // step 2 at 20, and step 3 only changes the clip.
        if (soco)
        {
            if (combocont == 1)
            {
                animation.CrossFade("ComboLee_002");
                rigidbody.velocity = transform.forward * 10;
            }
            if (combocont == 2)
            {
                animation.CrossFade("ComboLee_003");
                rigidbody.velocity = transform.forward * 20;
            }
            if (combocont == 3)
            {
                animation.CrossFade("ComboK_003");
            }
        }

        Vector2 dir = Vector2.zero;
        Vector2 normalizedDir = Vector2.zero;

        // Mouse selects keyboard-and-mouse input with named buttons. Otherwise the touch
        // GUITexture buttons are used.
        if (Mouse)
        {
            if (Input.GetMouseButtonUp(0))
            {
                transform.rigidbody.velocity = Vector3.zero;
            }

            // A press counts only when no punch or dash is running. It advances the combo only
            // after the animation lock has expired and when not transformed.
            if (Input.GetButtonDown("Attack") && !soco && !shadowstep)
            {
                if (comboanimtime <= 0 && !transforme)
                {
                    combocont += 1;
                    if (combocont <= combocontlimit)
                    {
                        soco = true;
                        // The first step spawns the normal hit, and every later step within the
                        // limit uses the finisher coroutine.
                        if (combocont == 1)
                            StartCoroutine(Socoatk());
                        if (combocont >= 2)
                            StartCoroutine(SocoatkFinal());
                    }
                }

                // While transformed, the attack button starts the ki expansion instead of a punch.
                if (transforme == true)
                {

                    kiexp = true;
                    StartCoroutine(kiexpansion());
                }
            }



            // Transformation needs more than 60 energy and cannot be restarted while it is already
            // active.
            if (Input.GetButtonDown("Chackra") && energia > 60 && !shadowstep && !transforme)
            {

                Transformation();
                transforme = true;
            }

            // The same button throws a ki blast in normal form and fires the cannon while
            // transformed.
            if (Input.GetButtonDown("Shuriken") && energia > 20 && !shadowstep)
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


            if (Input.GetButtonDown("ShadowStep") && energia > 20)
            {
                shadowstep = true;
                StartCoroutine(ShadowStep());
            }

            ad = (Transform)GetComponent(typeof(Transform));
            pixelInset = Analogico.guiTexture.pixelInset;

            tocouAnalogico = false;
            // Adds half the screen to the inset offset and half the texture size, which gives the
            // screen-space centre of the Limite texture. With an 800 pixel wide screen, inset x
            // -300 and width 100, the result is 400 - 300 + 50 = 150.
            PosLimite.x = Screen.width / 2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2;
            PosLimite.y = Screen.height / 2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2;

            raio = Limite.guiTexture.pixelInset.width / 2;

            // While the left button is held, the click point drives the stick.
            if (Input.GetMouseButton(0))
            {

                animation["andar_001"].speed = 5;
                animation.Play("andar_001");


                tocouAnalogico = true;
                PosClique = Input.mousePosition;

                distancia = Vector2.Distance(PosClique, PosLimite);
                a = Limite.guiTexture.pixelInset.width / 2;
                b = Limite.guiTexture.pixelInset.height / 2;


                // pixelInset is a struct property, so each change is made on a copy and assigned
                // back.
                Rect inset = Analogico.guiTexture.pixelInset;
                // This centres the knob on the click point. A click at x 150 with the numbers
                // above gives 150 - 400 - 50 = -300, which equals the Limite inset x, so the
                // offset is zero.
                inset.x = PosClique.x - (Screen.width / 2) - Limite.guiTexture.pixelInset.width / 2;
                Analogico.guiTexture.pixelInset = inset;
                inset = Analogico.guiTexture.pixelInset;
                inset.y = PosClique.y - (Screen.height / 2) - Limite.guiTexture.pixelInset.height / 2;
                Analogico.guiTexture.pixelInset = inset;

                // dir is the knob's offset from its rest inset, limited to raio pixels so the knob
                // stays inside the ring.
                dir = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
                //direction of offset

                dir = Vector2.ClampMagnitude(dir, raio);

                normalizedDir = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;

                // The same offset is limited to raio divided by the screen width. With raio 50 and
                // width 800, that is 0.0625, so the speed applied later is at most 0.0625 times
                // Velocidade (12.5 at 200).
                normalizedDir = Vector2.ClampMagnitude(normalizedDir, raio / Screen.width);

                // Moves the knob back onto the clamped offset, so it shows the limit when the
                // click is outside the ring.
                Vector2 newVec = dir + Limite.guiTexture.pixelInset.position;

                inset = Analogico.guiTexture.pixelInset;
                inset.position = newVec;
                Analogico.guiTexture.pixelInset = inset;
                Debug.Log(PosLimite);
                Debug.Log(PosClique);

                // Each frame moves AcelAtual and RotAtual a fraction, equal to deltaTime, toward
                // the targets from Move and Rot.
                AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2), Time.deltaTime);
                RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2), Time.deltaTime);

            }


            // With no press, the knob returns to the Limite inset, and both values drift toward
            // zero.
            if (!tocouAnalogico)
            {
                Rect inset = Analogico.guiTexture.pixelInset;
                inset.x = Limite.guiTexture.pixelInset.position.x;
                Analogico.guiTexture.pixelInset = inset;
                inset = Analogico.guiTexture.pixelInset;
                inset.y = Limite.guiTexture.pixelInset.position.y;
                Analogico.guiTexture.pixelInset = inset;
                AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
                RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);
            }

            else
            {
                if (control)
                {
                    // When an offset component is exactly 0, both branches run, and the second one
                    // leaves the negative value.
                    if (dir.x <= 0) //x player direcao
                    {
                        velocidadeVec.x = Velocidade * 1; //right
                    }
                    if (dir.x >= 0)
                    {
                        velocidadeVec.x = Velocidade * -1; //left
                    }
                    if (dir.y <= 0)
                    {
                        velocidadeVec.y = Velocidade * 1; //front
                    }
                    if (dir.y >= 0)
                    {
                        velocidadeVec.y = Velocidade * -1; //back
                    }


                    if (control)
                    {
                        // The velocity comes from the small clamped offset, mapping stick x to
                        // world x and stick y to world z.
                        transform.rigidbody.velocity = new Vector3(normalizedDir.x * Velocidade, 0, normalizedDir.y * Velocidade);

                        vel = new Vector3(dir.x, 0, dir.y);
                        // Keeps the body on the ground plane at height 0.
                        transform.position = new Vector3(transform.position.x, 0, transform.position.z);
                        // Turns smoothly toward the direction of travel at a rate set by rotspeed,
                        // which SocoatkFinal changes during the finisher.
                        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime * rotspeed);
                    }
                }

            }
        }
        else
        {
            // For each pair of touches, a button fires when touch ittx begins on it and touch i is
            // also on it.
            for (int i = 0; i < Input.touches.Length; i++)
            {
                for (int ittx = 0; ittx < Input.touchCount; ittx++)
                {
                    if (Botao.guiTexture.HitTest(Input.GetTouch(ittx).position))
                        if (Input.GetTouch(ittx).phase == TouchPhase.Began && Botao.guiTexture.HitTest(Input.touches[i].position) && !shadowstep && energia > 20 && control)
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

                    // The attack button does not require control. It is blocked during a punch, a
                    // dash or the combo animation lock.
                    if (Botao3.guiTexture.HitTest(Input.GetTouch(ittx).position))
                        if (Input.GetTouch(ittx).phase == TouchPhase.Began && Botao3.guiTexture.HitTest(Input.touches[i].position) && !shadowstep && !soco && !(comboanimtime > 0))
                        {
                            // In normal form this advances the combo in the same way as the mouse
                            // path.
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

                    // Transformation by touch also requires control, in addition to more than 60
                    // energy and not being already transformed.
                    if (Botao2.guiTexture.HitTest(Input.GetTouch(ittx).position))
                        if (Input.GetTouch(ittx).phase == TouchPhase.Began && Botao2.guiTexture.HitTest(Input.touches[i].position) && !shadowstep && energia > 60 && control && !transforme)
                        {

                            Transformation();
                            transforme = true;

                        }
                    if (Botao4.guiTexture.HitTest(Input.GetTouch(ittx).position))
                        if (Input.GetTouch(ittx).phase == TouchPhase.Began && Botao4.guiTexture.HitTest(Input.touches[i].position) && !shadowstep && energia > 20 && control)
                        {

                            shadowstep = true;
                            StartCoroutine(ShadowStep());

                        }


                }

            }

            ad = (Transform)GetComponent(typeof(Transform));
            pixelInset = Analogico.guiTexture.pixelInset;

            tocouAnalogico = false;
            // Same stick centre and radius as in the mouse path.
            PosLimite.x = Screen.width / 2 + Limite.guiTexture.pixelInset.position.x + Limite.guiTexture.pixelInset.width / 2;
            PosLimite.y = Screen.height / 2 + Limite.guiTexture.pixelInset.position.y + Limite.guiTexture.pixelInset.height / 2;

            raio = Limite.guiTexture.pixelInset.width / 2;



            foreach (Touch touch1 in Input.touches)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    // A touch drives the stick only if it is inside the touch area texture and the
                    // mouse-button check also holds. When several touches match, the last one
                    // processed sets PosClique.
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
                            Rect inset = Analogico.guiTexture.pixelInset;
                            inset.x = PosClique.x - (Screen.width / 2) - Limite.guiTexture.pixelInset.width / 2;
                            Analogico.guiTexture.pixelInset = inset;
                            inset = Analogico.guiTexture.pixelInset;
                            inset.y = PosClique.y - (Screen.height / 2) - Limite.guiTexture.pixelInset.height / 2;
                            Analogico.guiTexture.pixelInset = inset;

                            dir = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;
                            //direction of offset

                            dir = Vector2.ClampMagnitude(dir, raio);

                            normalizedDir = Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position;

                            normalizedDir = Vector2.ClampMagnitude(normalizedDir, raio / Screen.width);

                            Vector2 newVec = dir + Limite.guiTexture.pixelInset.position;

                            inset = Analogico.guiTexture.pixelInset;
                            inset.position = newVec;
                            Analogico.guiTexture.pixelInset = inset;
                            Debug.Log(PosLimite);
                            Debug.Log(PosClique);

                            AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2), Time.deltaTime);
                            RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2), Time.deltaTime);
                        }
                }
            }

                // Same recentring and movement as the mouse path, except that the velocity is
                // applied directly inside the control check.
                if (!tocouAnalogico)
                {
                    Rect inset = Analogico.guiTexture.pixelInset;
                    inset.x = Limite.guiTexture.pixelInset.position.x;
                    Analogico.guiTexture.pixelInset = inset;
                    inset = Analogico.guiTexture.pixelInset;
                    inset.y = Limite.guiTexture.pixelInset.position.y;
                    Analogico.guiTexture.pixelInset = inset;
                    AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
                    RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);
                }
                else
                {
                    if (control)
                    {
                        if (dir.x <= 0) //x player direcao
                        {
                            velocidadeVec.x = Velocidade * 1; //right
                        }
                        if (dir.x >= 0)
                        {
                            velocidadeVec.x = Velocidade * -1; //left
                        }
                        if (dir.y <= 0)
                        {
                            velocidadeVec.y = Velocidade * 1; //front
                        }
                        if (dir.y >= 0)
                        {
                            velocidadeVec.y = Velocidade * -1; //back
                        }



                        transform.rigidbody.velocity = new Vector3(normalizedDir.x * Velocidade, 0, normalizedDir.y * Velocidade);

                        vel = new Vector3(dir.x, 0, dir.y);
                        transform.position = new Vector3(transform.position.x, 0, transform.position.z);
                        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity), Time.deltaTime * rotspeed);
                    }

                }



            // On release, the body stops if the touch at index touchcount is inside the touch
            // area.
            if (Input.GetMouseButtonUp(0))
                if (area.guiTexture.HitTest(Input.GetTouch(touchcount).position))
                {
                    transform.rigidbody.velocity = Vector3.zero;
                }
        }

    }



    /// <summary>
    /// Returns the vertical click offset as a fraction of the ring's half height, scaled by
    /// MaxAcel. For example, 25 pixels with a half height of 50 and MaxAcel 10 gives 5.
    /// </summary>
    public virtual float Move(float PosMy, float PosAy, float TamA)
    {
        return (PosMy - PosAy) / TamA * MaxAcel;
    }

    /// <summary>
    /// The same as Move for the horizontal axis, scaled by MaxRot.
    /// </summary>
    public virtual float Rot(float PosMx, float PosAx, float TamA)
    {
        return (PosMx - PosAx) / TamA * MaxRot;
    }

    /// <summary>
    /// When endPoint is farther than maxDistance from midPoint, it returns the point on that circle
    /// in the direction of endPoint. Otherwise it returns (0,0), not endPoint. For example, mid
    /// (0,0), end (10,0) and maxDistance 4 give (4,0).
    /// </summary>
    public virtual Vector2 GetConstrainedPosition(Vector2 midPoint, Vector2 endPoint)
    {
        dist = Vector2.Distance(midPoint, endPoint);

        if (Vector2.Distance(midPoint, endPoint) > maxDistance)
        {
            dirVector = endPoint - midPoint;
            dirVector.Normalize();
            return dirVector * maxDistance + midPoint;
        }
        return new Vector2();
    }

    /// <summary>
    /// Every collision first stops the body, and then the other object's tag or name decides the
    /// effect.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision)
    {
        rigidbody.velocity = Vector3.zero;

        if (collision.gameObject.tag == "EnemyAtaqueColisor")
        {
            // An enemy attack costs one health and starts the one-second stun.
            animation.CrossFade("StunHit");
            StartCoroutine(StunHit());
            vida -= 1;

        }

        if (collision.gameObject.name == "HeartObj(Clone)")
        {
            // Health can briefly exceed 3 here, and the next Update clamps it.
            vida += 1;
            Destroy(collision.gameObject);

        }


        if (collision.gameObject.name == "PowerUp(Clone)")
        {

            // A power-up transforms the player only when not already transformed, but it is always
            // consumed.
            if (!transforme)
            {
                Transformation();
                transforme = true;

            }
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name == "Coin(Clone)")
        {
            // Each coin adds one and stores the new total at once, so it survives scene changes.
            coin++; //adiciona dinheiro
            PlayerPrefs.SetInt("Dinheiro", coin);
            Destroy(collision.gameObject);

        }
        if (collision.gameObject.name == "CoinSilver(Clone)")
        {
            coinSilver++; //adiciona dinheiro
            PlayerPrefs.SetInt("DinheiroSilver", coinSilver);
            Destroy(collision.gameObject);

        }
    }

    /// <summary>
    /// After the wind-up, it costs 60 energy, spawns the effect at the target point, dashes forward
    /// with inv set, and restores normal speed one second later.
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

    /// <summary>
    /// Setting the timer to 0 makes the next Update end the transformation, so firing the cannon
    /// uses it up.
    /// </summary>
    public virtual IEnumerator Cannon()
    {
        transformcolldown = 0;
        yield return new WaitForSeconds(targetMode);
        control = false;
        // Only more than 20 energy is needed to start, and if this cost drives energy negative,
        // Update clamps it to 0.
        energia -= 60;
        // The loop runs once: it waits a second, then spawns the effect.
        for (int i = 0; i < 1; i++)
        {
            yield return new WaitForSeconds(1);
            Instantiate(investieffect, targetkiblast.transform.position, transform.rotation);
        }

        investida = false;
        yield return new WaitForSeconds(0.3f);
        // Movement is returned 0.3 seconds after the blast ends.
        control = true;
    }
    public virtual IEnumerator KiBlast()
    {

        // Movement is locked for the whole throw, including the wind-up.
        control = false;

        yield return new WaitForSeconds(targetMode);
        energia -= 20;
        // The projectile is spawned at the target point with that point's rotation.
        Instantiate(Weapon[weaponSelecionado], targetkiblast.transform.position, targetkiblast.transform.rotation);

        yield return new WaitForSeconds(0.7f);
        // Clearing kame stops Update from replaying the throw animation.
        kame = false;


        control = true;

    }

    public virtual IEnumerator kiexpansion()
    {
        // Like Cannon, this ends the transformation on the next Update.
        transformcolldown = 0;

        yield return new WaitForSeconds(targetMode);
        energia -= 60;


        yield return new WaitForSeconds(0.3f);
        Instantiate(kiexpansionatk, targetkiblast.transform.position, transform.rotation);


        Velocidade = 300;
        // The burst moves at 1.5 times the dash speed for one second, and then the body is
        // stopped.
        rigidbody.velocity = transform.forward * investidavelocity * 1.5f;

        yield return new WaitForSeconds(1);
        kiexp = false;
        Velocidade = 200;
        rigidbody.velocity = Vector3.zero;

        yield return new WaitForSeconds(0.3f);

    }

    public virtual IEnumerator Socoatk()
    {
        // Opens the combo window and the animation lock. Update counts both down.
        combotime = combocooldown;
        comboanimtime = comboanimcooldown;
        yield return new WaitForSeconds(0.5f);
        Instantiate(socoatk, targetkiblast.transform.position, transform.rotation);
        rigidbody.velocity = Vector3.zero;
        // Clearing soco lets Update play the next step and accept the next press.
        soco = false;
        yield return new WaitForSeconds(0.5f);
        // Restores movement that KiBlast or StunHit may have taken away.
        control = true;
    }
    public virtual IEnumerator SocoatkFinal()
    {
        // Faster turning during the half-second wind-up, set back to 5 afterwards.
        rotspeed = 7;
        combotime = combocooldown;
        comboanimtime = comboanimcooldown;
        // The effect appears at once, and the hit object follows after the wind-up.
        Instantiate(socoatkFinaleffect, targetkiblast.transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5f);
        Instantiate(socoatkFinal, targetkiblast.transform.position, transform.rotation);
        rotspeed = 5;
        rigidbody.velocity = Vector3.zero;
        soco = false;
    }
    public virtual IEnumerator StunHit()
    {
        // For one second, movement is locked and Stun makes Update ignore collisions between
        // layers 8 and 11.
        control = false;
        Stun = true;
        yield return new WaitForSeconds(1);
        Stun = false;
        control = true;
    }
    public virtual IEnumerator ShadowStep()
    {
        // After the wind-up, layers 8 and 9 ignore each other for two seconds while Update pushes
        // the body forward, and then the body stops and collisions return.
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
    public virtual void Transformation()
    {

        // Restarts the countdown from tcTime. Update ends the form and removes the aura when it
        // reaches 0.
        transformcolldown = tcTime;
        Instantiate(aura, transform.position, transform.rotation);

        transforme = true;

    }
    public virtual void LevelExpUp()
    {
        // Stores the experience right away, and records the kill count as seen so the same kills
        // are not counted again.
        levelExp += 1;
        PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
        inimigosmortos1 = inimigosmortos;
    }

    public virtual void LevelUp()
    {
        // Experience restarts at 0 for the next level, and both values are stored.
        levelExp = 0;
        PlayerPrefs.SetInt("levelExpTrey", (int)levelExp);
        Level += 1;
        PlayerPrefs.SetInt("LevelTrey", (int)Level);
    }
	public virtual void Main() {}
}
