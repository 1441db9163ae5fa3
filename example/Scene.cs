// The scene the options window lives in, as the Unity host would load it: one GameObject per serialized field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Every object Build made, in creation order: a component's object comes before those of its
	/// fields, and SendAll and Screen walk this order.
	/// </summary>
	public static readonly List<GameObject> Objects = new List<GameObject>();
	public static GameObject Window;
	static readonly Dictionary<GameObject, UILabel> Labels = new Dictionary<GameObject, UILabel>();

	// What sits under another object than the one whose field it is: each setting label under its own button,
	// the popups' parts under their popup.
	static readonly Dictionary<string, string> Parents = ("Manner_Label:Manner_btn LowPhone_Label:LowPhone_btn BGM_Label:BGM_btn "
		+ "Sound_Label:Sound_btn Tutofin_Btn:Tip_Library AlreadyUsed:CodeField Nojam:CodeField Old:CodeField Target_Drip:CodeField "
		+ "Save_Fin:Save_Window Save_Btn:Save_Window Login_forSave_Btn:Save_Window Load_Btn:Load_Window Login_forLoad_Btn:Load_Window "
		+ "No_Data:Load_Window Wait_label:Waiting REFUND_LABEL:REFUND_PANEL DATA_LABEL:REFUND_PANEL")
		.Split(' ').Select(pair => pair.Split(':')).ToDictionary(pair => pair[0], pair => pair[1]);

	/// <summary>
	/// Drops the previous scene on each call; the me fields then point to the new components once
	/// Awake runs.
	/// </summary>
	public static void Build()
	{
		Objects.Clear();
		Labels.Clear();
		foreach (Type type in new[] { typeof(MainPublisher), typeof(SoundManager), typeof(Interior_Item_Category), typeof(Option_window) })
			Make(type, type.Name, null);
		Window = Objects.Find(o => o.name == "Option_window");
		Window.SetActive(false);
		Objects.Find(o => o.name == "Interior_Item_Category").SetActive(false);
		// A copy is walked since Add may append a parent that was not found; that parent is made
		// shown, under the window.
		foreach (GameObject child in Objects.ToArray())
			if (Parents.TryGetValue(child.name, out string parent))
				child.transform.parent = (Objects.Find(o => o.name == parent) ?? Add(parent, Window, true)).transform;
		// Every Awake runs before any Start, and hidden objects get both, since SendMessage
		// ignores activeSelf.
		SendAll("Awake");
		SendAll("Start");
	}

	// Buttons and the objects that hold a component start shown; other objects (popups, messages) hidden.
	static GameObject Add(string name, GameObject owner, bool active)
	{
		var go = new GameObject(name);
		if (owner != null) go.transform.parent = owner.transform;
		go.SetActive(active);
		Objects.Add(go);
		return go;
	}

	/// <summary>
	/// Makes one serialized field's value: a clip, a bare GameObject, or an object with a new
	/// component whose public scene-type fields are filled the same way. Each slot of an existing
	/// array gets an object named field plus index, e.g. Count_Label0 to Count_Label18; a null
	/// array stays null.
	/// </summary>
	static object Make(Type type, string name, GameObject owner)
	{
		if (type == typeof(AudioClip)) return new AudioClip { name = name };
		// e.g. a GameObject field Save_Fin starts hidden and Help_btn starts shown.
		GameObject go = Add(name, owner, type != typeof(GameObject) || name.EndsWith("_btn", StringComparison.OrdinalIgnoreCase));
		if (type == typeof(GameObject)) return go;
		Component part = go.AddComponent(type);
		if (part is UILabel label) Labels[go] = label;
		foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type element = field.FieldType.GetElementType();
			if (InScene(field.FieldType))
				field.SetValue(part, Make(field.FieldType, field.Name, go));
			else if (element != null && InScene(element) && field.GetValue(part) is Array array)
				for (int i = 0; i < array.Length; i++) array.SetValue(Make(element, field.Name + i, go), i);
		}
		return part;
	}

	static bool InScene(Type type)
	{
		return type == typeof(GameObject) || type == typeof(AudioClip) || typeof(Component).IsAssignableFrom(type);
	}

	public static void SendAll(string method)
	{
		foreach (GameObject go in Objects.ToArray()) go.SendMessage(method);
	}

	// One click: `Option`, or a public method of Option_window, after the text that follows it is typed into the code field.
	public static void Click(string line)
	{
		// Splits at the first space only: "ChdeCheck REFUND20000" types REFUND20000, then calls
		// ChdeCheck.
		string[] words = line.Split(' ', 2);
		if (words.Length > 1) Option_window.me.Target_Drip.text = words[1];
		// Any other word must name a public parameterless method; DoNotWrapExceptions passes that
		// method's own exception on unwrapped.
		if (words[0] == "Option") MainPublisher.me.Popup(Window, true);
		else (typeof(Option_window).GetMethod(words[0], Type.EmptyTypes) ?? throw new MissingMethodException("Option_window", words[0]))
			.Invoke(Option_window.me, BindingFlags.DoNotWrapExceptions, null, null, null);
	}

	/// <summary>
	/// Active itself and in every ancestor, so a label under a hidden window counts as hidden.
	/// </summary>
	static bool Shown(GameObject go)
	{
		return go.activeSelf && (go.transform.parent == null || Shown(go.transform.parent.gameObject));
	}

	/// <summary>
	/// Lists the shown objects in creation order, with any non-zero local position and label text,
	/// then the money, fever and mute line; fever keeps at most one decimal, e.g. 2.46 as 2.5.
	/// </summary>
	public static string Screen()
	{
		MainPublisher mp = MainPublisher.me;
		AudioSource music = SoundManager.me.BGM_Source, effects = SoundManager.me.Effect_Source;
		IEnumerable<string> shown = Objects.Where(Shown).Select(go => go.name
			+ (go.transform.localPosition.Equals(default(Vector3)) ? "" : go.transform.localPosition.ToString())
			+ (Labels.TryGetValue(go, out UILabel label) ? "\"" + label.text + "\"" : ""));
		return "Shown: " + string.Join(" ", shown) + "\nGold " + mp.Gold + ", crystals " + mp.Crystal + ", honor " + mp.Honor
			+ ", fever " + mp.Fever_Time.ToString("0.#") + " s, double mode " + mp.DoubleMode + ", music muted " + music.mute
			+ ", effects muted " + effects.mute;
	}
}
