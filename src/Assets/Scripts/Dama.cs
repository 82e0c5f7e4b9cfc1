/// <summary>
/// Once tim seconds have passed after Start, spawns damaeffect a single time at target's position,
/// using this object's rotation rather than target's.
/// </summary>
[System.Serializable]
public class Dama : UnityEngine.MonoBehaviour
{
    public float tim;
    public UnityEngine.GameObject damaeffect;
    public UnityEngine.GameObject target;
    public Dama()
    {
    }
    public virtual void Start() => this.StartCoroutine_Auto(this.dama());
    public virtual void Update()
    {
    }
    public virtual System.Collections.IEnumerator dama()
    {
        yield return new UnityEngine.WaitForSeconds(this.tim);
        // target is read only after the wait, so it can move or be assigned during it.
        UnityEngine.Object.Instantiate(this.damaeffect, this.target.transform.position, this.transform.rotation);
    }
    public virtual void Main()
    {
    }
}
