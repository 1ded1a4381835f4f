// The host: a plain stand-in for the Unity player, and no more. It makes the GameManager's
// GameObject as the scene would, runs Start, then reads one command a line from standard input:
//   <Method> [path | number | text]   sends that button's message to GameManager; a path starts
//                                      at a GameManager field or a root object, then child names
//   wait <seconds>                     runs frames of game time
//   key Escape                         presses the back key for one frame
//   show <path>                        prints that object's subtree
//   quit                               ends it, as does the end of input
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host
{
	public const float FrameSeconds = 0.125f;

	public static void Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		GameManager gameManager = StartGame();
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words[0] == "quit")
				break;
			string argument = words.Length > 1 ? words[1].Trim() : null;
			try
			{
				switch (words[0])
				{
					case "wait":
						RunFrames(gameManager, float.Parse(argument, CultureInfo.InvariantCulture));
						break;
					case "key":
						Input.KeysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), argument));
						Frame(gameManager);
						break;
					case "show":
						GameObject shown = Find(gameManager, argument);
						Console.Write(shown == null ? "no such object: " + argument + "\n" : Show(shown));
						break;
					default:
						gameManager.gameObject.SendMessage(words[0], Argument(gameManager, argument));
						break;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
			}
		}
		// The Unity player writes PlayerPrefs when it quits.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Makes the GameManager as the scene would, with the main panel, world map and the secret
	/// societies' locks showing, and runs its Start.
	/// </summary>
	public static GameManager StartGame()
	{
		GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
		gameManager.MainPanelObj.SetActive(true);
		gameManager.Global_World.SetActive(true);
		foreach (Component widget in new Component[] { gameManager.GemText, gameManager.Work_Progress, gameManager.Day_Progress })
		{
			widget.gameObject.SetActive(true);
			widget.transform.parent = gameManager.MainPanelObj.transform;
		}
		// The game only hides a society's lock (IllumiList_Info, once it is open).
		for (int i = 1; i <= gameManager.IllumiMax; i++)
			gameManager.IllumiListTab_Panel.transform.FindChild("IllumiListBox_" + i).FindChild("IllumiLock").gameObject.SetActive(true);
		gameManager.gameObject.SendMessage("Start");
		return gameManager;
	}

	public static void RunFrames(GameManager gameManager, float seconds)
	{
		for (int frames = (int)Math.Round(seconds / FrameSeconds); frames > 0 && !Application.isQuitting; frames--)
			Frame(gameManager);
	}

	private static void Frame(GameManager gameManager)
	{
		Time.deltaTime = FrameSeconds;
		gameManager.gameObject.SendMessage("Update");
		Input.KeysDown.Clear();
	}

	/// <summary>The object at path: a GameManager field or a root object, then child names.</summary>
	public static GameObject Find(GameManager gameManager, string path)
	{
		string[] steps = path.Split('/');
		FieldInfo field = typeof(GameManager).GetField(steps[0]);
		object value = field == null ? null : field.GetValue(gameManager);
		Transform found = value is GameObject ? ((GameObject)value).transform : value is Component ? ((Component)value).transform : null;
		if (found == null)
		{
			GameObject root = GameObject.Roots.FirstOrDefault(r => r.name == steps[0]);
			if (root == null)
				return null;
			found = root.transform;
		}
		foreach (string step in steps.Skip(1))
			found = found.FindChild(step);
		return found.gameObject;
	}

	private static object Argument(GameManager gameManager, string argument)
	{
		if (argument == null)
			return null;
		GameObject target = Find(gameManager, argument);
		if (target != null)
			return target;
		int number;
		return int.TryParse(argument, out number) ? (object)number : argument;
	}

	/// <summary>Each object of the subtree: on/off, and its label text, sprite or slider value.</summary>
	public static string Show(GameObject shown)
	{
		StringBuilder text = new StringBuilder();
		Show(shown.transform, 0, text);
		return text.ToString();
	}

	private static void Show(Transform shown, int depth, StringBuilder text)
	{
		GameObject gameObject = shown.gameObject;
		text.Append(' ', depth * 2).Append(gameObject.name).Append(gameObject.activeSelf ? " [on]" : " [off]");
		foreach (Component component in gameObject.Components)
		{
			if (component is UILabel)
				text.Append(" \"").Append(((UILabel)component).text).Append('"');
			else if (component is UISprite)
				text.Append(" sprite=").Append(((UISprite)component).spriteName);
			else if (component is UISlider)
				text.Append(" value=").Append(((UISlider)component).value.ToString(CultureInfo.InvariantCulture));
		}
		text.Append('\n');
		for (int i = 0; i < shown.childCount; i++)
			Show(shown.GetChild(i), depth + 1, text);
	}
}
