/*
 * Spins this object each frame at xrot, yrot and zrot degrees per second about its local axes.
 */
using UnityEngine;

public class rotateobjct : MonoBehaviour {

public int xrot = 0;
public int yrot = 0;
public int zrot = 0;

public void Start () {

}

public void Update () {
transform.Rotate ((xrot * Time.deltaTime), (yrot * Time.deltaTime), (zrot * Time.deltaTime));
}
}
