/*
 * At start, spawns one copy of indicador at this object's position and rotation.
 */
using UnityEngine;

[System.Serializable]
public class InstaciarIndicador : MonoBehaviour
{
    public GameObject indicador;

    public virtual void Start()
    {
        Object.Instantiate(indicador, transform.position, transform.rotation);
    }

    public virtual void Update()
    {
    }
}
