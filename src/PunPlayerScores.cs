using UnityEngine;

public class PunPlayerScores : MonoBehaviour
{
	/// <summary>
	/// All three score helpers read and write this one key.
	/// </summary>
	public const string PlayerScoreProp = "score";
}

/// <summary> Adds methods to player Custom Properties - to keep track of Player Scores </summary>
public static class PlayerScoreExtensions
{
	/// <summary> Sets a player's score in Custom Properties </summary>
	public static void SetScore(this NetworkPlayerRef player, int newScore)
	{
		ExitGames.Client.Photon.Hashtable setScore = new ExitGames.Client.Photon.Hashtable();
		setScore[PunPlayerScores.PlayerScoreProp] = newScore;

		player.SetCustomProperties(setScore, null, false);  // this locally sets the score and will sync it in-game asap.
	}
	
	/// <summary> Adds a player's score in Custom Properties - score can be negative too. </summary>
	public static void AddScore(this NetworkPlayerRef player, int scoreToAddToCurrent)
	{
		int current = player.GetScore();
		current = current + scoreToAddToCurrent;

		ExitGames.Client.Photon.Hashtable setScore = new ExitGames.Client.Photon.Hashtable();
		setScore[PunPlayerScores.PlayerScoreProp] = current;

		player.SetCustomProperties(setScore, null, false);  // this locally sets the score and will sync it in-game asap.
	}

	/// <summary> Get a player's score from the Custom Properties. </summary>
	public static int GetScore(this NetworkPlayerRef player)
	{
		object score;
		if (player.CustomProperties.TryGetValue(PunPlayerScores.PlayerScoreProp, out score))
		{
			// The stored value must be a boxed int; any other type makes this cast throw.
			return (int)score;
		}

		// A player with no score property yet counts as zero, so AddScore starts from zero.
		return 0;
	}
}
