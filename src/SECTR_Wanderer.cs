/*
 * Walks this object between random sectors: with no waypoints it gets a graph path to a random
 * sector and turns it into points, then steps toward each point in turn, clearing the list at the
 * end so the next frame picks a new target.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("SECTR/Demos/SECTR Wanderer")]
public class SECTR_Wanderer : MonoBehaviour
{
	[SECTR_ToolTip("The speed at which the wanderer moves throughout the world.")]
	public float MovementSpeed = 1.0f;
	
	private int currentWaypointIndex = 0;
	private List<SECTR_Graph.Node> path = new List<SECTR_Graph.Node>(16);
	private List<Vector3> waypoints = new List<Vector3>(16);

	void Update()
	{
		if((waypoints.Count == 0) && (SECTR_Sector.All.Count > 0) && (MovementSpeed > 0.0f))
		{
			// Pick a random target.
			SECTR_Sector target = SECTR_Sector.All[Random.Range(0, SECTR_Sector.All.Count)];
			SECTR_Graph.FindShortestPath(ref path, transform.position, target.transform.position, SECTR_Portal.PortalFlags.Locked);
			// Sector points are raised by the collider's half height; portal points are not.
			Vector3 offset = Vector3.zero;
			Collider col = GetComponent<Collider>();
			if(col)
			{
				offset.y += col.bounds.extents.y;
			}
			waypoints.Clear();
			int numWaypoints = path.Count;
			for(int i = 0; i < numWaypoints; ++i)
			{
				SECTR_Graph.Node node = path[i];
				waypoints.Add(node.Sector.transform.position + offset);
				if(node.Portal)
				{
					waypoints.Add(node.Portal.transform.position);
				}
			}
			waypoints.Add(target.transform.position  + offset);
			currentWaypointIndex = 0;
		}
		if((waypoints.Count > 0) && (MovementSpeed > 0.0f))
		{
			Vector3 target = waypoints[currentWaypointIndex];
			Vector3 nextMove = target - transform.position;
			float sqrDist = nextMove.sqrMagnitude;
			if(sqrDist > 0.001f)
			{
				float dist = Mathf.Sqrt(sqrDist);
				nextMove /= dist;
				// Clamping to the remaining distance stops overshoot: at speed 1 and 0.02 s per
				// frame it moves 0.02 units, unless the point is closer.
				nextMove *= Mathf.Min(MovementSpeed * Time.deltaTime, dist);
				transform.position += nextMove;
			}
			else
			{
				currentWaypointIndex++;
				if(currentWaypointIndex >= waypoints.Count)
				{
					waypoints.Clear();
				}
			}
		}
	}
}
