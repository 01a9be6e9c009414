/*
 * Moves the object to the mouse pointer, projected 7 units from the main camera, then pins x to
 * -4. Touching a coin or treasure clone spawns the matching sparkle prefab at the object's
 * position, which is destroyed after 2 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class followF : MonoBehaviour
{
	public int depth;

	public GameObject coinHit;

	public GameObject tresHit;

	private Transform myT;

	public GameObject bub;

	public followF()
	{
	}

	public virtual void Awake()
	{
		this.depth = 7;
		this.myT = base.transform;
	}

	public virtual void Update()
	{
		var mousePosition = Input.mousePosition;
		// The z given to ScreenToWorldPoint is the distance from the camera, and Camera.main
		// requires a camera tagged MainCamera.
		var worldPoint = Camera.main.ScreenToWorldPoint(new Vector3(mousePosition.x, mousePosition.y, this.depth));
		this.myT.position = worldPoint;
	}

	public virtual void LateUpdate()
	{
		Vector3 position = this.myT.position;
		position.x = -4;
		this.myT.position = position;

	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// These names match instantiated prefabs, which Unity suffixes with "(Clone)".
		if (other.gameObject.name == "coin(Clone)")
		{
			GameObject coinSparkle = (GameObject) UnityEngine.Object.Instantiate(this.coinHit, this.myT.position, this.myT.rotation);
			UnityEngine.Object.Destroy(coinSparkle, 2);
		}
		if (other.gameObject.name == "treasure(Clone)")
		{
			GameObject treasureSparkle = (GameObject) UnityEngine.Object.Instantiate(this.tresHit, this.myT.position, this.myT.rotation);
			UnityEngine.Object.Destroy(treasureSparkle, 2);
		}
	}

	public virtual void Main()
	{
	}
}
