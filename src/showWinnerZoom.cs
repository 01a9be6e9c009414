using UnityEngine;

/// <summary>
/// Beside showWinner, disabled until showWinner enables it: shows the winner's photo, which grows
/// from nothing to full size over a second.
/// </summary>
public class showWinnerZoom : MonoBehaviour {

	public GameObject photoObj;
	public float size;

	void Start () {
		photoObj = GetComponent<showWinner>().photoObj;
		SendMessage("takePhoto");
		photoObj.SetActive(true);
	}

	void Update () {
		size = Mathf.Min(size + Time.deltaTime, 1);
		photoObj.transform.localScale = new Vector3(size, size, size);
	}
}
