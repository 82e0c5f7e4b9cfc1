/// <summary>
/// When this object collides with an object tagged Enemy, it spawns collisioneffect at its own
/// position and rotation. If destroy is set, it destroys the assigned target object rather than
/// itself.
/// </summary>
[System.Serializable]
public class AtksCollision : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject collisioneffect;
    public UnityEngine.GameObject target;
    public bool destroy;
    public AtksCollision()
    {
    }
    /// <summary>
    /// IgnoreLayerCollision is a global physics setting, so after any instance starts, no objects
    /// on layers 8 and 10 collide with each other.
    /// </summary>
    public virtual void Start() => UnityEngine.Physics.IgnoreLayerCollision(8, 10, true);
    public virtual void Update()
    {
    }
    public virtual void OnCollisionEnter(UnityEngine.Collision collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            UnityEngine.Object.Instantiate(this.collisioneffect, this.transform.position, this.transform.rotation);
            if (this.destroy)
            {
                UnityEngine.Object.Destroy(this.target.gameObject);
            }
        }
    }
    public virtual void Main()
    {
    }
}
