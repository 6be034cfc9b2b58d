// Helpers with which the host builds the scenes' objects and the prefabs, in code, in their
// plainest working form. Art and sound are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
	/// <summary>
	/// A scene object, inactive until the scene builder activates it (so its components wake
	/// with their fields set, as Unity wakes a loaded scene).
	/// </summary>
	public static GameObject Root(string name, string tag = null)
	{
		GameObject obj = new GameObject(name);
		obj.SetActive(false);
		if (tag != null)
		{
			obj.tag = tag;
		}
		return obj;
	}

	public static GameObject Prefab(string name, string tag = null)
	{
		GameObject obj = Engine.CreatePrefab(name);
		if (tag != null)
		{
			obj.tag = tag;
		}
		return obj;
	}

	public static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(parent.transform, false);
		obj.transform.localPosition = new Vector3(x, y, z);
		return obj;
	}

	public static void Activate(params GameObject[] roots)
	{
		foreach (GameObject root in roots)
		{
			root.SetActive(true);
		}
	}

	/// <summary>
	/// A touchable item of a screen: an Image with a GUIItemButton.
	/// </summary>
	public static GUIItemButton Button(GameObject screen, string name)
	{
		GameObject obj = Child(screen, name);
		obj.AddComponent<Image>().sprite = Blank();
		GUIItemButton button = obj.AddComponent<GUIItemButton>();
		button._texNormalState = Blank();
		button._texHoverState = Blank();
		button._texSelectedState = Blank();
		return button;
	}

	public static Text Label(GameObject parent, string name, string text = "")
	{
		GameObject obj = Child(parent, name);
		Text label = obj.AddComponent<Text>();
		label.text = text;
		obj.AddComponent<GUIItemText>();
		return label;
	}

	public static GameObject Picture(GameObject parent, string name)
	{
		GameObject obj = Child(parent, name);
		obj.AddComponent<Image>().sprite = Blank();
		obj.AddComponent<GUIItemImage>();
		return obj;
	}

	/// <summary>
	/// A screen prefab: a root named after the screen with its manager component.
	/// </summary>
	public static T Screen<T>(string name) where T : Component
	{
		return Prefab(name).AddComponent<T>();
	}

	public static Sprite Blank(string name = "blank")
	{
		return new Sprite { name = name };
	}

	public static Sprite[] Blanks(int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
		{
			sprites[i] = Blank();
		}
		return sprites;
	}

	public static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	public static AudioClip[] Clips(string name, int count)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++)
		{
			clips[i] = Clip(name + i);
		}
		return clips;
	}

	public static Material Material(string name)
	{
		return new Material { name = name };
	}

	/// <summary>
	/// A 3D box that renders nothing, with a material and (optionally) a box collider.
	/// </summary>
	public static GameObject Box(GameObject parent, string name, Vector3 position, Vector3 size, bool collider = true)
	{
		GameObject obj = parent == null ? new GameObject(name) : Child(parent, name);
		obj.transform.position = position;
		obj.AddComponent<MeshRenderer>().material = Material(name);
		if (collider)
		{
			obj.AddComponent<BoxCollider>().size = size;
		}
		else
		{
			obj.transform.localScale = size;
		}
		return obj;
	}

	/// <summary>
	/// Sets a field by name, private [SerializeField] ones too, as the inspector does. Case is
	/// ignored: the HUD classes name the same fields with different case.
	/// </summary>
	public static void Set(Component component, string field, object value)
	{
		component.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.IgnoreCase).SetValue(component, value);
	}
}
