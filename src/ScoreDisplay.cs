/*
 * Shows the saved kill count and score as two large red labels in the top left, rereading both
 * from PlayerPrefs each frame so that values saved elsewhere appear straight away.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreDisplay : MonoBehaviour
{
	public int TotalKilled;

	public int TotalScore;

	public void Update()
	{
		TotalScore = PlayerPrefs.GetInt("ScorePref");
		TotalKilled = PlayerPrefs.GetInt("KilledPref");
	}

	public void OnGUI()
	{
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		GUI.skin.label.fontSize = 40;
		GUI.color = Color.red;
		GUI.Label(new Rect(20f, 50f, 550f, 500f), "Total Killed : " + TotalKilled);
		GUI.Label(new Rect(20f, 100f, 550f, 500f), "Total Score : " + TotalScore);
	}
}
