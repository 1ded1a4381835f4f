using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

// The game's singletons and PlayerPrefs are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a game as the host does, from a clean slate.
/// </summary>
public static class TestGame
{
	public static GameManager NewGame()
	{
		PlayerPrefs.DeleteAll();
		// The same random draws on every run.
		UnityEngine.Random.InitState(1);
		Application.isQuitting = false;
		Advertisement.SetReadyForTest(false);
		UnityPurchasing.AnswerPaidForTest(false);
		GameData fresh = new GameObject().AddComponent<GameData>();
		foreach (FieldInfo field in typeof(GameData).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			field.SetValue(Singleton<GameData>.Instance, field.GetValue(fresh));
		}
		return Host.StartGame();
	}

	/// <summary>Saves the game, then starts it again from that save.</summary>
	public static GameManager Reload(GameManager gameManager)
	{
		gameManager.SaveData();
		return Host.StartGame();
	}

	public static string Label(GameManager gameManager, string path)
	{
		return Host.Find(gameManager, path).GetComponent<UILabel>().text;
	}
}
