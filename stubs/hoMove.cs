// Stand-in for the hoMove waypoint mover, an asset outside this project: it moves its object round
// its waypoints at its speed until paused.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints;
	public float speed = 5f;
	int next;
	bool paused;

	void Update()
	{
		if (paused)
			return;
		Vector3 way = waypoints[next].position - transform.position;
		float step = speed * Time.deltaTime;
		if (way.magnitude <= step)
		{
			transform.position = waypoints[next].position;
			next = (next + 1) % waypoints.Length;
			return;
		}
		transform.LookAt(waypoints[next]);
		transform.position += way * (step / way.magnitude);
	}

	public void Pause() { paused = true; }

	public void Resume() { paused = false; }
}
