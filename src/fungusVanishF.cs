/*
 * Fades the object out from its current material alpha at 0.5 per second and destroys it once
 * alpha reaches 0, which takes 2 seconds from full opacity.
 */
using System;
using UnityEngine;

[Serializable]
public class fungusVanishF : MonoBehaviour
{
	public float aa;

	public fungusVanishF()
	{
	}

	public virtual void Start()
	{
		this.aa = base.GetComponent<Renderer>().material.color.a;
	}

	public virtual void Update()
	{
		this.aa -= 0.5f * Time.deltaTime;
		Color color = base.GetComponent<Renderer>().material.color;
		color.a = this.aa;
		base.GetComponent<Renderer>().material.color = color;

		if (!(this.aa > 0))
			UnityEngine.Object.Destroy(base.gameObject);
	}

	public virtual void Main()
	{
	}
}
