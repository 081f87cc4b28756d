// The example host: it does the engine's part and no more. It loads Main_Menu, keeps PlayerPrefs in
// PlayerPrefs.txt, and takes a player's actions from standard input, one a line.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
	/// <summary>
	/// Frame length in seconds, one thirtieth; Start runs one such frame and wait runs as many as
	/// fit in its seconds.
	/// </summary>
	const float Step = 1f / 30f;

	public static void Main()
	{
		// Opened before Start, which already builds the first scene and runs a frame of its
		// scripts.
		PlayerPrefs.Open("PlayerPrefs.txt");
		Start();
		string line;
		// ReadLine gives null at end of input, which ends the host; game time moves only inside
		// Start and wait, never between other actions.
		while ((line = Console.ReadLine()) != null)
			Execute(line);
	}

	/// <summary>
	/// Registers the scenes, loads the first and runs one frame.
	/// </summary>
	public static void Start()
	{
		Scenes.Register();
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
		Engine.Frame(Step);
	}

	/// <summary>
	/// One action: Script.Method [argument], slide value, drive x z, wait seconds, or show.
	/// </summary>
	public static void Execute(string line)
	{
		// Runs of spaces collapse, so "  wait   2 " reads as wait and 2; a blank line does
		// nothing.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try
		{
			switch (words[0])
			{
				case "wait":
					// Seconds round to whole frames: wait 1 runs 30 frames, wait 0.5 runs 15, and
					// wait 0.01 rounds to 0 and runs none.
					for (int frames = (int)Math.Round(Number(words[1]) / Step); frames > 0; frames--)
						Engine.Frame(Step);
					break;
				case "show":
					Console.WriteLine(Application.loadedLevelName + "  timeScale " + Time.timeScale);
					foreach (GameObject go in Engine.Roots())
						Show(go, "");
					break;
				case "slide":
					var setting = (Setting_Screen)Object.FindObjectOfType(typeof(Setting_Screen));
					if (!setting)
						Console.WriteLine("no active Setting_Screen");
					else
					{
						setting.sensitivity_Slider.value = Number(words[1]);
						setting.Set_Sensitivity();
					}
					break;
				case "drive":
					Player_Handler car = Singleton<Game_Controller>.Instance.ref_Player_Handler;
					// The bool test on a Unity object is false for null and for a destroyed object
					// alike.
					if (!car || !car.gameObject.activeInHierarchy)
						Console.WriteLine("no car to drive");
					else if (car.GetComponent<Rigidbody>().isKinematic)
						Console.WriteLine("the car is held");
					else
						car.transform.position = new Vector3(Number(words[1]), 0f, Number(words[2]));
					break;
				default:
					Press(words);
					break;
			}
		}
		catch (TargetInvocationException e)
		{
			Console.Error.WriteLine(e.InnerException);
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is TargetParameterCountException)
		{
			Console.WriteLine("cannot read: " + line);
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>
	/// A button's click: the public method on the active component of that script.
	/// </summary>
	static void Press(string[] words)
	{
		// A button is written Script.Method, so "A.B.C" or a bare name is refused; the type is
		// looked up by its plain name in the scripts' assembly.
		string[] names = words[0].Split('.');
		Type script = typeof(Game_Controller).Assembly.GetType(names[0]);
		MethodInfo method = script == null || names.Length != 2 ? null : script.GetMethod(names[1], BindingFlags.Public | BindingFlags.Instance);
		if (method == null)
		{
			Console.WriteLine("no such button: " + words[0]);
			return;
		}
		Object target = Object.FindObjectOfType(script);
		if (!target)
		{
			Console.WriteLine("no active " + names[0]);
			return;
		}
		ParameterInfo[] parameters = method.GetParameters();
		// Only the first parameter is filled, from words[1] in the invariant culture:
		// "Level_SelectionUI.ButtonClicked 2" passes the int 2; a method without parameters
		// ignores further words.
		object[] args = parameters.Length == 0 ? null : new[] { Convert.ChangeType(words[1], parameters[0].ParameterType, CultureInfo.InvariantCulture) };
		method.Invoke(target, args);
	}

	static void Show(GameObject go, string indent)
	{
		// An inactive object is skipped with its whole subtree, even children whose own flag is
		// on.
		if (!go.activeSelf)
			return;
		string line = indent + go.name;
		if (go.GetComponent<Text>() is Text text && text.enabled)
			line += " \"" + text.text + "\"";
		if (go.GetComponent<Image>() is Image image && image.enabled)
			line += " [" + image.sprite + " " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + "]";
		if (go.GetComponent<Slider>() is Slider slider)
			line += " = " + slider.value.ToString("0.00", CultureInfo.InvariantCulture);
		if (go.GetComponent<Button>() is Button button && !button.interactable)
			line += " (off)";
		if (go.GetComponent<Camera>() is Camera camera && camera.enabled)
			line += " camera on";
		if (go.GetComponent<Light>() is Light light && light.enabled)
			line += " light on";
		if (go.GetComponent<Renderer>() is Renderer renderer)
			line += " texture " + renderer.materials[0].mainTexture;
		Player_Handler car = Singleton<Game_Controller>.Instance.ref_Player_Handler;
		// Objects with a collider, and the car's Arrow, print position and facing so that movement
		// shows.
		if (go.GetComponent<Collider>() || (car && go == car.Arrow))
			line += " at " + go.transform.position + " facing " + go.transform.forward;
		Console.WriteLine(line);
		for (int i = 0; i < go.transform.childCount; i++)
			Show(go.transform.GetChild(i).gameObject, indent + "  ");
	}
}
