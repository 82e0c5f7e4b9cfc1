/// <summary>
/// Drives one enemy. Each frame it steers its rigidbody toward where the Player was last frame,
/// chooses animations from moveSpeed and counts its death in PlayerPrefs. Short coroutines set
/// flags that change the steering: LGpos almost stops it and then restores speed, and KiBlast plays
/// a throw and spawns Kiblast at target. Collisions with named ground objects knock it back. The
/// enemy dies when inimigovida is 0, which a PlayersAtaqueColisor hit sets. Awake must run before
/// Start, which reads Playerr.
/// </summary>
[System.Serializable]
public class Enemi4 : UnityEngine.MonoBehaviour
{
    public int inimigovida;
    /// <summary>
    /// True while LGpos runs; while it is set, entering AreaNinjasMoverProPlayer does not start
    /// KiBlast.
    /// </summary>
    public bool podeatacar;
    /// <summary>
    /// Local copy of the PlayerPrefs inimigosmortos count, re-read every Update and incremented by
    /// MenosVida.
    /// </summary>
    public int enemiesmortos;
    public UnityEngine.GameObject explosao;
    public UnityEngine.GameObject Kiblast;
    public UnityEngine.GameObject Attack;
    public UnityEngine.GameObject target;
    public bool atacando;
    public bool leghtchangeposition;
    public bool olharplayer;
    public UnityEngine.Vector3 ab;
    public UnityEngine.Transform Player;
    public UnityEngine.GameObject Playerr;
    public UnityEngine.Transform myTransform;
    public float destinationDistance;
    /// <summary>
    /// The Player's position from the previous Update; every velocity assignment in Update steers
    /// toward it.
    /// </summary>
    public UnityEngine.Vector3 destinationPosition;
    /// <summary>
    /// Capped at 5 each Update; below 1 selects the combat pose and 5 selects the walk animation.
    /// </summary>
    public float moveSpeed;
    public float x;
    public float xx;
    public float z;
    public UnityEngine.Vector3 loc;
    public bool ataque;
    public bool attackanim;
    /// <summary>
    /// When set, Update rescales the velocity to three times moveSpeed along its current direction.
    /// </summary>
    public bool ball;
    public bool anadardirPlayer;
    public UnityEngine.GameObject[] EspCoinPrefabs;
    public Enemi4()
    {
    }
    public virtual void Awake()
    {
        // Higher layers take priority, so ShurikenTrow on layer 3 plays over the walk and the
        // combat pose.
        this.animation["andar_001"].layer = 0;
        this.animation["CombatPose_004"].layer = 1;
        this.animation["ShurikenTrow"].layer = 3;
        this.animation["ShurikenTrow"].speed = 1.7f;
        // Start reads this, so a Player-tagged object must exist when Awake runs.
        this.Playerr = UnityEngine.GameObject.FindGameObjectWithTag("Player");
    }
    public virtual void Start()
    {
        // Places the enemy 0.01 above the player's height.
        float height = this.Playerr.transform.position.y + 0.01f;
        UnityEngine.Vector3 position = this.transform.position;
        position.y = height;
        this.transform.position = position;
        // Initial push toward destinationPosition, which still holds its Inspector value here;
        // normalizing makes the speed equal moveSpeed.
        this.rigidbody.velocity = (this.destinationPosition - this.transform.position).normalized * this.moveSpeed;
    }
    public virtual void Update()
    {
        // Re-reading the shared count each frame lets MenosVida add to the latest total, so two
        // enemies dying in one frame both get counted.
        this.enemiesmortos = UnityEngine.PlayerPrefs.GetInt("inimigosmortos");
        // Base steering speed is 1.5 times moveSpeed, e.g. 7.5 at moveSpeed 5; the blocks below
        // can overwrite it.
        this.rigidbody.velocity = (this.destinationPosition - this.transform.position).normalized * this.moveSpeed * 1.5f;
        this.transform.rotation = UnityEngine.Quaternion.LookRotation(this.rigidbody.velocity.normalized);
        if (this.leghtchangeposition == true)
        {
            this.rigidbody.velocity = (this.destinationPosition - this.transform.position).normalized * this.moveSpeed * 1.5f;
            this.ball = false;
        }
        if (this.olharplayer)
        {
            // While olharplayer is set, the speed toward the target rises to 5 times moveSpeed,
            // e.g. 25.
            this.rigidbody.velocity = (this.destinationPosition - this.transform.position).normalized * this.moveSpeed * 5;
            this.ball = false;
        }
        if (this.atacando == true)
        {
        }
        if (this.anadardirPlayer == true)
        {
        }
        if (this.attackanim == true)
        {
            // During the throw, ShurikenTrow is forced and moveSpeed drops to 0.1, so the check
            // below also cross-fades to the combat pose.
            this.animation.Play("ShurikenTrow");
            this.moveSpeed = 0.1f;
        }
        UnityEngine.GameObject clon;
        // Only exactly 0 triggers death; OnCollisionEnter sets this on a PlayersAtaqueColisor hit.
        if (this.inimigovida == 0)
        {
            // Any index from 0 to Length-1 can be picked, e.g. 0, 1 or 2 for three prefabs.
            clon = this.EspCoinPrefabs[UnityEngine.Random.Range(0, this.EspCoinPrefabs.Length)];
            UnityEngine.Object.Instantiate(clon, this.transform.position, this.transform.rotation);
            // The kill is counted before Destroy; Destroy takes effect after this frame, so the
            // rest of Update still runs.
            this.MenosVida();
            UnityEngine.Object.Destroy(this.gameObject);
        }
        // Below 1 the combat pose plays and at 5 or more the walk plays at triple speed; between 1
        // and 5 neither call runs and the current clip continues.
        if (!(this.moveSpeed >= 1))
        {
            this.animation.CrossFade("CombatPose_004");
        }
        if (!(this.moveSpeed < 5))
        {
            this.animation.CrossFade("andar_001");
            this.animation["andar_001"].speed = 3;
        }
        this.z = this.rigidbody.velocity.z;
        // Keeps the current direction but sets the speed to 3 times moveSpeed, e.g. 15,
        // overwriting the steering above.
        if (this.ball)
        {
            UnityEngine.Vector3 ab;
            ab = this.rigidbody.velocity.normalized * this.moveSpeed * 3;
            this.rigidbody.velocity = ab;
        }
        // The cap comes after this frame's velocity was set, so a larger value affects that one
        // frame.
        if (!(this.moveSpeed <= 5))
        {
            this.moveSpeed = 5;
        }
        // Looked up every frame, so a replaced Player object is followed.
        this.Player = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform;
        if (this.ataque && !(this.destinationDistance >= 50f))
        {
        }
        this.loc = this.Player.transform.position;
        if (!(this.destinationDistance <= 20f))
        {
        }
        // Distance from myTransform, which must be assigned in the Inspector, to the player's
        // position in the previous frame.
        this.destinationDistance = UnityEngine.Vector3.Distance(this.destinationPosition, this.myTransform.position);
        if (!(this.destinationDistance >= 20f))
        {
            // Restarted every frame while closer than 20 units; the runs overlap, so ataque stays
            // true.
            this.StartCoroutine_Auto(this.atacar());
        }
        else if (!(this.destinationDistance <= 20f))
        {
        }
        if (!(this.destinationDistance <= 150f))
        {
        }
        // Updated last, so the next frame steers to where the player is now, one frame behind.
        this.destinationPosition = this.loc;
        UnityEngine.Vector3 a = this.loc;
    }
    public virtual System.Collections.IEnumerator atacar()
    {
        this.ataque = true;
        yield return new UnityEngine.WaitForSeconds(1);
        this.ataque = false;
    }
    public virtual void OnTriggerEnter(UnityEngine.Collider hit)
    {
        // Every trigger entry starts andardirecaoplayer and logs, before the name checks below.
        this.StartCoroutine_Auto(this.andardirecaoplayer());
        this.Ignore();
        UnityEngine.Debug.Log("PaSoU");
        if (hit.name == "AreaNinjasJutsus")
        {
            UnityEngine.Debug.Log("Eu To na Area");
            // LGpos sets podeatacar, so an entry into AreaNinjasMoverProPlayer during its 0.5 s
            // wait does not start KiBlast.
            this.StartCoroutine_Auto(this.LGpos());
        }
        if (hit.name == "AreaNinjasMoverProPlayer" && !this.podeatacar)
        {
            UnityEngine.Debug.Log("Eu To na Area Menor");
            this.StartCoroutine_Auto(this.KiBlast());
        }
    }
    public virtual void OnCollisionEnter(UnityEngine.Collision collision)
    {
        if (collision.gameObject.tag == "PlayersAtaqueColisor")
        {
            // Death is handled in the next Update, not here.
            this.inimigovida = 0;
        }
        UnityEngine.Debug.Log("HITHIT");
        // Every collision, whatever it hits, turns on the ball speed-up.
        this.ball = true;
        if (collision.gameObject.tag == "Atena")
            UnityEngine.Debug.Log("MMMMMMMMMMMMMMMMMMMMMMMMMMAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAATTTTTTTTTTTTTTTTTTTTTTTTOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOuuuuuuuuuuuuuuuuuuuuuuuuuu");
        if (collision.gameObject.tag == "Player")
        {
            UnityEngine.Debug.Log("HiTou");
            this.ball = true;
            this.StartCoroutine_Auto(this.Hit());
        }
        if (collision.gameObject.name == "GroundedUp")
        {
            // GroundedUp and GroundedDown set the z velocity to -30 or +30 and zero the y
            // velocity, keeping x.
            this.rigidbody.velocity = new UnityEngine.Vector3(this.rigidbody.velocity.x, 0, -30);
            UnityEngine.Debug.Log("U");
        }
        if (collision.gameObject.name == "GroundedRight")
        {
            // GroundedRight and GroundedLeft replace x with the x or xx field, zero y and add 10
            // to z.
            this.rigidbody.velocity = new UnityEngine.Vector3(this.x, 0, this.rigidbody.velocity.z + 10);
            UnityEngine.Debug.Log("R");
        }
        if (collision.gameObject.name == "GroundedLeft")
        {
            this.rigidbody.velocity = new UnityEngine.Vector3(this.xx, 0, this.rigidbody.velocity.z + 10);
            UnityEngine.Debug.Log("L");
        }
        if (collision.gameObject.name == "GroundedDown")
        {
            this.rigidbody.velocity = new UnityEngine.Vector3(this.rigidbody.velocity.x, 0, 30);
            UnityEngine.Debug.Log("D");
        }
        if (collision.gameObject.name == "Kiblast(Clone)")
        {
            // Hit by a Kiblast clone: velocity becomes 2 units along the projectile's forward.
            this.rigidbody.velocity = collision.transform.forward * 2;
            UnityEngine.Debug.Log("aaaahhh");
        }
    }
    public virtual void Ignore()
    {
    }
    public virtual System.Collections.IEnumerator active()
    {
        yield return new UnityEngine.WaitForSeconds(3);
        this.collider.enabled = true;
    }
    public virtual System.Collections.IEnumerator Hit()
    {
        // Stays true for 5 s after a Player collision; with overlapping runs, the earliest to
        // finish clears it.
        this.atacando = true;
        yield return new UnityEngine.WaitForSeconds(5);
        this.atacando = false;
    }
    public virtual System.Collections.IEnumerator andardirecaoplayer()
    {
        this.anadardirPlayer = true;
        yield return new UnityEngine.WaitForSeconds(0.5f);
        this.anadardirPlayer = false;
    }
    public virtual void OnDestroy()
    {
    }
    public virtual System.Collections.IEnumerator LGpos()
    {
        // Almost stops the enemy for 0.5 s, then sets speed 5; the zero wait clears the flags on a
        // later frame.
        this.moveSpeed = 0.1f;
        this.leghtchangeposition = true;
        this.podeatacar = true;
        yield return new UnityEngine.WaitForSeconds(0.5f);
        this.moveSpeed = 5;
        yield return new UnityEngine.WaitForSeconds(0);
        this.leghtchangeposition = false;
        this.podeatacar = false;
    }
    public virtual System.Collections.IEnumerator KiBlast()
    {
        // attackanim makes Update play ShurikenTrow and hold moveSpeed at 0.1 until the flag
        // clears 2 s later.
        this.attackanim = true;
        yield return new UnityEngine.WaitForSeconds(1);
        UnityEngine.GameObject clone;
        // Spawns at target, an assigned object, not at the enemy itself.
        clone = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.Kiblast, this.target.transform.position, this.target.transform.rotation);
        clone.transform.position = this.target.transform.position;
        // The default ForceMode.Force applies 100 over one physics step, so the push depends on
        // the clone's mass.
        clone.rigidbody.AddForce(clone.transform.forward * 100);
        this.olharplayer = false;
        yield return new UnityEngine.WaitForSeconds(1);
        // Rotate is relative: it turns by the quaternion's y component plus 30 degrees, so between
        // 29 and 31 degrees.
        this.transform.Rotate(0, this.transform.rotation.y + 30, 0);
        this.attackanim = false;
        this.moveSpeed = 5;
        // The next Update then scales velocity to 15 along its direction, since moveSpeed is 5.
        this.ball = true;
    }
    public virtual void MenosVida()
    {
        // Adds one to the count read this frame and writes it back under the key inimigosmortos.
        this.enemiesmortos++;
        UnityEngine.PlayerPrefs.SetInt("inimigosmortos", this.enemiesmortos);
    }
    public virtual void Main()
    {
    }
}
