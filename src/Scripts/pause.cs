/*
 * Pauses and resumes play from clicks on GUI textures. The pause texture toggles Time.timeScale
 * between 0 and 1 and shows the paused label and buttons; those buttons load "menu" or resume.
 */
using UnityEngine;

public class pause : MonoBehaviour {
public bool paused = false;
public GUITexture BotaoPause;
public GameObject Pausedtext;
public GameObject Player;
public GUITexture Menub;
public GUITexture Returnb;

public void Awake(){
	Screen.sleepTimeout = -1;
	Pausedtext.active = false;
	Menub.active = false;
	Returnb.active = false;
}

public void Start () {
}

public void Update () {
// Update still runs at timeScale 0, so clicks are read while paused. The else stops one click from
// both pausing and unpausing.
if (Input.GetMouseButtonDown (0) && BotaoPause.HitTest (Input.mousePosition) && paused == false) {
	paused = true;
	Pausedtext.active = true;
	Menub.active = true;
	Returnb.active = true;
	PauseTime ();
}
else if (Input.GetMouseButtonDown (0) && BotaoPause.HitTest (Input.mousePosition) && paused == true) {
	paused = false;
	Pausedtext. active = false;
	Menub.active = false;
	Returnb.active = false;
	Time.timeScale = 1;
	}

if (Input.GetMouseButtonDown (0) && Menub.HitTest (Input.mousePosition) && Menub.active == true) {
	Application.LoadLevel("menu");
	// timeScale is global and survives scene loads, so it is reset here.
	Time.timeScale = 1;
	}

if (Input.GetMouseButtonDown (0) && Returnb.HitTest (Input.mousePosition) && paused == true && Returnb.active == true) {
	paused = false;
	Pausedtext.active = false;
	Menub.active = false;
	Returnb.active = false;
	Time.timeScale = 1;
	}

}

public void PauseTime(){
	Time.timeScale = 0;
}
}
