/// <summary>
/// Raises this object by deltaTime divided by tim each frame and clamps its height at limit. For
/// example, tim 2 climbs 0.5 units per second, and once y passes limit it is set back to limit.
/// </summary>
[System.Serializable]
public class Iceup : UnityEngine.MonoBehaviour
{
    public float tim;
    public float limit;
    public Iceup()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        float height = this.transform.position.y + UnityEngine.Time.deltaTime / this.tim;
        UnityEngine.Vector3 position = this.transform.position;
        position.y = height;
        this.transform.position = position;
        if (!(this.transform.position.y <= this.limit))
        {
            position = this.transform.position;
            position.y = this.limit;
            this.transform.position = position;
        }
    }
    public virtual void Main()
    {
    }
}
