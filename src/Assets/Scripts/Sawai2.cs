/*
 * Drives a touch- or mouse-controlled player character: it moves it with an on-screen virtual
 * stick and fires timed attacks from four buttons. Ranged shots, the transformation, the dash and
 * a punch combo all spend a shared energy value that refills over time. Update reads input and
 * starts coroutines; each coroutine sets a flag such as kame, investida, soco, kiexp or
 * shadowstep, and clears it when its timing ends. Update keeps checking those flags to choose
 * animations and to block overlapping actions. Health, coins, kills, experience and level are read
 * from or written to PlayerPrefs so other scenes can see them.
 */
#pragma warning disable 1591

using System;
using Boo.Lang;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;
using UnityEngine;

[System.SerializableAttribute()]
public class Sawai2 : MonoBehaviour
{
    public Transform Limite;
    public Transform Analogico;
    public Transform Botao;
    public Transform Botao2;
    public Transform Botao3;
    public Transform Botao4;
    /// <summary>
    /// Index into Weapon for the ranged shot, loaded from PlayerPrefs in Start; it must fall within
    /// Weapon's length or KiBlast fails when it instantiates.
    /// </summary>
    public int weaponSelecionado;
    public GameObject Kiblast;
    public GameObject[] Weapon = new GameObject [5];
    public GameObject targetkiblast;
    public float kiblastvelocity;
    public Vector2 PosClique;
    public Vector2 PosLimite;
    public Touch Toque;
    public float distancia;
    /// <summary>
    /// Half the width of the stick base, in pixels, recomputed every Update; it caps how far the
    /// knob can move from the base.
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
    /// <summary>
    /// Used only by GetConstrainedPosition's neighbours as a field; GetConstrainedPosition itself
    /// reads maxDistance, not this value.
    /// </summary>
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
    /// Shared resource: Update refills it at 3 per second and clamps it to 0–100, and each ability
    /// coroutine subtracts its cost after its startup delay.
    /// </summary>
    public float energia;
    public bool soco;
    public GameObject socoatk;
    public float vida;
    /// <summary>
    /// Seconds each ability coroutine waits before it takes energy and acts, so it works as a
    /// shared startup delay.
    /// </summary>
    public float targetMode;
    public bool control;
    public Color col;
    public bool transforme;
    /// <summary>
    /// Seconds left in the transformed state; Transformation sets it from tcTime and Update counts
    /// it down while transforme is set.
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
    /// <summary>
    /// Selects the input path in Update: true uses the mouse and named input buttons, false uses
    /// touches, the GUI buttons and the auto-attack raycast.
    /// </summary>
    public bool Mouse;
    public Vector3 vel;
    public Vector3 velocidadeVec;
    public float Velocidade;
    public bool inv;
    /// <summary>
    /// Seconds left in which a further hit continues the combo; when it drops below zero, Update
    /// resets combocont.
    /// </summary>
    public float combotime;
    public float combocooldown;
    /// <summary>
    /// Seconds left before another combo hit may start; Update refuses new attack presses while it
    /// is above zero.
    /// </summary>
    public float comboanimtime;
    public float comboanimcooldown;
    public int combocont;
    public int combocontlimit;
    public GameObject socoatkFinal;
    public GameObject socoatkFinaleffect;
    public bool Stun;
    public float dist1;
    public float MaxRay;
    /// <summary>
    /// Set when the raycast auto-attack starts Socoatk and cleared at Socoatk's end, so the ray
    /// does not start a new attack every frame while an enemy stays in front.
    /// </summary>
    public bool EmAtk;
    
