/*
 * Spawns fungus prefabs at random points on a wall while the reachable height climbs over time.
 * Start reads the level from interSceneF, and each frame that level sets how often a spawn is
 * tried and how fast the height ceiling rises. Spawned objects are parented under the "container"
 * object.
 */
using System;
using UnityEngine;

[Serializable]
public class fungusCreatorF : MonoBehaviour
{
	public GameObject interScene;

	public int scene;

	public GameObject fungus;

	public float startW;

	public float endW;

	public float startH;

	public float endH;

	private float rdmW;

	private float rdmH;

	private float incre;

	public float formingSpeed;

	private float b;

	public float heightSpeed;

	public float hp;

	private GameObject container;

	private Transform myT;

	public fungusCreatorF()
	{
	}

	public virtual void Start()
	{
		this.container = GameObject.Find("container");
		this.interScene = GameObject.Find("interScene");
		this.scene = this.interScene.GetComponent<interSceneF>().scene;
		this.startH = -14;
		this.hp = -14;
		this.myT = base.transform;
	}

	public virtual void Update()
	{
		if (this.scene == 1)
		{
			this.formingSpeed = 2;
			this.heightSpeed += 1.5f * Time.deltaTime;
		}
		if (this.scene == 2)
		{
			this.formingSpeed = 3;
			this.heightSpeed += 2 * Time.deltaTime;
		}
		if (this.scene == 3)
		{
			this.formingSpeed = 8;
			this.heightSpeed += 2.5f * Time.deltaTime;
		}
		if (this.scene >= 4)
		{
			this.formingSpeed = 9;
			this.heightSpeed += 3 * Time.deltaTime;
		}
		// heightSpeed stops rising at 5.
		if (!(this.heightSpeed < 5))
			this.heightSpeed = 5;
		// An attempt fires when incre passes 1: at formingSpeed 2 that is about every half second,
		// and at 9 about every 0.11 seconds.
		this.incre += this.formingSpeed * Time.deltaTime;
		if (!(this.incre <= 1))
		{
			this.rdmW = UnityEngine.Random.Range(this.startW, this.endW);
			// The ceiling hp rises from -14 toward 5, and the spawn height is picked between -14
			// and it.
			this.hp += this.heightSpeed * Time.deltaTime;
			if (!(this.hp <= 5))
				this.hp = 5;
			this.rdmH = UnityEngine.Random.Range(this.startH, this.hp);
			// b is 1 or 2, so half of the attempts spawn.
			this.b = UnityEngine.Random.Range(1, 3);
			if (this.b == 2)
			{
				// The integer Range gives 3, 4 or 5 for a uniform scale.
				float num = UnityEngine.Random.Range(3, 6);
				GameObject clone = (GameObject) UnityEngine.Object.Instantiate(this.fungus, new Vector3(UnityEngine.Random.Range(-5.3f, -5.5f), this.rdmH, this.rdmW), Quaternion.Euler(0, -90, UnityEngine.Random.Range(0, 360)));
				clone.transform.localScale = new Vector3(num, num, num);
				clone.transform.parent = this.container.transform;
			}
			this.incre = 0;
		}
	}

	public virtual void Main()
	{
	}
}
