/// <summary>
/// Fires projeteis copies of the Shuriken prefab, one every tim seconds. Each copy spawns at
/// target[i]'s pose and gets velocity spd along this object's forward. projeteis must not exceed
/// target's length, which is three unless set in the Inspector.
/// </summary>
[System.Serializable]
public class IceLances : UnityEngine.MonoBehaviour
{
    public int projeteis;
    public UnityEngine.GameObject[] target;
    public UnityEngine.GameObject Shuriken;
    public float spd;
    public float tim;
    public IceLances() => target = new UnityEngine.GameObject[3];
    public virtual void Start() => this.StartCoroutine_Auto(this.Throw());
    public virtual void Update()
    {
    }
    public virtual System.Collections.IEnumerator Throw()
    {
        int i = 0;
        while (i < this.projeteis)
        {
            yield return new UnityEngine.WaitForSeconds(this.tim);
            UnityEngine.GameObject shuri = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.Shuriken, this.target[i].transform.position, this.target[i].transform.rotation);
            // The direction comes from this object's forward, not from target[i], so every copy
            // flies the same way unless this object turns.
            shuri.rigidbody.velocity = this.transform.forward * this.spd;
            i++;
        }
    }
    public virtual void Main()
    {
    }
}
