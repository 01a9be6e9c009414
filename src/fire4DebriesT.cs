/*
 * After 0.2 seconds, cuts the emitter's emission to zero if its minimum rate is above 0.2;
 * otherwise it keeps emitting.
 */
using UnityEngine;

public class fire4DebriesT : MonoBehaviour {
	public ParticleEmitter partEmit;
	// Use this for initialization
	void Start () {
	partEmit = gameObject.GetComponent<ParticleEmitter>();
	Invoke("decreaseParticle",.2f);
	}
	
	public virtual void decreaseParticle () {
		if(partEmit.minEmission >.2f)
		{
		partEmit.minEmission = 0;
		partEmit.maxEmission = 0;
		}
	}
	public virtual void Main () {}
}
