using UnityEngine;
using System.Collections;

/// <summary>
/// The shooter of shootingball. It asks the controller's DistrubuterB for the grid and the preview
/// ball, then, while canPress, fires the loaded ball toward the pointer on a click or a tap. Every
/// bird (tag "k") that falls is counted; when all have fallen the level is won.
/// </summary>
public class heroB : MonoBehaviour
{
	public bool canPress;
	public GameObject initialBall;
	public GameObject controller;
	public GameObject cannon;
	public int birds;
	public int fallenBirds;

	public IEnumerator Start()
	{
		controller = GameObject.Find("controller");
		cannon = GameObject.Find("cannon");
		// Waits until DistrubuterB has started, so the grid is laid out with its settings.
		yield return new WaitForEndOfFrame();
		controller.SendMessage("createAllBalls");
		controller.SendMessage("newBeforeBall");
		initialBall = GameObject.Find("initialBall");
		birds = GameObject.FindGameObjectsWithTag("k").Length;
	}

	public void Update()
	{
		if (!canPress || initialBall == null) return;
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) fire(Input.GetTouch(0).position);
		else if (Input.GetMouseButtonDown(0)) fire(Input.mousePosition);
	}

	/// <summary>
	/// The pointer is taken down to the plane of the balls, and the ball flies toward that point.
	/// </summary>
	public void fire(Vector3 screenPos)
	{
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		Vector3 ballPos = initialBall.transform.position;
		Vector3 target = ray.origin;
		if (ray.direction.y != 0) target = ray.GetPoint((ballPos.y - ray.origin.y) / ray.direction.y);
		Vector3 dir = target - ballPos;
		dir.y = 0;
		if (dir == Vector3.zero) return;
		canPress = false;
		cannon.transform.LookAt(ballPos + dir);
		cannon.SendMessage("reset");
		initialBall.GetComponent<initialBallB>().fire(dir.normalized);
	}

	public void fallenBirdsF()
	{
		fallenBirds++;
		if (fallenBirds == birds) controller.SendMessage("winningF");
	}
}
