using UnityEngine;

public partial class guiT {

	public bool lost;

	/// <summary>
	/// Runs after each health change: at 0 or below the hero blasts apart and the level is lost, once.
	/// </summary>
	public virtual void wlF () {
		if (health <= 0 && !lost) {
			lost = true;
			hero.SendMessage("blastMe");
			controller.SendMessage("loseF");
		}
	}
}
