/*
 * Clears a connected group of same-coloured balls. On a kinematic ball it casts six short rays and
 * adds itself to every matching neighbour that lacks it, so the group spreads one hop at a time.
 * It then leaves a gridDef copy under ballsP in the ball's place and hands the ball to fallB. A
 * ball that is not kinematic is destroyed instead.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class firstHitB : MonoBehaviour
{
	public RaycastHit hit ;
	public Vector3 dirUL;
    public Vector3 dirUR;
    public Vector3 dirDL;
    public Vector3 dirDR;
    public Vector3 dirL;
    public Vector3 dirR;

	private Transform myT;
	private GameObject grid;
	private Vector3 defPos;
	private GameObject ballsP; 
    public GameObject hitSameFallSnd;

	public virtual void Start () 
	{ 

		myT = this.transform;
		Destroy(GetComponent<SphereCollider>());
		grid = GameObject.Find("gridDef");
		defPos = myT.position;
		// UL and UR are forward turned 22.5 degrees left and right about the vertical axis.
		dirUL = Quaternion.Euler(0, 337.5F, 0) * myT.forward;
        dirUR = Quaternion.Euler(0, 22.5F, 0) * myT.forward;
        dirDL = Quaternion.Euler(0, 155, 0) * myT.forward;
        dirDR = Quaternion.Euler(0, 210, 0) * myT.forward;
        dirL  = myT.TransformDirection(Vector3.left)   ;
        dirR  = myT.TransformDirection(Vector3.right)   ;
		ballsP = GameObject.Find("ballsP");

		if (GetComponent<Rigidbody>().isKinematic)
		StartCoroutine(aa() );
		else Destroy(gameObject);

        var hitSnd = GameObject.Find("hitSameFall(Clone)");
        // Instantiated copies carry the (Clone) suffix, so while a two-second copy exists the rest
        // of the chain plays no sound.
        if (hitSnd) return;
        hitSameFallSnd = GameObject.Find("hitSameFall");

        GameObject snd = (GameObject)Instantiate(hitSameFallSnd, myT.position, myT.rotation);
        snd.GetComponent<AudioSource>().Play ();
        Destroy(snd, 2);
	}

	public IEnumerator aa()
	{

				// Rays are 1 unit long and the mask 256 limits them to layer 8. Only untouched
				// neighbours of this ball's own colour get this component, so the flood fill never revisits a ball.
				if (Physics.Raycast(myT.position, dirUL, out hit, 1,256) && hit.collider.gameObject.tag == gameObject.tag && hit.collider.GetComponent<firstHitB>() == null)
                hit.collider.gameObject.AddComponent(typeof(firstHitB));
		
		
				if (Physics.Raycast(myT.position, dirUR, out hit, 1,256) && hit.collider.gameObject.tag == gameObject.tag && hit.collider.GetComponent<firstHitB>() == null)
                hit.collider.gameObject.AddComponent(typeof(firstHitB));

				if (Physics.Raycast(myT.position, dirDL, out hit, 1,256) && hit.collider.gameObject.tag == gameObject.tag && hit.collider.GetComponent<firstHitB>() == null)
                hit.collider.gameObject.AddComponent(typeof(firstHitB));

				if (Physics.Raycast(myT.position, dirDR, out hit, 1,256) && hit.collider.gameObject.tag == gameObject.tag && hit.collider.GetComponent<firstHitB>() == null)
                hit.collider.gameObject.AddComponent(typeof(firstHitB));

				if (Physics.Raycast(myT.position, dirL, out hit, 1,256) && hit.collider.gameObject.tag == gameObject.tag && hit.collider.GetComponent<firstHitB>() == null)
                hit.collider.gameObject.AddComponent(typeof(firstHitB));

				if (Physics.Raycast(myT.position, dirR, out hit, 1,256) && hit.collider.gameObject.tag == gameObject.tag && hit.collider.GetComponent<firstHitB>() == null)
                hit.collider.gameObject.AddComponent(typeof(firstHitB));

		

			GameObject cell = (GameObject)Instantiate(grid, myT.position, myT.rotation);
			cell.transform.parent = ballsP.transform ;
			myT.parent = null;
			
			GetComponent<Rigidbody>().isKinematic = false;
			// The ball moves to y -3 and is enlarged to 1.2 before it starts to fall.
			myT.position = new Vector3(myT.position.x, -3, myT.position.z     );
			myT.localScale = new Vector3(1.2f, 1.2f, 1.2f);
			

            gameObject.AddComponent(typeof(fallB));
            yield return new WaitForEndOfFrame();
            
			var fall = gameObject.GetComponent<fallB>();
			// fallB checks givePoints after its 0.1 s wait, so this flag lets the ball spawn a
			// coin; balls dropped by controllerB.winningF keep it false.
			fall.givePoints = true;
			// Neighbours already given firstHitB carry the chain on after this component is gone.
			Destroy(this);
        
	}


}
