/// <summary>
/// When a Player-tagged collider enters this trigger, it is stored as player. The script then
/// spawns collisioneffect, runs that object's Impact.impacto and launches it along this object's
/// forward and up axes; target is destroyed if destroy is set. While rotplayer is on, Update turns
/// player every frame.
/// </summary>
[System.Serializable]
public class AtksCollisionTrigger1 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject collisioneffect;
    public UnityEngine.GameObject target;
    public bool destroy;
    public UnityEngine.GameObject player;
    public bool rotplayer;
    public AtksCollisionTrigger1()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        if (this.rotplayer)
        {
            // Faces player opposite to this object's velocity plus its forward, e.g. velocity
            // (0,0,2) and forward (0,0,1) give a look direction of (0,0,-3). player must already
            // be set when rotplayer is on.
            this.player.transform.rotation = UnityEngine.Quaternion.LookRotation(this.rigidbody.velocity * -1 + this.transform.forward * -1);
            UnityEngine.Quaternion rotation = this.player.transform.rotation;
            // Zeroing the quaternion's z and then x components leaves only y and w, so the player
            // only turns about the vertical axis.
            rotation.z = 0;
            this.player.transform.rotation = rotation;
            rotation = this.player.transform.rotation;
            rotation.x = 0;
            this.player.transform.rotation = rotation;
        }
    }
    public virtual void OnTriggerEnter(UnityEngine.Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Stored before impacto runs, because impacto reads player.
            this.player = collision.gameObject;
            UnityEngine.Object.Instantiate(this.collisioneffect, this.transform.position, this.transform.rotation);
            this.impacto();
            if (this.destroy)
            {
                UnityEngine.Object.Destroy(this.target.gameObject);
            }
        }
    }
    public virtual void impacto()
    {
        this.player.GetComponent<Impact>().impacto();
        // Replaces, rather than adds to, the player's velocity: 15 along this object's forward
        // plus 5 along its up, e.g. (0,5,15) for an unrotated object.
        this.player.rigidbody.velocity = this.transform.forward * 15 + this.transform.up * 5;
    }
    public virtual void Main()
    {
    }
}
