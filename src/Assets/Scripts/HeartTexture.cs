/*
 * Each frame shows arb[0] or arb[1] on HeartGUI according to cheio.
 */
using UnityEngine;

public class HeartTexture : MonoBehaviour {

    public int cheio;
    public Texture[] arb = new Texture[2];
    public GUITexture HeartGUI;

    void  Start ()
    {
    }
    
    void  Update ()
    {
        if (cheio == 1) HeartGUI.texture = arb[1];
        // Values other than 0 or 1 keep the current texture.
        if (cheio == 0) HeartGUI.texture = arb[0];
    }
}
