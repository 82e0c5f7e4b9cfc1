/// <summary>
/// Latches onto the first Enemy-tagged collider that stays inside its trigger, storing it as
/// parentObj and setting cont to 1 so later enemies are ignored. Each frame it then follows that
/// enemy's position, and also its rotation when rot is set. Once the enemy is destroyed, this
/// object destroys itself.
/// </summary>
[System.Serializable]
public class parentcolision : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject parentObj;
    public bool rot;
    public int cont;
    public parentcolision()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        if (this.parentObj)
        {
            this.gameObject.transform.position = this.parentObj.transform.position;
        }
        if (this.rot && this.parentObj)
        {
            this.gameObject.transform.rotation = this.parentObj.transform.rotation;
        }
        // Unity's overloaded equality reports a destroyed object as null, so this fires only after
        // an enemy was caught and then destroyed.
        if (this.parentObj == null && this.cont == 1)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    public virtual void OnTriggerStay(UnityEngine.Collider collision)
    {
        if (this.cont < 1 && collision.gameObject.tag == "Enemy")
        {
            UnityEngine.Debug.Log("Ficou");
            this.parentObj = collision.gameObject;
            this.cont = 1;
        }
    }
    public virtual void Main()
    {
    }
}
