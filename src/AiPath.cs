/*
 * Draws editor gizmos for a hand-filled waypoint list: red spheres at waypoints and red lines
 * between neighbours.
 */
using UnityEngine;
using System.Collections.Generic;
public class AiPath : MonoBehaviour
{

	public List<Transform> waypoints = new List<Transform>();

	void OnDrawGizmos()
	{  
		for (int i =0; i < waypoints.Count; i++)
		{
			// Unset or destroyed entries get no sphere and break the lines on either side.
			if (!waypoints[i])
				continue;
			Gizmos.color = Color.red;       
			Gizmos.DrawSphere(waypoints[i].transform.position, 1f);

			if (i<(waypoints.Count-1)&&waypoints[i] && waypoints[i+1] && waypoints.Count > 0)
			{
				Gizmos.color = Color.red;       
			
				if (i< (waypoints.Count-1))
				{
					Gizmos.DrawLine(waypoints[i].position, waypoints[i+1].position);
					
				}
				// The closing last-to-first line needs three or more entries, because i must stay
				// below Count minus 2.
				if (i< (waypoints.Count-2) && waypoints[0] && waypoints[waypoints.Count-1])
				Gizmos.DrawLine(waypoints[waypoints.Count-1].position, waypoints[0].position);
				
			}
			
		}
	
	}
	
}
