using UnityEngine;

/// <summary>
/// The plane of waratterror: flies forward at spd, follows the pointer sideways and fires its
/// bltHero bullet on a click or a tap. An enemy shot (bltVil) that meets it loses the game, once.
/// </summary>
[System.Serializable]
public class heroW : MonoBehaviour
{
	public float spd;
	public GameObject bltHero;
	public bool hit;

	public virtual void Update ()
	{
		transform.Translate(Vector3.forward * spd * Time.deltaTime);
		Vector3 pointer = Input.mousePosition;
		if (Input.touchCount > 0) pointer = Input.GetTouch(0).position;
		Vector3 pos = transform.position;
		pos.x = Mathf.Lerp(pos.x, Camera.main.ScreenToWorldPoint(pointer).x, Time.deltaTime * 5);
		transform.position = pos;
		if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
			Instantiate(bltHero, transform.position, transform.rotation);
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (!hit && other.gameObject.name.StartsWith("bltVil"))
		{
			hit = true;
			GameObject.Find("controller").SendMessage("loseF");
		}
	}
}
