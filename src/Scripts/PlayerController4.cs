/*
 * Moves a character toward the last ground point clicked with the left mouse button, snaps its
 * height to the ground below it, and attacks when a ray cast forward from target hits an
 * Enemy-tagged collider. Update picks the destination, then moves and turns the transform. The
 * Ataack coroutine clears EmAtk after spawning Obj, so only one attack runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController4 : MonoBehaviour
{
	public float PlayerSpeed;
	
	public Vector3 vel;
	
	public Animation anim;
	public float animspeed;
	public Vector3 pos;
	public float dist;
	public LayerMask myLayerMask;
	public float MaxRay;
	public Transform target;
	public bool EmAtk;
	public GameObject Obj;
	public Quaternion rot;
	
	public void Start ()
	{
		anim = gameObject.GetComponent<Animation>();
		// Run is on layer 1 and Atk on layer 2, so the attack clip overrides the run clip while
		// both play.
		anim["Run"].speed = animspeed;
		anim["Run"].layer = 1;
		anim["Atk"].layer = 2;
	}
	
	public void Update ()
	{
		vel = rigidbody.velocity;
		var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		var hit = new RaycastHit();
		
		Debug.DrawRay(target.transform.position, target.transform.forward * MaxRay,  Color.red);
		
		// EmAtk skips the enemy check until Ataack clears it, so the coroutine is not started
		// again every frame of an attack.
		if(EmAtk == false)
		if (Physics.Raycast(target.transform.position, target.transform.forward, out hit, MaxRay))
		{
			
			if(hit.collider.gameObject.tag == "Enemy")
			{
				Debug.Log("animo");
				StartCoroutine(Ataack());
				EmAtk = true;
				
			}
		}
		
		// While no attack runs, velocity is zeroed each frame, so only the lunge in Ataack moves
		// the body through physics; walking moves the transform directly.
		if(EmAtk == false)
		rigidbody.velocity = Vector3.zero;
		
		//Ground
			
		Debug.DrawRay(transform.position, transform.up * -3,  Color.yellow);
		
		// Within 3 units below and on myLayerMask, a Ground hit's y replaces the body's y.
		if(Physics.Raycast(transform.position, transform.up * -3, out hit, 3, myLayerMask))
		{
			if(hit.collider.gameObject.tag == "Ground")
			{
				var y = hit.point.y;
    			var temp = transform.position;
				temp.y = y;
				transform.position = temp;
			}
		}
		
		//Click
		if(Input.GetMouseButton(0))
		{
			Debug.DrawLine(ray.origin, hit.point);
				
			if(Physics.Raycast(ray,out hit,100,myLayerMask))
			
			{
				if(hit.collider.gameObject.tag == "Ground")
				{
					pos = hit.point;
					rot = hit.transform.rotation;
				}
			}
		}
		
		dist = Vector3.Distance(pos, transform.position);
		
		
		// A dist of exactly 1 takes neither branch.
		if (dist > 1)
		{
			anim.Play("Run");
			
			transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * PlayerSpeed);
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(pos - transform.position), Time.deltaTime * PlayerSpeed);
		}
		
		if (dist < 1)
		{
			dist = 0;
			transform.position = pos;			
		}
	}
	
	
	public IEnumerator Ataack ()
	{
		Debug.Log("animaa");
		
		anim.Play("Atk");
		
		gameObject.GetComponent<Rigidbody>().velocity = transform.forward * 10;
		
		// Obj spawns halfway through the default clip; for example, a 1.2 s clip waits 0.6 s.
		yield return new WaitForSeconds(anim.clip.length/2);
		
		Instantiate(Obj, transform.position, transform.rotation);
		EmAtk = false;
		
		
	}
		
}
