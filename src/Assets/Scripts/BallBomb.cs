/// <summary>
/// Timed self-destruct: Start launches destroi, which waits tim seconds, spawns Explosionobj at
/// this object's pose and then destroys this object.
/// </summary>
[System.Serializable]
public class BallBomb : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Explosionobj;
    public float tim;
    public BallBomb()
    {
    }
    public virtual void Start() => this.StartCoroutine_Auto(this.destroi());
    public virtual void Update()
    {
    }
    public virtual System.Collections.IEnumerator destroi()
    {
        yield return new UnityEngine.WaitForSeconds(this.tim);
        UnityEngine.Object.Instantiate(this.Explosionobj, this.transform.position, this.transform.rotation);
        // Destroying the object also ends this coroutine, which already has no further steps.
        UnityEngine.Object.Destroy(this.gameObject);
    }
    public virtual void Main()
    {
    }
}
