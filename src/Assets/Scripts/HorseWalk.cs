/*
 * Plays the horse's step sound on a repeating cycle of about 0.3 seconds while the horse is
 * walking or heading to the player.
 */
using UnityEngine;

[System.Serializable]
public class HorseWalk : MonoBehaviour
{
    public float tim1 = 0;
    public bool tocar = false;
    public AudioSource audio1;
    public GameObject horse;
    public bool func = false;
    public bool func1 = false;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        tim1 += Time.deltaTime;
        func = ((HorseAnim)horse.GetComponent(typeof(HorseAnim))).andando;
        func1 = ((HorseAnim)horse.GetComponent(typeof(HorseAnim))).movtoPlayer;
        if (func || func1 ) {
            // tocar turns off at tim1 ≤ 0.1 and on once tim1 passes 0.2, and the timer restarts
            // after 0.3. The timer keeps running when the horse is still.
            if (!(tim1 > 0.1f )) {
                tocar = false;
            }

            if (!(tim1 <= 0.2f )) {
                tocar = true;
            }

            if (!(tim1 <= 0.3f )) {
                tim1 = 0;
            }

            if (tocar && !audio1.isPlaying ) {
                audio1.Play();
            }
        }
    }
}
