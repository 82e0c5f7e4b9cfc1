/// <summary>
/// Each physics step reads inimigosmortos from the GameOverRecordResult on GameOver and shows the
/// matching imgsC texture in classe. The checks run in rising order, and each match overwrites the
/// one before, so the highest threshold met wins: 60 kills gives imgsC[3], 150 or more gives
/// imgsC[6]. imgsC needs at least seven entries.
/// </summary>
[System.Serializable]
public class GameOverClassResult : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject GameOver;
    public int inimigosmortos;
    public UnityEngine.GUITexture classe;
    public UnityEngine.Texture[] imgsC;
    public GameOverClassResult()
    {
    }
    public virtual void FixedUpdate()
    {
        this.inimigosmortos = ((GameOverRecordResult)this.GameOver.GetComponent(typeof(GameOverRecordResult))).inimigosmortos;
        if (this.inimigosmortos < 10)
        {
            this.classe.texture = this.imgsC[0];
        }
        if (this.inimigosmortos >= 10)
        {
            this.classe.texture = this.imgsC[1];
        }
        if (this.inimigosmortos >= 25)
        {
            this.classe.texture = this.imgsC[2];
        }
        if (this.inimigosmortos >= 50)
        {
            this.classe.texture = this.imgsC[3];
        }
        if (this.inimigosmortos >= 75)
        {
            this.classe.texture = this.imgsC[4];
        }
        if (this.inimigosmortos >= 100)
        {
            this.classe.texture = this.imgsC[5];
        }
        if (this.inimigosmortos >= 150)
        {
            this.classe.texture = this.imgsC[6];
        }
    }
    public virtual void Main()
    {
    }
}
