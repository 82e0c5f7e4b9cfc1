/// <summary>
/// Empty behaviour: every Unity message here is blank, so it does nothing when attached.
/// </summary>
[System.Serializable]
public class Hid : UnityEngine.MonoBehaviour
{
    public Hid()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void Main()
    {
    }
}
