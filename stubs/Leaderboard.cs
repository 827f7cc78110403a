// Stands in for the leaderboard service's LeaderboardManager. A plain stand-in: a posted score is only logged.
using UnityEngine;

/// <summary>
/// Sits on "_LEADER". Logs each posted score.
/// </summary>
public class LeaderboardManager : MonoBehaviour {

	public void OnPostScore (long score)
	{
		Debug.Log ("leaderboard: posted score " + score);
	}
}
