/*
 * Removes the hook timdestroy seconds after it spawns, unless its Hook component has stuck by
 * then; a stuck hook is left in place.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Destroyhook : MonoBehaviour
{
    public bool naogrudou;
    public int timdestroy;

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(timdestroy);
        if( !naogrudou) {
            Object.Destroy(gameObject);
        }
    }

    public virtual void Update()
    {
        naogrudou = GetComponent<Hook>().grudou;
    }
}
