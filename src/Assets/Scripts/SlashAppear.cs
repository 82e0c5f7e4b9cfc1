/// <summary>
/// Once tim seconds have passed after Start, spawns the Shuriken prefab a single time at target's
/// position and rotation. No velocity is set, so any motion must come from the prefab.
/// </summary>
[System.Serializable]
public class SlashAppear : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject target;
    public UnityEngine.GameObject Shuriken;
    public float spd;
    public float tim;
    public SlashAppear()
    {
    }
    public virtual void Start() => this.StartCoroutine_Auto(this.Throw());
    public virtual void Update()
    {
    }
    public virtual System.Collections.IEnumerator Throw()
    {
        yield return new UnityEngine.WaitForSeconds(this.tim);
        UnityEngine.Object.Instantiate(this.Shuriken, this.target.transform.position, this.target.transform.rotation);
    }
    public virtual void Main()
    {
    }
}
