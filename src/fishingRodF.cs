/*
 * Once nailed is set, raises the object along its local up axis at a speed starting from 5 and
 * growing by 40 per second.
 */
using System;
using UnityEngine;

[Serializable]
public class fishingRodF : MonoBehaviour
{
	public bool nailed;

	public float spd;

	public fishingRodF()
	{
	}

	public virtual void Start()
	{
		this.spd = 5;
	}

	public virtual void Update()
	{
		if (this.nailed)
		{
			this.spd += 40 * Time.deltaTime;
			base.transform.Translate(Vector3.up * Time.deltaTime * this.spd);
		}
	}

	public virtual void Main()
	{
	}
}
