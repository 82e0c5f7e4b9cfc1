/// <summary>
/// Picks one random index at Start and, every frame, activates the stage entry with that index,
/// leaving all other entries untouched.
/// </summary>
[System.Serializable]
public class Changestage : UnityEngine.MonoBehaviour
{
    public int rand;
    public int maxrand;
    public UnityEngine.GameObject[] stage;
    public Changestage() => stage = new UnityEngine.GameObject[3];
    /// <summary>
    /// With integers, Range's upper bound is exclusive, so maxrand 3 yields 0, 1 or 2.
    /// </summary>
    public virtual void Start() => rand = UnityEngine.Random.Range(0, this.maxrand);
    public virtual void Update()
    {
        // Because this runs every Update, a chosen stage deactivated elsewhere is switched back on
        // next frame.
        if (this.rand == 0) this.stage[0].active = true;
        if (this.rand == 1) this.stage[1].active = true;
        if (this.rand == 2) this.stage[2].active = true;
        if (this.rand == 3) this.stage[3].active = true;
        if (this.rand == 4) this.stage[4].active = true;
        if (this.rand == 5) this.stage[5].active = true;
    }
    public virtual void Main()
    {
    }
}
