/// <summary>
/// On a collision with an Enemy-tagged object, spawns collisioneffect at the first contact point
/// with this object's rotation, and destroys target when destroy is set.
/// </summary>
[System.Serializable]
public class icecollision : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject collisioneffect;
    public UnityEngine.GameObject target;
    public bool destroy;
    public icecollision()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void OnCollisionEnter(UnityEngine.Collision collision)
    {
        // The first contact is read for every collision, before the tag is checked.
        UnityEngine.ContactPoint hit = collision.contacts[0];
        UnityEngine.Vector3 hitPoint = hit.point;
        if (collision.gameObject.tag == "Enemy")
        {
            UnityEngine.Object.Instantiate(this.collisioneffect, hitPoint, this.transform.rotation);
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
