/// <summary>
/// Snaps this object to a hand target every frame. Start finds objects named HandRTarget and
/// HandLTarget, and Update copies the chosen target's position and rotation when L or R is set. If
/// both are set, R is applied second and wins.
/// </summary>
[System.Serializable]
public class FindHand : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform HandLTarget1;
    public UnityEngine.Transform HandRTarget1;
    public bool L;
    public bool R;
    public FindHand()
    {
    }
    public virtual void Start()
    {
        // Find returns null when no active object has the name, so both objects must exist and be
        // active when Start runs.
        this.HandRTarget1 = UnityEngine.GameObject.Find("HandRTarget").transform;
        this.HandLTarget1 = UnityEngine.GameObject.Find("HandLTarget").transform;
    }
    public virtual void Update()
    {
        if (this.HandLTarget1 && this.L)
        {
            this.gameObject.transform.position = this.HandLTarget1.transform.position;
            this.gameObject.transform.rotation = this.HandLTarget1.transform.rotation;
        }
        if (this.HandRTarget1 && this.R)
        {
            this.gameObject.transform.position = this.HandRTarget1.transform.position;
            this.gameObject.transform.rotation = this.HandRTarget1.transform.rotation;
        }
    }
    public virtual void Main()
    {
    }
}
