/*
 * Holds a number, a hero reference and a ragdoll flag, without behavior.
 */
using UnityEngine;

public class raggDollS : MonoBehaviour {
	public int iam;
	public GameObject hero;
	public  bool  ragdoll; 
}
