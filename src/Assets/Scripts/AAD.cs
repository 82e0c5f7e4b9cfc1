/// <summary>
/// Empty MonoBehaviour; its Start, Update and Main bodies do nothing.
/// </summary>
[System.Serializable]
public class AAD : UnityEngine.MonoBehaviour
{
    public AAD()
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
