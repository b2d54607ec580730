/*
 * Flies this object along the static WaypointCam.waypoints path: each frame it turns toward the
 * current waypoint and moves forward, and once close enough it advances to the next waypoint,
 * wrapping to the first.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour
{
    public float rotateSpeed = 1;
    public float moveSpeed = 10;
    public float magnitudeMax = 10;
    int currentWaypoint = 0;

    void Update()
    {
        if (WaypointCam.waypoints.Length > 0)
        {
            // The target position in this object's local space; its magnitude is the distance
            // tested below.
            var dist = transform.InverseTransformPoint(new Vector3(WaypointCam.waypoints[currentWaypoint].position.x, WaypointCam.waypoints[currentWaypoint].position.y, WaypointCam.waypoints[currentWaypoint].position.z));
            var dir = new Vector3(WaypointCam.waypoints[currentWaypoint].position.x, WaypointCam.waypoints[currentWaypoint].position.y, WaypointCam.waypoints[currentWaypoint].position.z) - gameObject.transform.position;
            var rot = Quaternion.LookRotation(dir);

            // Slerping by deltaTime * rotateSpeed covers part of the remaining angle each frame,
            // e.g. 0.02 s at speed 1 covers 2%.
            GetComponent<Transform>().rotation = Quaternion.Slerp(GetComponent<Transform>().rotation, rot, Time.deltaTime * rotateSpeed);

            var fwd = GetComponent<Transform>().transform.TransformDirection(Vector3.forward);
            GetComponent<Transform>().position += fwd * moveSpeed * Time.deltaTime;

            if (dist.magnitude < magnitudeMax)
            {
                currentWaypoint++;

                if (currentWaypoint >= WaypointCam.waypoints.Length)
                {
                    currentWaypoint = 0;
                }
            }
        }
    }
}
