using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class HorseAnim : MonoBehaviour
{
    public bool andando = false;
    public Transform smoke;
    public GUITexture callButton;
    public bool movtoPlayer = false;
    public GameObject player;
    public float speed = (float)5;
    public float rotspeed = (float)5;
    public float dist;
    public bool p = false;
    public GameObject GetObj;
    public GameObject getO;

    public virtual void Start()
    {
        callButton = GameObject.Find("CallHorseButton").guiTexture;
        player = GameObject.FindGameObjectWithTag("Player");
        animation["Horseparado"].speed = 0.3f;
        animation["Galope"].speed = (float)3;
    }

    public virtual void Update()
    {
        if( !player) {
            player = GameObject.FindGameObjectWithTag("Player");
        }

        if ( (bool)player ) { dist = Vector3.Distance(transform.position, player.transform.position); }
        if (movtoPlayer) {
            animation.CrossFade("Galope");
            animation.Stop("Horseparado");
            Vector3 direction = (player.transform.position - transform.position).normalized*speed;
            transform.position = Vector3.Lerp(transform.position, player.transform.position, speed*Time.deltaTime);
            int y = 0;
            Vector3 horsePosition = transform.position;
            horsePosition.y = y;
            transform.position = horsePosition;
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(direction), Time.deltaTime*rotspeed);
            int z = 0;
            Quaternion horseRotation = transform.rotation;
            horseRotation.z = z;
            transform.rotation = horseRotation;
            int aa = 0;
            horseRotation = transform.rotation;
            horseRotation.x = aa;
            transform.rotation = horseRotation;
        }

        if (dist < 3 ) {
            movtoPlayer = false;
            p = false;
        }

        if (dist > 3 && p ) {
            movtoPlayer = true;
        }

        if (!andando && !movtoPlayer) {
            foreach (Transform aa in  smoke)
            {
                aa.gameObject.particleEmitter.emit = false;
            }

            animation.CrossFade("Horseparado");
        }

        if (andando) {
            foreach (Transform aa in  smoke)
            {
                aa.gameObject.particleEmitter.emit = true;
            }

            animation.CrossFade("Galope");
        }

        if (Input.GetButtonDown("CallHorse")) {
            p = true;
            animation.Stop("Galope");
            CallHorse();
        }

        int b = 0;
        Touch[] touchArray = Input.touches;
        int c = touchArray.Length;
        while (b<c) {
            int a = 0;
            while (a<Input.touchCount) {
                if ( ((GUIElement)callButton.guiTexture).HitTest((Vector3)Input.GetTouch(a).position) ) { if (Input.GetTouch(a).phase == TouchPhase.Began && ((GUIElement)callButton.guiTexture).HitTest((Vector3)touchArray[b].position) ) {
                    p = true;
                    animation.Stop("Galope");
                    CallHorse();
                } }

                ++a;
            }

            ++b;
        }
    }

    public virtual void CallHorse()
    {
        movtoPlayer = true;
    }
}
