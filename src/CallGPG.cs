/*
 * Passes scores, sign-in and leaderboard or achievement screens through to Unity's Social API,
 * using the Menu's leaderboard id and score callback.
 */
using System;
using UnityEngine;

[Serializable]
public class CallGPG : MonoBehaviour
{
    public Menu menu;

	// Receives PlayerControl's messages for the leaderboard and the achievements.
	public void Sub (int score) {
		// menu must be assigned before a score is sent.
		Social.ReportScore(score, menu.GPGLeader, menu.OnSubmitScore);
	}

	public void ShowLead () {
		Social.ShowLeaderboardUI();
	}

	public void LoginTo () {
		Social.localUser.Authenticate((bool success) => { });
	}

	public void ShowAchieve () {
		Social.ShowAchievementsUI();
	}
}
