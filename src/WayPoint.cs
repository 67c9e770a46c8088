/*
 * Moves a horse forward after a five-second start delay. Except for the player's horse in racing
 * mode, it also picks a new random speed every three seconds. Update drives the motion by
 * translating along the local forward axis while runhorse is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WayPoint : MonoBehaviour 
{
	public Transform[] waypoint;
	public float pauseDuration;
	private float curTime;
	public float patrolSpeed = 3f;
	private int currentWaypoint;
	private CharacterController character;
	public bool loop = true;
	public bool runhorse=false;
	private int currentCamera;
	public float dampingLook = 6f;

	IEnumerator Start () 
	{
			runhorse=false;
			// runhorse stays false during the delay, so Update keeps the horse still.
			yield return new WaitForSeconds(5.0f);
			runhorse=true;
				character = GetComponent<CharacterController>();
				StartCoroutine(run());

			GetComponent<Animation>().Play("run");
	}

	void Update() 
	{
		if(runhorse)
		{
			transform.Translate(0,0,patrolSpeed*Time.deltaTime);
		}
	}
	/// <summary>
	/// Steers on the horizontal plane toward the current waypoint. Within 0.5 units it waits
	/// pauseDuration, treating curTime 0 as not waiting, then moves on to the next waypoint.
	/// </summary>
	void patrol()
	{
			Vector3 target = waypoint[currentWaypoint].position;
			target.y=transform.position.y;
			Vector3 moveDirection = target - transform.position;
			if(moveDirection.magnitude < 0.5f)
			{
				if(curTime == 0)
						curTime = Time.time;
				if(Time.time - curTime >= pauseDuration)
				{
					Debug.Log("Game Object name"+gameObject.name);
					currentWaypoint++;
					Debug.Log(""+currentWaypoint);
					curTime=0;
				}
			}
			else
			{
				character.Move( moveDirection.normalized * patrolSpeed * Time.deltaTime );
			}
	}
	IEnumerator run()
	{
		Debug.Log("Run Called !");
	
		if(gameObject.name.Contains(""+GameManager.Instance.HourseNumber)  && GameManager.Instance.isracingmood)
		{
			
		}
		else
		{
			// The int overload of Random.Range excludes its maximum, so the speed is 90 to 99.
			patrolSpeed =Random.Range(90,100);
		}
		yield return new WaitForSeconds(3.0f);
		StartCoroutine(run());
		
	}
	
	IEnumerator cameraChange()
	{
		Debug.Log("cameraChange Called !");
		yield return new WaitForSeconds(6.0f);
		currentCamera++;
		Debug.Log("Camera NUm"+currentCamera);
		StartCoroutine("cameraChange");
	}

	void OnDrawGizmos() 
	{
		Gizmos.color = Color.red;

		for (int i = 0; i < waypoint.Length; ++i)
		{
		Vector3 pos = waypoint[i].position;
		if (i > 0)
		{
		    Vector3 prev = waypoint[i - 1].position;
		    Gizmos.DrawLine(prev, pos);
		   }
	   }
	}
}
