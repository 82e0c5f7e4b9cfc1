/// <summary>
/// Each frame copies speed into the CameraAction animation state, so a change to speed at runtime
/// changes the playback rate at once.
/// </summary>
[System.Serializable]
public class CameraBeginanimation : UnityEngine.MonoBehaviour
{
    public float speed;
    public CameraBeginanimation()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Update() => this.animation["CameraAction"].speed = this.speed;
    public virtual void move()
    {
    }
    public virtual void Main()
    {
    }
}
