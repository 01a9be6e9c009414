/*
 * Eases the camera toward target every frame. After Shake is called, it jitters position and
 * rotation around the pose captured at that call until the intensity runs out.
 */
using UnityEngine;

public class cameraT : MonoBehaviour {
	public Transform target;
	public float smooth;
	public GameObject stopper;
	public int dist;
	public Vector3 originPosition;
	public Quaternion originRotation;
	public float shake_decay;
	public float shake_intensity;
	public Transform myTransform;
	// Use this for initialization
	void Start () {
		smooth = 2.0f;
		myTransform = transform;
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Each frame covers the fraction Time.deltaTime*smooth of the remaining gap. At 60 fps
		// with smooth 2, that is about 3 percent.
		myTransform.position = Vector3.Lerp(myTransform.position,target.position,Time.deltaTime*smooth);
		if(shake_intensity > 0)
		{
			myTransform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			myTransform.rotation = new Quaternion(originRotation.x + Random.Range(-shake_intensity,shake_intensity)*.2f,
			originRotation.y + Random.Range(-shake_intensity,shake_intensity)*.2f,
			originRotation.z + Random.Range(-shake_intensity,shake_intensity)*.2f,
			originRotation.w + Random.Range(-shake_intensity,shake_intensity)*.2f);
			// With intensity 0.005 and decay 0.001, the shake lasts about five frames. The frame
			// that ends it restores only the captured rotation; position then eases back toward
			// target.
			shake_intensity -= shake_decay;
			if(shake_intensity <= 0)myTransform.rotation = originRotation;
		}
	}
	public virtual void Shake () {
	originPosition = myTransform.position;
	originRotation = myTransform.rotation;
	shake_intensity = .005f;
	shake_decay = .001f;
	}
	public virtual void Main () {}
}
