// The player's part of the host: starts the game and turns the typed commands (tap, swipe, type,
// back, wait, show) into touches, keys and frames. The tests drive the game through it too.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
	public const float FrameTime = 1f / 60f;

	/// <summary>
	/// A fresh engine with the game's scenes registered; PlayerPrefs come from prefsFile (none:
	/// an empty store). Loads the splash scene, or the scene given.
	/// </summary>
	public static void Start(string prefsFile = null, int scene = 0)
	{
		Engine.Reset();
		if (prefsFile != null)
		{
			PlayerPrefs.Load(prefsFile);
		}
		Scenes.Register();
		SceneManager.LoadScene(scene);
	}

	public static void Wait(float seconds)
	{
		Engine.Run(seconds);
	}

	/// <summary>
	/// Touches the newest active item of that name. False when there is none.
	/// </summary>
	public static bool Tap(string name)
	{
		GUIItem item = FindItem(name);
		if (item == null)
		{
			return false;
		}
		Input.SetMousePosition(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
		item.gameObject.SendMessage("OnMouseUpAsButton");
		Engine.Frame(FrameTime);
		return true;
	}

	public static GUIItem FindItem(string name)
	{
		IReadOnlyList<GameObject> objects = Engine.SceneObjects;
		for (int i = objects.Count - 1; i >= 0; i--)
		{
			GameObject obj = objects[i];
			if (obj != null && obj.name == name && obj.activeInHierarchy)
			{
				GUIItem item = obj.GetComponent<GUIItem>();
				if (item != null && item.enabled)
				{
					return item;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Drags the left (or right) mouse button from one screen point to another, in pixels.
	/// </summary>
	public static void Swipe(float x1, float y1, float x2, float y2, float seconds = 0.15f, bool rightButton = false)
	{
		int button = rightButton ? 1 : 0;
		int frames = Math.Max(1, Mathf.RoundToInt(seconds / FrameTime));
		Input.SetMousePosition(new Vector3(x1, y1, 0));
		Engine.Frame(FrameTime);
		Input.SetMouseButton(button, true);
		for (int i = 1; i <= frames; i++)
		{
			Engine.Frame(FrameTime);
			float t = (float)i / frames;
			Input.SetMousePosition(new Vector3(x1 + (x2 - x1) * t, y1 + (y2 - y1) * t, 0));
		}
		Engine.Frame(FrameTime);
		Input.SetMouseButton(button, false);
		Engine.Frame(FrameTime);
	}

	public static void Type(string text)
	{
		GUI.TypedText = text;
		Engine.Frame(FrameTime);
	}

	public static void Back()
	{
		Input.SetKey(KeyCode.Escape, true);
		Engine.Frame(FrameTime);
		Input.SetKey(KeyCode.Escape, false);
		Engine.Frame(FrameTime);
	}

	/// <summary>
	/// The screens open now and the text of each visible label.
	/// </summary>
	public static string Show()
	{
		StringBuilder text = new StringBuilder();
		foreach (GameObject obj in Engine.SceneObjects)
		{
			if (obj != null && obj.activeInHierarchy && obj.GetComponent<GUIItemsManager>() != null)
			{
				text.AppendLine("screen " + obj.name);
			}
		}
		foreach (GameObject obj in Engine.SceneObjects)
		{
			Text label = obj != null && obj.activeInHierarchy ? obj.GetComponent<Text>() : null;
			if (label != null && label.enabled && !string.IsNullOrEmpty(label.text))
			{
				text.AppendLine("  " + obj.name + ": " + label.text.Replace("\n", " "));
			}
		}
		return text.ToString();
	}

	public static List<string> Screens()
	{
		List<string> names = new List<string>();
		foreach (GameObject obj in Engine.SceneObjects)
		{
			if (obj != null && obj.activeInHierarchy && obj.GetComponent<GUIItemsManager>() != null)
			{
				names.Add(obj.name);
			}
		}
		return names;
	}
}
