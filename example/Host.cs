// The engine's part that the stand-in leaves to the host: the player's buttons, the animation events
// and the contacts that the physics engine would report, each followed by one frame.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Host {

	/// <summary>
	/// OBJECT METHOD [NUMBER], frames N, touch A B, hit A B or show; each ends with a frame, and frames N
	/// runs N in all.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words[0] == "frames" && words.Length == 2)
			for (int i = int.Parse(words[1]); i > 1; i--)
				Engine.Step();
		else if (words[0] == "touch" && words.Length == 3)
			Contact(true, Find(words[1]), Find(words[2]));
		else if (words[0] == "hit" && words.Length == 3)
			Contact(false, Find(words[1]), Find(words[2]));
		else if (words[0] == "show" && words.Length == 1)
			foreach (GameObject root in Engine.roots)
				Show(root.transform, "");
		else if (words.Length == 2 || words.Length == 3)
			Find(words[0]).SendMessage(words[1], words.Length == 3 ? double.Parse(words[2], CultureInfo.InvariantCulture) : null, SendMessageOptions.RequireReceiver);
		else
			throw new ArgumentException("unknown command: " + line);
		Engine.Step();
		FirstFrame();
	}

	/// <summary>
	/// A scene that has just loaded runs its first frame before it takes input, as in Unity.
	/// </summary>
	public static void FirstFrame()
	{
		while (Scenes.loaded) {
			Scenes.loaded = false;
			Engine.Step();
		}
	}

	/// <summary>
	/// The contact between two objects: OnTriggerEnter2D, or OnCollisionEnter2D, to each with the other's
	/// collider.
	/// </summary>
	public static void Contact(bool trigger, GameObject a, GameObject b)
	{
		Collider2D colliderA = Collider(a), colliderB = Collider(b);
		if (trigger) {
			a.SendMessage("OnTriggerEnter2D", colliderB);
			b.SendMessage("OnTriggerEnter2D", colliderA);
		} else {
			a.SendMessage("OnCollisionEnter2D", new Collision2D(colliderB));
			b.SendMessage("OnCollisionEnter2D", new Collision2D(colliderA));
		}
	}

	static Collider2D Collider(GameObject go)
	{
		return go.GetComponent<Collider2D>() ?? throw new ArgumentException(go.name + " has no collider");
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);
	}

	static void Show(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf)
			return;
		string line = indent + t.name + " " + t.position;
		if (t.GetComponent<Text>() is Text text)
			line += " \"" + text.text + "\"";
		if (t.GetComponent<Image>() is Image image)
			line += " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
		if (t.GetComponent<Button>() is Button button)
			line += button.interactable ? " [button]" : " [button, off]";
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++)
			Show(t.GetChild(i), indent + "  ");
	}
}
