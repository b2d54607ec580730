/*
 * Publishes the Transforms of this object and all its children as the static waypoint list that
 * FlyCam follows, and in the editor draws each one as a solid sphere and a wire sphere.
 */
using UnityEngine;

public class WaypointCam : MonoBehaviour 
{
	public  static  Transform[] waypoints;
    public Color WaypointsColor = new Color(1, 0, 0, 1);
    public bool draw = true;


	void Awake () 
	{
        // GetComponentsInChildren includes this object's own Transform, so waypoints[0] is the
        // parent itself.
        waypoints = gameObject.GetComponentsInChildren<Transform>();
	}
	
	void OnDrawGizmos()
	{
        if (draw)
        {
            waypoints = gameObject.GetComponentsInChildren<Transform>();

            foreach (Transform waypoint in waypoints)
            {
                Gizmos.color = WaypointsColor;
                Gizmos.DrawSphere(waypoint.position, 1.0f);

                Gizmos.color = WaypointsColor;
                Gizmos.DrawWireSphere(waypoint.position, 6);
            }
        }
	}
}
