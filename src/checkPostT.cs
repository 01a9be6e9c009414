/*
 * Activates the cp entry whose index is the scene number read from interScene, so cp must cover
 * every scene index reached.
 */
using UnityEngine;

public class checkPostT : MonoBehaviour {
	public GameObject interScene;
	public int scene;
	public GameObject[] cp;
	// Use this for initialization
	void Start () {
	interScene = GameObject.Find("interScene");
	scene = interScene.GetComponent<interSceneT>().scene;
	cp[scene].SetActive(true);
	}

	public virtual void Main () {}
}