    public virtual void Start()
    {
        // Start runs after Awake, so the animation layers are already set when these scene lookups
        // happen. Each named GameObject must exist in the scene, otherwise reading .transform or
        // .guiTexture on the null result throws.
        control = true;
        // Publishes the starting vida so other scripts reading VIDA see it before the first
        // Update.
        PlayerPrefs.SetInt("VIDA", ((int)(vida)));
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
    
    public virtual void Awake()
    {
        // Casting these to int truncates them, so 2.1 through 2.7 all become layer 2, the same
        // layer as ComboHaku. Only ShurikenTrow (3) and andar_001 (0) end up on different layers.
        float comboanimlayer = (2F + 0.1F);
        float comboanimlayer2 = (2F + 0.2F);
        float comboanimlayer3 = (2F + 0.3F);
        float comboanimlayer4 = (2F + 0.4F);
        float comboanimlayer5 = (2F + 0.5F);
        float investidalayer = (2F + 0.6F);
        float atordoanimlayer = (2F + 0.7F);
        this.animation["andar_001"].layer = 0;
        this.animation["ComboHaku"].layer = 2;
        this.animation["ComboHaku_001"].layer = ((int)(comboanimlayer));
        this.animation["ComboK_002"].layer = ((int)(comboanimlayer2));
        this.animation["ComboK_003"].layer = ((int)(comboanimlayer3));
        this.animation["ComboK_004"].layer = ((int)(comboanimlayer4));
        this.animation["ComboK_005"].layer = ((int)(comboanimlayer5));
        this.animation["HakuIceSlide"].layer = ((int)(investidalayer));
        this.animation["StunHit"].layer = ((int)(atordoanimlayer));
        this.animation["ShurikenTrow"].layer = 3;
    }
    
    public virtual void FixedUpdate()
    {
        // The kill count lives in PlayerPrefs, written elsewhere; inimigosmortos1 holds the last
        // count already rewarded. A jump from 4 to 7 kills still adds only 1 experience this step,
        // because LevelExpUp then records 7 as seen.
        inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
        if (inimigosmortos > inimigosmortos1) LevelExpUp();
        // Experience must exceed 30, so the level rises on the 31st point; LevelUp then resets
        // experience to 0.
        if (!(levelExp <= 30F))
        {
            LevelUp();
        }
        if (!(Level <= 100))
        {
            Level = 100;
            PlayerPrefs.SetInt("LevelTrey", ((int)(Level)));
        }
    }
    
    public virtual void Update()
    {
        Vector2 PosLimiteConstrito = new Vector2();
        Vector2 PosLimiteNormalizado = new Vector2();
        int i = 0;
        Rect inset;
        // The value stored here is vida as it was when Update began, before this frame's clamp.
        // For example, a 4 left by a heart pickup is stored once, then clamped to 3 and stored as
        // 3 on the next frame.
        PlayerPrefs.SetInt("VIDA", ((int)(vida)));
        if (!(vida >= 0))
        {
            vida = 0;
        }
        if (!(vida <= 3))
        {
            vida = 3;
        }
        // Reaching zero destroys the player object; the rest of this Update still runs, because
        // Destroy takes effect after the current frame.
        if ((vida == 0))
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        // At 3 per second, an empty bar reaches the 60 needed for the transformation in 20 seconds
        // and the 20 needed for shots and the dash in about 7.
        energia += (Time.deltaTime * 3);
        if (!(energia >= 0))
        {
            energia = 0;
        }
        if (!(energia <= 100))
        {
            energia = 100;
        }
        if (transforme)
        {
            if (!(transformcolldown <= 0))
            {
                transformcolldown -= Time.deltaTime;
            }
            // Runs on the frame the countdown reaches zero or below. It ends the transformed state
            // and removes the aura instance by its clone name, if one is found.
            if (!(transformcolldown > 0))
            {
                transformcolldown = 0;
                transforme = false;
                GameObject auraClone = null;
                if ((auraClone == null))
                {
                    auraClone = GameObject.Find("Chackra(Clone)");
                }
                if (auraClone)
                {
                    UnityEngine.Object.Destroy(auraClone);
                }
            }
        }
        if (!(combotime <= 0))
        {
            combotime -= Time.deltaTime;
        }
        // combocont resets only once combotime goes below zero after a decrement; a combotime
        // sitting at exactly 0 keeps the current combo count.
        if (!(combotime >= 0))
        {
            combotime = 0;
            combocont = 0;
        }
        if (!(comboanimtime <= 0))
        {
            comboanimtime -= Time.deltaTime;
        }
        if (!(comboanimtime >= 0))
        {
            comboanimtime = 0;
        }
        // An attack press can push combocont past the limit without starting a hit; this puts it
        // back to 0 so the next press starts a fresh combo.
        if ((combocont > combocontlimit))
        {
            combocont = 0;
        }
        if ((rigidbody.velocity == Vector3.zero))
        {
            this.animation.CrossFade("CombatPose_002");
        }
        // While stunned, collisions between physics layers 8 and 11 are turned off globally, not
        // just for this object.
        if (Stun)
        {
            Physics.IgnoreLayerCollision(8, 11, true);
        }
        else
        {
            Physics.IgnoreLayerCollision(8, 11, false);
        }
        if (kame)
        {
            this.animation.CrossFade("ShurikenTrow");
        }
        if (investida)
        {
            this.animation.CrossFade("HakuIceSlide");
        }
        if (kiexp)
        {
            this.animation.CrossFade("HakuIceZone");
        }
        // While shadowstep is set, the dash speed is forced along the facing direction every
        // frame, overriding the stick movement applied later in this Update.
        if (shadowstep)
        {
            rigidbody.velocity = (transform.forward * investidavelocity);
            this.animation.CrossFade("chackrabackdash");
        }
        // With control lost and no punch running, the body is held still every frame; punches are
        // left out so their own lunge velocity is kept.
        if (!control && !soco)
        {
            rigidbody.velocity = Vector3.zero;
        }
        if (soco)
        {
            if ((combocont == 1))
            {
                this.animation.CrossFade("ComboHaku");
                rigidbody.velocity = (transform.forward * 10);
            }
            if ((combocont == 2))
            {
                this.animation.CrossFade("ComboHaku_001");
                this.animation["ComboHaku_001"].speed = 1.5F;
            }
            if ((combocont == 3))
            {
                this.animation.CrossFade("ComboK_003");
            }
        }
        if (Mouse)
        {
            if (Input.GetMouseButtonUp(0))
            {
                transform.rigidbody.velocity = Vector3.zero;
            }
            if (Input.GetButtonDown("Attack"))
            {
                if (!soco && !shadowstep)
                {
                    if (!(comboanimtime > 0) && !transforme)
                    {
                        // combocont starts at 0, so the first accepted press makes it 1 and plays
                        // Socoatk. Later presses inside the combotime window play SocoatkFinal
                        // until combocont passes combocontlimit.
                        combocont++;
                        if ((combocont <= combocontlimit))
                        {
                            soco = true;
                            if ((combocont == 1))
                            {
                                StartCoroutine_Auto(Socoatk());
                            }
                            if ((combocont >= 2))
                            {
                                StartCoroutine_Auto(SocoatkFinal());
                            }
                        }
                    }
                    // While transformed, the attack button fires the area attack instead of a
                    // combo hit. This is checked outside the comboanimtime test, so it is not
                    // blocked by the combo's animation delay.
                    if ((transforme == true))
                    {
                        kiexp = true;
                        StartCoroutine_Auto(kiexpansion());
                    }
                }
            }
            if (Input.GetButtonDown("Chackra"))
            {
                // Energy must be above 60, but the transformation itself costs none. Its attacks,
                // Cannon and kiexpansion, each take 60 later.
                if (!(energia <= 60) && !shadowstep && !transforme)
                {
                    Transformation();
                    transforme = true;
                }
            }
            if (Input.GetButtonDown("Shuriken"))
            {
                // When not transformed this fires the selected weapon for 20 energy; when
                // transformed it fires Cannon, which takes 60 even though only more than 20 is
                // required here.
                if (!(energia <= 20) && !shadowstep)
                {
                    if (!transforme)
                    {
                        kame = true;
                        StartCoroutine_Auto(KiBlast());
                    }
                    if (transforme)
                    {
                        investida = true;
                        StartCoroutine_Auto(Cannon());
                    }
                }
            }
            if (Input.GetButtonDown("ShadowStep"))
            {
                if (!(energia <= 20) && !shadowstep)
                {
                    shadowstep = true;
                    StartCoroutine_Auto(ShadowStep());
                }
            }
            ad = ((Transform)(GetComponent(typeof(Transform))));
            pixelInset = Analogico.guiTexture.pixelInset;
            tocouAnalogico = false;
            // Converts the base's pixelInset into screen pixels by treating the inset as an offset
            // from the screen centre, then adds half its size to get the base's centre.
            // Screen.width / 2 is integer division.
            PosLimite.x = ((Screen.width / 2) + Limite.guiTexture.pixelInset.position.x + (Limite.guiTexture.pixelInset.width / 2));
            PosLimite.y = ((Screen.height / 2) + Limite.guiTexture.pixelInset.position.y + (Limite.guiTexture.pixelInset.height / 2));
            raio = (Limite.guiTexture.pixelInset.width / 2);
            // Worked example with an 800×600 screen, a base inset at (-50,-50) with width 100
            // (raio 50), and a click at (500,300). The knob inset becomes (50,-50), so its offset
            // from the base is (100,0). That offset is clamped to (50,0), and the knob is redrawn
            // at (0,-50).
            if (Input.GetMouseButton(0))
            {
                this.animation["andar_001"].speed = 5;
                this.animation.Play("andar_001");
                tocouAnalogico = true;
                PosClique = Input.mousePosition;
                distancia = Vector2.Distance(PosClique, PosLimite);
                a = (Limite.guiTexture.pixelInset.width / 2);
                b = (Limite.guiTexture.pixelInset.height / 2);
                inset = Analogico.guiTexture.pixelInset;
                inset.x = (PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2);
                Analogico.guiTexture.pixelInset = inset;
                inset = Analogico.guiTexture.pixelInset;
                inset.y = (PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2);
                Analogico.guiTexture.pixelInset = inset;
                PosLimiteConstrito = ((Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position));
                PosLimiteConstrito = Vector2.ClampMagnitude(PosLimiteConstrito, raio);
                PosLimiteNormalizado = ((Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position));
                // Same offset, but capped at raio / Screen.width, which is 50/800 = 0.0625 in the
                // example above. That gives a velocity of 0.0625 × Velocidade, or 12.5 at the
                // usual 200.
                PosLimiteNormalizado = Vector2.ClampMagnitude(PosLimiteNormalizado, (raio / Screen.width));
                inset = Analogico.guiTexture.pixelInset;
                inset.position = ((PosLimiteConstrito + Limite.guiTexture.pixelInset.position));
                Analogico.guiTexture.pixelInset = inset;
                // Both values ease toward Move and Rot by a Time.deltaTime fraction per frame
                // instead of jumping there.
                AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2), Time.deltaTime);
                RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2), Time.deltaTime);
            }
            if (!(distancia <= raio))
            {
            }
            // With no press this frame, the knob snaps back onto the base and both eased values
            // decay toward zero.
            if (!tocouAnalogico)
            {
                inset = Analogico.guiTexture.pixelInset;
                inset.x = Limite.guiTexture.pixelInset.position.x;
                Analogico.guiTexture.pixelInset = inset;
                inset = Analogico.guiTexture.pixelInset;
                inset.y = Limite.guiTexture.pixelInset.position.y;
                Analogico.guiTexture.pixelInset = inset;
                AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
                RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);
            }
            else if (control)
            {
                // Each component takes ±Velocidade from the sign of the clamped offset; a
                // component of exactly 0 keeps its previous value.
                if (!(PosLimiteConstrito.x <= 0))
                {
                    velocidadeVec.x = (Velocidade * 1);
                }
                if (!(PosLimiteConstrito.x >= 0))
                {
                    velocidadeVec.x = (Velocidade * -1);
                }
                if (!(PosLimiteConstrito.y <= 0))
                {
                    velocidadeVec.y = (Velocidade * 1);
                }
                if (!(PosLimiteConstrito.y >= 0))
                {
                    velocidadeVec.y = (Velocidade * -1);
                }
                if (control)
                {
                    transform.rigidbody.velocity = new Vector3((PosLimiteNormalizado.x * Velocidade), 0, (PosLimiteNormalizado.y * Velocidade));
                    vel = new Vector3(PosLimiteConstrito.x, 0, PosLimiteConstrito.y);
                    // The facing turns toward the new velocity at a rate set by rotspeed, which
                    // SocoatkFinal raises to 7 while it runs.
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity), (Time.deltaTime * rotspeed));
                }
            }
        }
        else
        {
            RaycastHit hit = new RaycastHit();
            // Casts from the firing point along its forward axis, up to MaxRay units.
            Debug.DrawRay(targetkiblast.transform.position, (targetkiblast.transform.forward * MaxRay), Color.red);
            // On touch controls, an object tagged Enemy straight ahead starts a punch
            // automatically, unless a punch or an automatic attack is already running.
            if (!soco && !EmAtk)
            {
                if (Physics.Raycast(targetkiblast.transform.position, targetkiblast.transform.forward, out hit, MaxRay))
                {
                    if ((hit.collider.gameObject.tag == "Enemy"))
                    {
                        Debug.Log("animo");
                        StartCoroutine_Auto(Socoatk());
                        EmAtk = true;
                    }
                }
            }
            // Each touch is paired with every touch index. A button acts only when the touch at
            // index i is in its Began phase and both that touch and toqueAtual lie on the button.
            foreach (UnityEngine.Touch toqueAtual in Input.touches)
            {
                for (i = 0; (i < Input.touchCount); i = (i + 1))
                {
                    if (Botao.guiTexture.HitTest(Input.GetTouch(i).position))
                    {
                        if (((Input.GetTouch(i).phase == TouchPhase.Began) && Botao.guiTexture.HitTest(toqueAtual.position)))
                        {
                            if (!shadowstep)
                            {
                                if (!(energia <= 20))
                                {
                                    if (control)
                                    {
                                        if (!transforme)
                                        {
                                            kame = true;
                                            StartCoroutine_Auto(KiBlast());
                                        }
                                        if (transforme)
                                        {
                                            investida = true;
                                            StartCoroutine_Auto(Cannon());
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (Botao3.guiTexture.HitTest(Input.GetTouch(i).position))
                    {
                        if (((Input.GetTouch(i).phase == TouchPhase.Began) && Botao3.guiTexture.HitTest(toqueAtual.position)))
                        {
                            if (!shadowstep)
                            {
                                // Unlike the ranged, transform and dash buttons, the attack button
                                // does not require control.
                                if (!soco)
                                {
                                    if (!(comboanimtime > 0))
                                    {
                                        if (!transforme)
                                        {
                                            combocont++;
                                            if ((combocont <= combocontlimit))
                                            {
                                                soco = true;
                                                if ((combocont == 1))
                                                {
                                                    StartCoroutine_Auto(Socoatk());
                                                }
                                                if ((combocont >= 2))
                                                {
                                                    StartCoroutine_Auto(SocoatkFinal());
                                                }
                                            }
                                        }
                                        if ((transforme == true))
                                        {
                                            kiexp = true;
                                            StartCoroutine_Auto(kiexpansion());
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (Botao2.guiTexture.HitTest(Input.GetTouch(i).position))
                    {
                        if (((Input.GetTouch(i).phase == TouchPhase.Began) && Botao2.guiTexture.HitTest(toqueAtual.position)))
                        {
                            if (!shadowstep)
                            {
                                if (!(energia <= 60))
                                {
                                    if (control)
                                    {
                                        if (!transforme)
                                        {
                                            Transformation();
                                            transforme = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (Botao4.guiTexture.HitTest(Input.GetTouch(i).position))
                    {
                        if (((Input.GetTouch(i).phase == TouchPhase.Began) && Botao4.guiTexture.HitTest(toqueAtual.position)))
                        {
                            if (!shadowstep)
                            {
                                if (!(energia <= 20))
                                {
                                    if (control)
                                    {
                                        shadowstep = true;
                                        StartCoroutine_Auto(ShadowStep());
                                    }
                                }
                            }
                        }
                    }
                }
            }
            ad = ((Transform)(GetComponent(typeof(Transform))));
            pixelInset = Analogico.guiTexture.pixelInset;
            tocouAnalogico = false;
            PosLimite.x = ((Screen.width / 2) + Limite.guiTexture.pixelInset.position.x + (Limite.guiTexture.pixelInset.width / 2));
            PosLimite.y = ((Screen.height / 2) + Limite.guiTexture.pixelInset.position.y + (Limite.guiTexture.pixelInset.height / 2));
            raio = (Limite.guiTexture.pixelInset.width / 2);
            foreach (UnityEngine.Touch toqueAtual in Input.touches)
            {
                for (i = 0; (i < Input.touchCount); i = (i + 1))
                {
                    // The stick only reacts while Input.GetMouseButton(0) is true, which Unity
                    // also reports for touches by default, and only for touches that land inside
                    // the AreaDeToque region.
                    if (Input.GetMouseButton(0))
                    {
                        if (area.guiTexture.HitTest(Input.GetTouch(i).position))
                        {
                            this.animation["andar_001"].speed = 5;
                            this.animation.Play("andar_001");
                            tocouAnalogico = true;
                            PosClique = Input.GetTouch(i).position;
                            distancia = Vector2.Distance(PosClique, PosLimite);
                            a = (Limite.guiTexture.pixelInset.width / 2);
                            b = (Limite.guiTexture.pixelInset.height / 2);
                            inset = Analogico.guiTexture.pixelInset;
                            inset.x = (PosClique.x - Screen.width / 2 - Limite.guiTexture.pixelInset.width / 2);
                            Analogico.guiTexture.pixelInset = inset;
                            inset = Analogico.guiTexture.pixelInset;
                            inset.y = (PosClique.y - Screen.height / 2 - Limite.guiTexture.pixelInset.height / 2);
                            Analogico.guiTexture.pixelInset = inset;
                            PosLimiteConstrito = ((Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position));
                            PosLimiteConstrito = Vector2.ClampMagnitude(PosLimiteConstrito, raio);
                            PosLimiteNormalizado = ((Analogico.guiTexture.pixelInset.position - Limite.guiTexture.pixelInset.position));
                            PosLimiteNormalizado = Vector2.ClampMagnitude(PosLimiteNormalizado, (raio / Screen.width));
                            inset = Analogico.guiTexture.pixelInset;
                            inset.position = ((PosLimiteConstrito + Limite.guiTexture.pixelInset.position));
                            Analogico.guiTexture.pixelInset = inset;
                            Debug.Log(PosLimite);
                            Debug.Log(PosClique);
                            AcelAtual = Mathf.Lerp(AcelAtual, Move(PosClique.y, PosLimite.y, Limite.guiTexture.pixelInset.height / 2), Time.deltaTime);
                            RotAtual = Mathf.Lerp(RotAtual, Rot(PosClique.x, PosLimite.x, Limite.guiTexture.pixelInset.width / 2), Time.deltaTime);
                        }
                    }
                }
            }
                if (!(distancia <= raio))
                {
                }
                if (!tocouAnalogico)
                {
                    inset = Analogico.guiTexture.pixelInset;
                    inset.x = Limite.guiTexture.pixelInset.position.x;
                    Analogico.guiTexture.pixelInset = inset;
                    inset = Analogico.guiTexture.pixelInset;
                    inset.y = Limite.guiTexture.pixelInset.position.y;
                    Analogico.guiTexture.pixelInset = inset;
                    AcelAtual = Mathf.Lerp(AcelAtual, 0, Time.deltaTime);
                    RotAtual = Mathf.Lerp(RotAtual, 0, Time.deltaTime);
                }
                else if (control)
                {
                    if (!(PosLimiteConstrito.x <= 0))
                    {
                        velocidadeVec.x = (Velocidade * 1);
                    }
                    if (!(PosLimiteConstrito.x >= 0))
                    {
                        velocidadeVec.x = (Velocidade * -1);
                    }
                    if (!(PosLimiteConstrito.y <= 0))
                    {
                        velocidadeVec.y = (Velocidade * 1);
                    }
                    if (!(PosLimiteConstrito.y >= 0))
                    {
                        velocidadeVec.y = (Velocidade * -1);
                    }
                    transform.rigidbody.velocity = new Vector3((PosLimiteNormalizado.x * Velocidade), 0, (PosLimiteNormalizado.y * Velocidade));
                    vel = new Vector3(PosLimiteConstrito.x, 0, PosLimiteConstrito.y);
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rigidbody.velocity), (Time.deltaTime * rotspeed));
                }
            // On release, the touch at index touchcount is checked against the touch area before
            // movement is stopped.
            if (Input.GetMouseButtonUp(0))
            {
                if (area.guiTexture.HitTest(Input.GetTouch(touchcount).position))
                {
                    transform.rigidbody.velocity = Vector3.zero;
                }
            }
        }
    }
    
    /// <summary>
    /// Scales the vertical distance from the stick centre by the base's half-height. For example,
    /// 50 px above the centre with a half-height of 100 and MaxAcel 10 gives 5; below the centre
    /// gives negative values.
    /// </summary>
    public virtual float Move(float PosMy, float PosAy, float TamA)
    {
        return (((PosMy - PosAy) / TamA) * MaxAcel);
    }
    
    /// <summary>
    /// Same scaling as Move, applied to the horizontal distance with MaxRot.
    /// </summary>
    public virtual float Rot(float PosMx, float PosAx, float TamA)
    {
        return (((PosMx - PosAx) / TamA) * MaxRot);
    }
    
    /// <summary>
    /// Returns the point maxDistance along the direction from midPoint to endPoint when endPoint
    /// lies farther than that. Otherwise it returns Vector2.zero. It also stores the distance in
    /// dist and the direction in dirVector.
    /// </summary>
    public virtual Vector2 GetConstrainedPosition(Vector2 midPoint, Vector2 endPoint)
    {
        dist = Vector2.Distance(midPoint, endPoint);
        Vector2 newposition = Vector2.zero;
        if ((Vector2.Distance(midPoint, endPoint) > maxDistance))
        {
            dirVector = (endPoint - midPoint);
            dirVector.Normalize();
            newposition = ((dirVector * maxDistance) + midPoint);
        }
        return newposition;
    }
    
    /// <summary>
    /// Any collision first halts the body, then the other object's tag or clone name selects the
    /// effect. Pickups are destroyed on contact, and coin totals are saved to PlayerPrefs straight
    /// away.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision)
    {
        rigidbody.velocity = Vector3.zero;
        if ((collision.gameObject.tag == "EnemyAtaqueColisor"))
        {
            this.animation.CrossFade("StunHit");
            StartCoroutine_Auto(StunHit());
            vida -= 1;
        }
        if ((collision.gameObject.name == "HeartObj(Clone)"))
        {
            vida += 1;
            UnityEngine.Object.Destroy(collision.gameObject);
        }
        // A power-up starts the transformation only when not already transformed, so it does not
        // reset a running countdown. It is consumed either way.
        if ((collision.gameObject.name == "PowerUp(Clone)"))
        {
            if (!transforme)
            {
                Transformation();
                transforme = true;
            }
            UnityEngine.Object.Destroy(collision.gameObject);
        }
        if ((collision.gameObject.name == "Coin(Clone)"))
        {
            coin += 1;
            UnityEngine.Object.Destroy(collision.gameObject);
            PlayerPrefs.SetInt("Dinheiro", coin);
        }
        if ((collision.gameObject.name == "CoinSilver(Clone)"))
        {
            coinSilver += 1;
            UnityEngine.Object.Destroy(collision.gameObject);
            PlayerPrefs.SetInt("DinheiroSilver", coinSilver);
        }
    }
    
    /// <summary>
    /// Dash-style charge: after the startup delay it spends 60 energy, spawns the effect and pushes
    /// the body forward. For one second it holds inv and speed 300, then drops back to 200.
    /// </summary>
    public virtual IEnumerator Investidaatk()
    {
        yield return new WaitForSeconds(targetMode);
        energia -= 60;
        UnityEngine.Object.Instantiate(investieffect, targetkiblast.transform.position, transform.rotation);
        inv = true;
        Velocidade = 300;
        rigidbody.velocity = (transform.forward * investidavelocity);
        investida = false;
        yield return new WaitForSeconds(1);
        inv = false;
        Velocidade = 200;
    }
    
    /// <summary>
    /// Setting the countdown to 0 ends the transformed state on the next Update, since the
    /// coroutine runs up to its first yield inside the call. Control is off for 0.8 seconds after
    /// the startup delay.
    /// </summary>
    public virtual IEnumerator Cannon()
    {
        transformcolldown = 0;
        yield return new WaitForSeconds(targetMode);
        control = false;
        energia -= 60;
        yield return new WaitForSeconds(0.5F);
        UnityEngine.Object.Instantiate(investieffect, targetkiblast.transform.position, transform.rotation);
        investida = false;
        yield return new WaitForSeconds(0.3F);
        control = true;
    }
    
    /// <summary>
    /// Control stays off for the whole shot, targetMode + 1.0 seconds. Energy drops by 20 before
    /// the projectile appears at 0.3 seconds, so with 25 energy it falls to 5.
    /// </summary>
    public virtual IEnumerator KiBlast()
    {
        control = false;
        yield return new WaitForSeconds(targetMode);
        energia -= 20;
        yield return new WaitForSeconds(0.3F);
        UnityEngine.Object.Instantiate(Weapon[weaponSelecionado], targetkiblast.transform.position, targetkiblast.transform.rotation);
        yield return new WaitForSeconds(0.7F);
        kame = false;
        control = true;
    }
    
    /// <summary>
    /// Like Cannon, it ends the transformed state on the next frame by zeroing the countdown. The
    /// area attack spawns at the player's own position one second after the energy is spent.
    /// </summary>
    public virtual IEnumerator kiexpansion()
    {
        transformcolldown = 0;
        yield return new WaitForSeconds(targetMode);
        energia -= 60;
        yield return new WaitForSeconds(1);
        UnityEngine.Object.Instantiate(kiexpansionatk, transform.position, transform.rotation);
        kiexp = false;
        rigidbody.velocity = Vector3.zero;
        yield return new WaitForSeconds(0.3F);
    }
    
    /// <summary>
    /// Sets the two combo timers at the start of each first hit. With comboanimcooldown 0.5 and
    /// combocooldown 1.5, the next hit may begin after 0.5 seconds and must come within 1.5 seconds
    /// to continue the combo. soco clears at 0.25 seconds and EmAtk after 1 second.
    /// </summary>
    public virtual IEnumerator Socoatk()
    {
        this.animation.CrossFade("ComboHaku");
        this.animation["ComboHaku"].speed = 1;
        combotime = combocooldown;
        comboanimtime = comboanimcooldown;
        yield return new WaitForSeconds(0.25F);
        UnityEngine.Object.Instantiate(socoatk, targetkiblast.transform.position, transform.rotation);
        rigidbody.velocity = Vector3.zero;
        soco = false;
        yield return new WaitForSeconds(0.25F);
        control = true;
        yield return new WaitForSeconds(0.5F);
        EmAtk = false;
    }
    
    /// <summary>
    /// soco stays set for 1.5 seconds, which blocks new attack presses and keeps Update from
    /// zeroing velocity while control is off. Turning is faster until the finishing object spawns.
    /// </summary>
    public virtual IEnumerator SocoatkFinal()
    {
        rotspeed = 7;
        combotime = combocooldown;
        comboanimtime = comboanimcooldown;
        yield return new WaitForSeconds(1);
        UnityEngine.Object.Instantiate(socoatkFinaleffect, targetkiblast.transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5F);
        UnityEngine.Object.Instantiate(socoatkFinal, transform.position, transform.rotation);
        rotspeed = 5;
        soco = false;
    }
    
    /// <summary>
    /// For one second, control is off and Stun is on, so Update holds the body still and ignores
    /// collisions between layers 8 and 11.
    /// </summary>
    public virtual IEnumerator StunHit()
    {
        control = false;
        Stun = true;
        yield return new WaitForSeconds(1);
        Stun = false;
        control = true;
    }

    /// <summary>
    /// After the startup delay, collisions between layers 8 and 9 are turned off for 2 seconds
    /// while Update drives the dash. Afterwards speed returns to 200, the body stops and those
    /// collisions are restored.
    /// </summary>
    public virtual IEnumerator ShadowStep()
    {
        yield return new WaitForSeconds(targetMode);
        Physics.IgnoreLayerCollision(8, 9, true);
        energia -= 20;
        UnityEngine.Object.Instantiate(Shadowstepobj, transform.position, transform.rotation);
        Velocidade = 300;
        yield return new WaitForSeconds(2);
        Velocidade = 200;
        shadowstep = false;
        rigidbody.velocity = Vector3.zero;
        Physics.IgnoreLayerCollision(8, 9, false);
    }
    
    /// <summary>
    /// Starts the transformed state by loading the countdown from tcTime and spawning the aura at
    /// the player's position; Update ends it when the countdown runs out.
    /// </summary>
    public virtual void Transformation()
    {
        transformcolldown = tcTime;
        UnityEngine.Object.Instantiate(aura, transform.position, transform.rotation);
        transforme = true;
    }
    
    /// <summary>
    /// Adds exactly one experience point and records the current kill count as seen, so FixedUpdate
    /// does not reward the same kills again.
    /// </summary>
    public virtual void LevelExpUp()
    {
        levelExp += 1;
        PlayerPrefs.SetInt("levelExpTrey", ((int)(levelExp)));
        inimigosmortos1 = inimigosmortos;
    }
    
    /// <summary>
    /// Resets experience to zero, raises the level by one and saves both; FixedUpdate separately
    /// caps the level at 100.
    /// </summary>
    public virtual void LevelUp()
    {
        levelExp = 0;
        PlayerPrefs.SetInt("levelExpTrey", ((int)(levelExp)));
        Level += 1;
        PlayerPrefs.SetInt("LevelTrey", ((int)(Level)));
    }
}
