/// <summary>
/// Follows the first Enemy-tagged collider that stays in its trigger, as parentcolision does. If no
/// enemy has been caught 0.2 s after Start, this object destroys itself.
/// </summary>
[System.Serializable]
public class parentcolisionconfu : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject parentObj;
    public bool rot;
    public int cont;
    public parentcolisionconfu()
    {
    }
    public virtual void Start() => this.StartCoroutine_Auto(this.destruir());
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
        // Reached only after a catch, when the caught enemy is destroyed; Unity's equality reports
        // it as null.
        if (this.parentObj == null && this.cont == 1)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    public virtual void OnTriggerStay(UnityEngine.Collider collision)
    {
        // cont below 1 means no enemy is held yet; once it is set to 1, other enemies are ignored.
        if (this.cont < 1 && collision.gameObject.tag == "Enemy")
        {
            UnityEngine.Debug.Log("Ficou");
            this.parentObj = collision.gameObject;
            this.cont = 1;
        }
    }
    public virtual System.Collections.IEnumerator destruir()
    {
        yield return new UnityEngine.WaitForSeconds(0.2f);
        // With no catch, cont is still 0 and Update never destroys this object, so this check
        // removes a miss.
        if (this.parentObj == null)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    public virtual void Main()
    {
    }
}
