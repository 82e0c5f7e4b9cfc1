/// <summary>
/// Spawns the aio prefab once for each target entry, tim seconds apart. Each copy appears at
/// target[i]'s pose with velocity spd along this object's forward.
/// </summary>
[System.Serializable]
public class Shuriken : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] target;
    public UnityEngine.GameObject aio;
    public float spd;
    public float tim;
    public Shuriken() => target = new UnityEngine.GameObject[3];
    public virtual void Start() => this.StartCoroutine_Auto(this.Throw());
    public virtual void Update()
    {
    }
    public virtual System.Collections.IEnumerator Throw()
    {
        int i = 0;
        while (i < this.target.Length)
        {
            yield return new UnityEngine.WaitForSeconds(this.tim);
            UnityEngine.GameObject shuri = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.aio, this.target[i].transform.position, this.target[i].transform.rotation);
            // Forward is read at each spawn, so if this object turns between throws, later copies
            // fly in the new direction.
            shuri.rigidbody.velocity = this.transform.forward * this.spd;
            i++;
        }
    }
    public virtual void Main()
    {
    }
}
