/// <summary>
/// On any collision, spawns the collisioneffect prefab at this object's own position and rotation.
/// It then destroys this object when destroy is set. The effect appears whatever was hit.
/// </summary>
[System.Serializable]
public class Armacollision : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject collisioneffect;
    public bool destroy;
    public Armacollision()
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
        if (collision.gameObject)
        {
            UnityEngine.Object.Instantiate(this.collisioneffect, this.transform.position, this.transform.rotation);
        }
        if (this.destroy)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    public virtual void Main()
    {
    }
}
