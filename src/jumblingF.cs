/*
 * Keeps an object swimming: it moves forward 10 units per second and turns smoothly toward newTar,
 * which it moves to a random point about every 1.5 seconds.
 */
using System;
using UnityEngine;

[Serializable()]
public class jumblingF : MonoBehaviour {

public int test;
private Transform myT;
public GameObject newTar;
public float incr;

public void  Start(){
	myT = transform;
}


public void  Update(){


	myT.Translate(0,0,10 * Time.deltaTime);

	incr += 1 * 6 * Time.deltaTime;

	if (incr > 9){ // loacte random mark objecvt
		// The integer Random.Range excludes its upper bound, so y is -13 to 1 and z is -30 to 4.
		newTar.transform.position = new Vector3(-3, UnityEngine.Random.Range(-13,2), UnityEngine.Random.Range(-30,5)   );
		incr = 0;
	}

	Quaternion ddd  = Quaternion.LookRotation(newTar.transform.position - myT.position);
	myT.rotation = Quaternion.Slerp(myT.rotation,ddd,9 * Time.deltaTime);
}
}
