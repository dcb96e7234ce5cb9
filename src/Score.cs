using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the score, one point a second, while the race runs. PlayerMotor deactivates the player
/// on death and at the level's end, which stops the count, and calls OnDeath on the third crash.
/// </summary>
public class Score : MonoBehaviour {

	public Text scoreText;
	public DeathMenu deathMenu;
	float score;

	void Update () {
		score += Time.deltaTime;
		scoreText.text = string.Empty + (int)score;
	}

	public void OnDeath () {
		deathMenu.ToggleEndMenu (score, GetComponent<PlayerMotor> ().distance);
	}
}
