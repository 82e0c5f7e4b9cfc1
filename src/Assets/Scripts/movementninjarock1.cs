/// <summary>
/// Same chase-and-attack enemy as the other movement script, but with the enemi_Andar and
/// enemi_Jutsu clips. Confusion starts on its own when inimigovida reaches 1. Damage arrives only
/// through collisions, and a kill drops a coin without changing the shared counter. Update relies
/// on Player being present, and reads the flags that LGpos, kunay and atacar set for fixed windows.
/// Collisions set ball and bounce the enemy off named walls. A NormalAtk hit lowers inimigovida and
/// reloads confusiontime, and the countdown in Update later restores inimigovida to 2.
/// </summary>
[System.Serializable]
public class movementninjarock1 : UnityEngine.MonoBehaviour {
    public bool podeatacar;
    public int enemiesmortos;
    public UnityEngine.GameObject explosaoninja;
    public UnityEngine.GameObject doton;
    public bool kunfuma;
    public UnityEngine.GameObject AttackZetsu;
    public UnityEngine.GameObject target;
    public bool atacando;
    public bool leghtchangeposition;
    public UnityEngine.Vector3 ab;
    /// <summary>
    /// Collisions with NormalAtk take one off, PlayersAtaqueColisor sets it to 0, and reaching 1
    /// switches confusion on.
    /// </summary>
    public int inimigovida;
    public UnityEngine.Transform Player;
    public UnityEngine.GameObject Playerr;
    public UnityEngine.Transform myTransform;
    public float destinationDistance;
    public UnityEngine.Vector3 destinationPosition;
    public float moveSpeed;
    public float speed;
    public float x;
    public float xx;
    public float z;
    public UnityEngine.Vector3 loc;
    public bool ataque;
    /// <summary>
    /// Set by every collision. The next Update resizes velocity to moveSpeed * 3 in its current
    /// direction until leghtchangeposition clears it.
    /// </summary>
    public bool ball;
    public bool andardirAtena;
    public UnityEngine.GameObject[] EspCoinPrefabs;
    public UnityEngine.Vector3 velo;
    public bool confusion;
    public float confusiontime;
    public float confusiontimecooldown;
    public UnityEngine.GameObject ConfusionObj;
    /// <summary>
    /// Lets the Ground collision snap the height only on its first occurrence.
    /// </summary>
    public int t;
    public virtual void Awake() {
        Playerr = UnityEngine.GameObject.FindGameObjectWithTag("Player");
                Player = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform;
        // The walk clip sits on layer 0 and the jutsu on layer 1, so the jutsu wins while both
        // play.
        this.GetComponent<UnityEngine.Animation>()["enemi_Andar"].layer = 0;
        this.GetComponent<UnityEngine.Animation>()["enemi_Jutsu"].layer = 1;
        this.GetComponent<UnityEngine.Animation>()["enemi_Andar"].speed = 1;
    }
    /// <summary>
    /// Initial velocity toward destinationPosition. A zero result is re-aimed by the zero-velocity
    /// check in Update.
    /// </summary>
    public virtual void Start() => this.GetComponent<UnityEngine.Rigidbody>().velocity = (destinationPosition - this.transform.position).normalized * moveSpeed;
    public virtual void Update() {
        // Always true, so these comparisons behave the same as testing the flags directly.
        bool @is = true;
        velo = this.GetComponent<UnityEngine.Rigidbody>().velocity;
        enemiesmortos = UnityEngine.PlayerPrefs.GetInt("inimigosmortos");
        // During kunay the jutsu clip plays and moveSpeed is forced to 0.1 each frame.
        if (kunfuma == @is) {
            this.GetComponent<UnityEngine.Animation>().Play("enemi_Jutsu");
            moveSpeed = 0.100000001f;
        }
        // Re-aims the enemy at last frame's player position at 1.5 × moveSpeed and turns off the
        // ball rescale while LGpos or kunay run.
        if (leghtchangeposition == @is) {
            this.GetComponent<UnityEngine.Rigidbody>().velocity = (destinationPosition - this.transform.position).normalized * moveSpeed * 1.5f;
            ball = false;
        }
        if (atacando == @is)
            this.GetComponent<UnityEngine.Animation>().Play("enemi_Andar");
        // Example: from 2, one NormalAtk hit leaves 1, so confusion starts here. The enemy crawls
        // at 0.1 until confusiontime runs out, and finalconfusion then restores 2. A second hit
        // before that takes it to 0.
        if (inimigovida == 1)
            confusion = true;
        if (confusion) {
            confusiontime -= UnityEngine.Time.deltaTime;
            moveSpeed = 0.100000001f;
        }
        // Calls finalconfusion once the countdown goes negative, then parks the timer at 0 so it
        // does not fire again straight away.
        if (!(confusiontime >= 0)) {
            finalconfusion();
            confusiontime = 0;
        }
        UnityEngine.GameObject as1;
        // Drops a coin at height 7 with no rotation. Unlike MenosVida, this path leaves the
        // inimigosmortos count unchanged.
        if (inimigovida <= 0) {
            as1 = EspCoinPrefabs[UnityEngine.Random.Range(0, EspCoinPrefabs.Length)];
            UnityEngine.Object.Instantiate(as1, new UnityEngine.Vector3(this.transform.position.x, 7, this.transform.position.z), UnityEngine.Quaternion.Euler(0, 0, 0));
            UnityEngine.Object.Destroy(this.gameObject);
        }
        // The float 0.100000001f compares as not below the double 0.100000001, so only speeds
        // under the slowed value replay the walk here.
        if (!(moveSpeed >= 0.100000001)) this.GetComponent<UnityEngine.Animation>().Play("enemi_Andar");
        z = this.GetComponent<UnityEngine.Rigidbody>().velocity.z;
        UnityEngine.Vector3 velocity;
        if (ball) {
            velocity = this.GetComponent<UnityEngine.Rigidbody>().velocity.normalized * moveSpeed * 3;
            this.GetComponent<UnityEngine.Rigidbody>().velocity = velocity;
        }
        // Relaunches a stopped body toward the destination at 1.5 × moveSpeed.
        if (this.GetComponent<UnityEngine.Rigidbody>().velocity == UnityEngine.Vector3.zero)
            this.GetComponent<UnityEngine.Rigidbody>().velocity = (destinationPosition - this.transform.position).normalized * moveSpeed * 1.5f;
        // Clamp runs after the ball rescale, so it limits moveSpeed for later frames, not the
        // velocity set above.
        if (!(moveSpeed <= speed)) moveSpeed = speed;
        if (ataque && !(destinationDistance >= 50)) this.GetComponent<UnityEngine.Animation>().Play("enemi_Andar");
        if (!(moveSpeed             <= 1)) {
            this.GetComponent<UnityEngine.Animation>().Play("enemi_Andar");
            this.GetComponent<UnityEngine.Animation>()["enemi_Andar"].speed = 3;
        }
        // Unlike the Player-guarded read elsewhere, this dereferences Player directly every frame.
        loc = Player.transform.position;
        // Uses the destination from the previous frame, since destinationPosition is refreshed
        // from loc two lines later.
        destinationDistance = UnityEngine.Vector3.Distance(destinationPosition, myTransform.position);
        // Restarting atacar each frame keeps ataque true until 1 s after the enemy was last within
        // 20.
        if (!(destinationDistance >= 20)) StartCoroutine(atacar());
        // Past 30 all clips stop. The 20–30 band leaves the animation state as it is.
        if (!(destinationDistance <= 30)) this.GetComponent<UnityEngine.Animation>().Stop();
        destinationPosition = loc;
        UnityEngine.Quaternion a;
        if (Player && !object.Equals(Player.position, myTransform.position)) {
                        a = new UnityEngine.Quaternion();
                        a = UnityEngine.Quaternion.LookRotation(Player.position - myTransform.position);
            // Faces the direction of travel taken from the Rigidbody velocity.
            this.transform.rotation = UnityEngine.Quaternion.LookRotation(this.GetComponent<UnityEngine.Rigidbody>().velocity.normalized);
        }
    }
    public virtual System.Collections.IEnumerator atacar() {
        ataque = true;
        yield return new UnityEngine.WaitForSeconds(1);
        ataque = false;
    }
    /// <summary>
    /// Triggers only start behaviours here. Damage is handled solely in OnCollisionEnter.
    /// </summary>
    public virtual void OnTriggerEnter(UnityEngine.Collider hit) {
        StartCoroutine(andardirecaoatena());
        UnityEngine.Debug.Log("PaSoU");
        if (hit.name == "AreaNinjasMoverProPlayer") {
            UnityEngine.Debug.Log("Eu To na Area");
            StartCoroutine(LGpos());
        }
        // podeatacar, held by LGpos, blocks a jutsu from starting during that 0.5 s window.
        // Confusion does not block it.
        if (hit.name == "AreaNinjasJutsus" && !podeatacar) {
            UnityEngine.Debug.Log("Eu To na Area Menor");
            StartCoroutine(kunay());
        }
    }
    public virtual void OnCollisionEnter(UnityEngine.Collision collision) {
        if (collision.gameObject.tag == "PlayersAtaqueColisor") {
            UnityEngine.Debug.Log("ADADADADAD");
            inimigovida = 0;
        }
        if (collision.gameObject.tag == "NormalAtk") {
            // Every hit spawns ConfusionObj, including the one that takes inimigovida to 0.
            inimigovida--;
            confusiontime = confusiontimecooldown;
            UnityEngine.Object.Instantiate(ConfusionObj, this.transform.position, this.transform.rotation);
        }
        UnityEngine.Debug.Log("HITHIT");
        // Any collision, including walls, makes the next Update rescale speed by 3.
        ball = true;
        if (collision.gameObject.tag == "Atena")
            UnityEngine.Debug.Log("MMMMMMMMMMMMMMMMMMMMMMMMMMAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAATTTTTTTTTTTTTTTTTTTTTTTTOOOOOOOOOOOOOOOOOOUuuuuuuuuuuuuuuu");
        if (collision.gameObject.tag == "Player") {
            UnityEngine.Debug.Log("HiTou");
            ball = true;
            Hit();
        }
        // Matches the player's height once, then freezes Y position and rotations so movement
        // stays in the XZ plane.
        if (collision.gameObject.name == "Ground" && t == 0) {
            float height = Player.transform.position.y;
            UnityEngine.Vector3 position = this.transform.position;
            position.y = height;
            this.transform.position = position;
            this.GetComponent<UnityEngine.Rigidbody>().constraints = UnityEngine.RigidbodyConstraints.FreezeRotationX | UnityEngine.RigidbodyConstraints.FreezeRotationY | UnityEngine.RigidbodyConstraints.FreezePositionY | UnityEngine.RigidbodyConstraints.FreezeRotationZ;
            t = 1;
        }
        // Wall bounces: Up sets z to −30 and Down to +30, while Right and Left set x from the x or
        // xx field and add 10 to z.
        if (collision.gameObject.name == "GroundedUp") {
            this.GetComponent<UnityEngine.Rigidbody>().velocity = new UnityEngine.Vector3(this.GetComponent<UnityEngine.Rigidbody>().velocity.x, 0, -30);
            UnityEngine.Debug.Log("U");
        }
        if (collision.gameObject.name == "GroundedRight") {
            this.GetComponent<UnityEngine.Rigidbody>().velocity = new UnityEngine.Vector3(x, 0, this.GetComponent<UnityEngine.Rigidbody>().velocity.z + 10);
            UnityEngine.Debug.Log("R");
        }
        if (collision.gameObject.name == "GroundedLeft") {
            this.GetComponent<UnityEngine.Rigidbody>().velocity = new UnityEngine.Vector3(xx, 0, this.GetComponent<UnityEngine.Rigidbody>().velocity.z + 10);
            UnityEngine.Debug.Log("L");
        }
        if (collision.gameObject.name == "GroundedDown") {
            this.GetComponent<UnityEngine.Rigidbody>().velocity = new UnityEngine.Vector3(this.GetComponent<UnityEngine.Rigidbody>().velocity.x, 0, 30);
            UnityEngine.Debug.Log("D");
        }
    }
    public virtual void Ignore() {
    }
    public virtual System.Collections.IEnumerator active() {
        yield return new UnityEngine.WaitForSeconds(1);
        this.GetComponent<UnityEngine.Collider>().enabled = true;
    }
    public virtual void Hit() {
    }
    public virtual System.Collections.IEnumerator andardirecaoatena() {
        andardirAtena = true;
        yield return new UnityEngine.WaitForSeconds(0.5f);
        andardirAtena = false;
    }
    public virtual void OnDestroy() {
    }
    /// <summary>
    /// 0.5 s window of slow, player-directed steering that also holds podeatacar. Afterwards speed
    /// is restored and the flags are cleared.
    /// </summary>
    public virtual System.Collections.IEnumerator LGpos() {
        moveSpeed = 0.100000001f;
        leghtchangeposition = true;
        podeatacar = true;
        yield return new UnityEngine.WaitForSeconds(0.5f);
        moveSpeed = speed;
        yield return new UnityEngine.WaitForSeconds(0);
        leghtchangeposition = false;
        podeatacar = false;
    }
    /// <summary>
    /// Steers and slows the enemy for 1 s, spawns doton at target, then after 0.5 s more restores
    /// speed and sets ball. No confusion check applies.
    /// </summary>
    public virtual System.Collections.IEnumerator kunay() {
        kunfuma = true;
        leghtchangeposition = true;
        yield return new UnityEngine.WaitForSeconds(1);
        UnityEngine.GameObject obj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(doton, target.transform.position, target.transform.rotation);
        leghtchangeposition = false;
        yield return new UnityEngine.WaitForSeconds(0.5f);
        kunfuma = false;
        moveSpeed = speed;
        ball = true;
    }
    /// <summary>
    /// Clears confusion, gives two hits again and restores full speed.
    /// </summary>
    public virtual void finalconfusion() {
        confusion = false;
        inimigovida = 2;
        moveSpeed = speed;
    }
    /// <summary>
    /// Coin drop at height 7 that also adds one to the shared PlayerPrefs kill count.
    /// </summary>
    public virtual void MenosVida() {
        UnityEngine.GameObject as1 = EspCoinPrefabs[UnityEngine.Random.Range(0, EspCoinPrefabs.Length)];
        UnityEngine.Object.Instantiate(as1, new UnityEngine.Vector3(this.transform.position.x, 7, this.transform.position.z), UnityEngine.Quaternion.Euler(0, 0, 0));
        enemiesmortos++;
        UnityEngine.PlayerPrefs.SetInt("inimigosmortos", enemiesmortos);
    }
    public virtual void Main() {
    }
}
