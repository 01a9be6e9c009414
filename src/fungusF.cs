/*
 * Fades a fungus in from transparent, raising alpha by 0.1 per second so it is opaque after about
 * 10 seconds, then removes this script. Until then, the whole object is destroyed if its local y
 * rises above -1.
 */
using System;
using UnityEngine;

[Serializable]
public class fungusF : MonoBehaviour
{
	public float aa;

	public fungusF()
	{
	}

	public virtual void Start()
	{
		Color color = base.GetComponent<Renderer>().material.color;
		color.a = 0;
		base.GetComponent<Renderer>().material.color = color;

	}

	public virtual void Update()
	{
		if (!(this.aa >= 1))
		{
			this.aa += 0.1f * Time.deltaTime;
			Color color = base.GetComponent<Renderer>().material.color;
			color.a = this.aa;
			base.GetComponent<Renderer>().material.color = color;

		}
		if (!(this.aa < 1))
			UnityEngine.Object.Destroy(this);
		if (!(base.transform.localPosition.y <= -1))
			UnityEngine.Object.Destroy(base.gameObject);
	}

	public virtual void Main()
	{
	}
}
