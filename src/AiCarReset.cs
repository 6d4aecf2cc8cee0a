/*
 * Returns an AI car to the track when it stalls or turns the wrong way, using the child transforms
 * of the object named "WayPoint Container" as a looping route. Update advances the target waypoint
 * and keeps wayPoint one step behind it as the reset spot. Ten seconds after Start, a
 * self-repeating check compares the car's positions 3 s apart. That check, and an angle above
 * MaxAngle, both end in ResetCar.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class AiCarReset : MonoBehaviour
{
	public GameObject waypointContainer;
	private Transform[] waypoints;
	private int currentWaypoint;
	public Transform wayPoint;
	public int myWayPoint;
	public float dist = 5f;
	public int angle;
	private bool reset = true;
	public int mag;
	public int MaxAngle = 90;
	// Use this for initialization
	public virtual void Start ()
	{
		// Start runs before the first Update, so the waypoint array exists by the time Update
		// indexes it.
		waypointContainer = GameObject.Find("WayPoint Container");
		this.GetWaypoints();
		StartCoroutine(this.StartReset());
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{		
		this.NavigateTowardsWaypoint();
		this.angle = (int)Vector3.Angle(this.wayPoint.transform.forward, this.transform.forward);
		// One wrong-way reset at a time.
		if (angle > MaxAngle && reset)
		{
			reset = false;
			StartCoroutine(WrongWayReset());
		}
	}
	
	public virtual void GetWaypoints ()
	{
		// The result includes the container itself; the children are packed from index 0 into an
		// array one shorter.
		var tempPoints = this.waypointContainer.GetComponentsInChildren<Transform>();
		this.waypoints = new Transform[tempPoints.Length - 1];
		var j = 0;
		foreach (Transform trans in tempPoints)
		{
			if (trans != this.waypointContainer.transform)
			{
				this.waypoints[j] = trans;
				j++;
			}
		}
	}
	
	public virtual void NavigateTowardsWaypoint ()
	{
		// The waypoint's height is replaced by the car's, so only horizontal distance counts
		// toward reaching it.
		var relativeWaypointPosition = this.transform.InverseTransformPoint(new Vector3(this.waypoints[this.currentWaypoint].position.x, this.transform.position.y, this.waypoints[this.currentWaypoint].position.z));
		// wayPoint is the last waypoint passed: with currentWaypoint 3 it is waypoints[2], and at
		// index 0 it is waypoints[0] itself.
		if (this.currentWaypoint > 0)
		{
			wayPoint = waypoints[currentWaypoint-1];
		}
		else
		{
			wayPoint = waypoints[currentWaypoint];
		}
		if (relativeWaypointPosition.magnitude < this.dist)
		{
			this.currentWaypoint++;
			this.myWayPoint++;
			// currentWaypoint wraps back to 0 after the last waypoint, while myWayPoint keeps
			// counting up.
			if (this.currentWaypoint >= this.waypoints.Length)
			{
				this.currentWaypoint = 0;
			}
		}
	}
	
	public virtual void ResetCar ()
	{			
		Debug.Log("AI_CarReset");
		this.transform.position = wayPoint.position;
		this.transform.rotation = wayPoint.rotation;
	}
	public virtual IEnumerator AutoReset (Vector3 mypos)
	{
		// Coordinates are truncated to ints, so movement within one unit is ignored: x going from
		// 12.2 to 12.9 still compares equal.
		var x = (int)mypos.x;
		var y = (int)mypos.y;
		var z = (int)mypos.z;
		yield return new WaitForSeconds(3f);
		var Newx = (int)this.transform.position.x;
		var Newy = (int)this.transform.position.y;
		var Newz = (int)this.transform.position.z;
		if (x == Newx && y == Newy && z == Newz)
		{
			ResetCar();
		}
		// The check repeats every 3 s, after a reset too.
		CheckReset();
	}
	public virtual void CheckReset ()
	{
		this.StartCoroutine(this.AutoReset(this.transform.position));
	}
	public virtual IEnumerator StartReset ()
	{
		yield return new WaitForSeconds(10f);
		this.StartCoroutine(this.AutoReset(this.transform.position));
	}
	public virtual IEnumerator WrongWayReset ()
	{
		yield return new WaitForSeconds(2f);
		ResetCar();
		reset = true;
	}
	// A deactivated car loses its coroutines; the wrong-way reset is armed again.
	public virtual void OnEnable ()
	{
		reset = true;
	}
}
