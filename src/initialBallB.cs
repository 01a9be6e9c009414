using UnityEngine;

/// <summary>
/// The shot ball. Once fired it flies straight until it meets a ball of the grid (layer 8). A ball
/// of its own colour starts the falling cascade there; any other colour makes it stick in the
/// nearest free cell of the grid, as does a shot that meets no ball and reaches the top trigger
/// (colliderApplier). Then the grid is checked for balls left hanging, and the
/// controller loads the next ball.
/// </summary>
public class initialBallB : MonoBehaviour
{
	public bool fired;
	public Vector3 dir;
	public float spd = 20;
	public GameObject controller;
	public GameObject ballsP;

	public void Start()
	{
		controller = GameObject.Find("controller");
		ballsP = GameObject.Find("ballsP");
	}

	public void fire(Vector3 direction)
	{
		dir = direction;
		fired = true;
	}

	public static bool coloured(GameObject ball)
	{
		return ball.tag == "r" || ball.tag == "g" || ball.tag == "b" || ball.tag == "y" || ball.tag == "k";
	}

	public void FixedUpdate()
	{
		if (!fired) return;
		transform.Translate(dir * spd * Time.deltaTime, Space.World);
		foreach (Collider met in Physics.OverlapSphere(transform.position, 0.5f, 1 << 8))
		{
			if (met.gameObject != gameObject && coloured(met.gameObject))
			{
				meet(met.gameObject);
				return;
			}
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		if (fired && other.gameObject.name == "colliderApplier") meet(other.gameObject);
	}

	public void meet(GameObject ball)
	{
		fired = false;
		if (ball.tag == gameObject.tag)
		{
			ball.AddComponent(typeof(firstHitB));
			Destroy(gameObject);
		}
		else
		{
			Transform cell = null;
			foreach (Transform t in ballsP.transform)
				if (!coloured(t.gameObject) && (cell == null || Vector3.Distance(t.position, transform.position) < Vector3.Distance(cell.position, transform.position)))
					cell = t;
			transform.position = cell.position;
			transform.parent = ballsP.transform;
			Destroy(cell.gameObject);
			GetComponent<Rigidbody>().isKinematic = true;
			gameObject.layer = 8;
			// Renamed so that only the next loaded ball is found as "initialBall".
			gameObject.name = "ball";
			Destroy(this);
		}
		foreach (Transform t in ballsP.transform)
			if (coloured(t.gameObject) && t.GetComponent<check2removeExtraB>() == null)
				t.gameObject.AddComponent(typeof(check2removeExtraB));
		controller.SendMessage("createNewBall");
	}
}
