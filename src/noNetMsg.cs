using UnityEngine;

public class noNetMsg : MonoBehaviour {

}
