/// <summary>
/// Matches the entering object by the name Nuca instead of by tag. On a match it spawns
/// collisioneffect here and destroys target when destroy is set.
/// </summary>
[System.Serializable]
public class AtksCollisionTrigger2 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject collisioneffect;
    public UnityEngine.GameObject target;
    public bool destroy;
    public AtksCollisionTrigger2()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void OnTriggerEnter(UnityEngine.Collider collision)
    {
        // Name matching is exact, so an instantiated copy, which Unity names with a (Clone)
        // suffix, does not match.
        if (collision.gameObject.name == "Nuca")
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
