/*
 * Tracks a car's progress around the waypoints under "WayPoint Container". WrongWayHUD is shown in
 * every frame where the car faces more than MaxAngle degrees away from the last waypoint passed. A
 * horizontal distance under dist advances the target, and wayPoint trails one index behind it.
 * ResetCar moves the car onto wayPoint's position and rotation, then ignores further calls for 4
 * s.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class CarResetAndWrongWay : MonoBehaviour
{
	public GameObject waypointContainer;
	private Transform[] waypoints;
	private int currentWaypoint;
	public Transform wayPoint;
	public int myWayPoint;
	public float dist = 5f;
	public int angle;
	public GameObject WrongWayHUD;
	private bool reset = true;
	public int mag;
	public int MaxAngle = 90;
	// Use this for initialization
	public virtual void Start ()
	{
		waypointContainer = GameObject.Find("WayPoint Container");
		this.GetWaypoints();
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{		
		this.NavigateTowardsWaypoint();
		// The angle is computed after navigation, so wayPoint is already assigned on the first
		// frame.
		this.angle = (int)Vector3.Angle(this.wayPoint.transform.forward, this.transform.forward);
		if (angle > MaxAngle)
		{
			WrongWayHUD.SetActive(true);
		}
		else
		{
			WrongWayHUD.SetActive(false);
		}
	}
	
	public virtual void GetWaypoints ()
	{
		var tempPoints = this.waypointContainer.GetComponentsInChildren<Transform>();
		// The result includes the container itself; the children are packed from index 0 into an
		// array one shorter.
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
		var relativeWaypointPosition = this.transform.InverseTransformPoint(new Vector3(this.waypoints[this.currentWaypoint].position.x, this.transform.position.y, this.waypoints[this.currentWaypoint].position.z));
		if (this.currentWaypoint > 0)
		{
			wayPoint = waypoints[currentWaypoint-1];
		}
		else
		{
			wayPoint = waypoints[currentWaypoint];
		}
		// mag holds the truncated horizontal distance to the target, so 7.8 becomes 7.
		mag = (int)relativeWaypointPosition.magnitude;
		if (relativeWaypointPosition.magnitude < this.dist)
		{
			this.currentWaypoint++;
			this.myWayPoint++;
			if (this.currentWaypoint >= this.waypoints.Length)
			{
				this.currentWaypoint = 0;
			}
		}
	}
	
	public virtual void ResetCar ()
	{		
		// The flag turns off here and comes back on in Reset after 4 s, so repeated calls within
		// that window do nothing.
		if (this.reset)
		{
			this.transform.position = wayPoint.position;
			this.transform.rotation = wayPoint.rotation;
			this.reset = false;
			this.StartCoroutine(this.Reset());
		}
	}
	public virtual IEnumerator Reset ()
	{
		yield return new WaitForSeconds(4f);
		this.reset = true;
	}
}
