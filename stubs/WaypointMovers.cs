// Stand-in for the third-party waypoint movers hoMove and iMove: a small working replacement. It moves its
// object along the waypoints it is given, looping, at speed units a second of scaled time, turned along its
// way; currentPoint is the index of the waypoint last reached (0 again on each loop).
using UnityEngine;

public class WaypointMover : MonoBehaviour
{
	public Vector3[] waypoints = new Vector3[0];
	public float speed;
	public int currentPoint;

	protected void Update()
	{
		int count = waypoints.Length;
		float step = speed * Time.deltaTime;
		for (int reached = 0; count > 1 && step > 0 && reached <= count; reached++)
		{
			Vector3 way = waypoints[(currentPoint + 1) % count] - transform.position;
			float distance = way.magnitude;
			if (distance > 1e-5f) { transform.rotation = Quaternion.LookRotation(way, Vector3.up); }
			if (distance > step)
			{
				transform.position += way / distance * step;
				return;
			}
			transform.position = waypoints[(currentPoint + 1) % count];
			currentPoint = (currentPoint + 1) % count;
			step -= distance;
		}
	}
}

public class hoMove : WaypointMover
{
	public void ChangeSpeed(float value) { speed = value; }
}

public class iMove : WaypointMover { }
