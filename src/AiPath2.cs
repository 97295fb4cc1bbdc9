/*
 * Draws a closed loop of editor lines through this object's children, rebuilding nodes from the
 * hierarchy on every gizmo pass.
 */
using UnityEngine;
using System.Collections.Generic;

public class AiPath2 : MonoBehaviour {
	
	
	/// <summary>
	/// List of wayponits in AiPath game object, they are child of the AiPath game object.
	/// </summary>
	public Color lineColor;
    public List<Transform> nodes = new List<Transform>();
    
    void OnDrawGizmos()
    {
		Gizmos.color = lineColor;
        Transform[] pathTransform = GetComponentsInChildren<Transform>();
        nodes = new List<Transform>();

		for (int i = 0; i < pathTransform.Length; i++)
        {
			// GetComponentsInChildren also returns this transform, so it is skipped.
			if (pathTransform[i] != transform)
			{
				nodes.Add(pathTransform[i]);
			}
        }

        for (int i = 0; i < nodes.Count; i++)
        {
			Vector3 pos = nodes[i].position;
			Vector3 posPrev = Vector3.zero;
			
			// Each node links back to its predecessor and node 0 to the last node; a lone node
			// draws to the world origin.
			if(i>0)
				posPrev = nodes[i-1].position;
			else if(i == 0 && nodes.Count > 1)
				posPrev = nodes[nodes.Count-1].position;
			Gizmos.color = lineColor;
			Gizmos.DrawLine(pos,posPrev);

		}
			
    }
}
