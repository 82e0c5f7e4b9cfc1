/// <summary>
/// Once tim seconds have passed after Start, spawns the Shuriken prefab a single time at
/// target[0]'s position and rotation.
/// </summary>
[System.Serializable]
public class Shuriken1 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] target;
    public UnityEngine.GameObject Shuriken;
    public float spd;
    public float tim;
    public Shuriken1() => target = new UnityEngine.GameObject[3];
    public virtual void Start() => this.StartCoroutine_Auto(this.Throw());
    public virtual void Update()
    {
    }
    public virtual System.Collections.IEnumerator Throw()
    {
        int i = 0;
        // The loop bound is fixed at 1, so only target[0] is read, whatever target's length; the
        // copy gets no velocity here.
        while (i < 1)
        {
            yield return new UnityEngine.WaitForSeconds(this.tim);
            UnityEngine.Object.Instantiate(this.Shuriken, this.target[i].transform.position, this.target[i].transform.rotation);
            i++;
        }
    }
    public virtual void Main()
    {
    }
}
