/*
 * Drives the game from text commands: Start loads the prefs, registers the three scene builders
 * and loads "mainmenu". After that, each Command runs a single action and steps one frame.
 * Buttons, keys, waits, contacts and messages are all found by object name, and an object must be
 * active to be used. Heard compares volume, time scale and sky exposure with cached values after
 * each step and prints only the ones that changed. Quit saves the prefs.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: registers the scenes, starts at "mainmenu" and runs one typed command a frame.
/// </summary>
public static class Host
{
	/// <summary>
	/// Numbers are parsed and printed with the invariant culture, so "0.5" reads the same on any
	/// locale.
	/// </summary>
	static readonly CultureInfo IC = CultureInfo.InvariantCulture;
	/// <summary>
	/// The last values Heard printed or captured; a change is reported once, then becomes the new
	/// baseline.
	/// </summary>
	static float volume = 1, timeScale = 1, exposure;

	public static void Start(string prefsFile)
	{
		// Prefs are loaded before any scene builds, so builders and controllers see saved values.
		PlayerPrefs.Load(prefsFile);
		Application.identifier = "com.example.westernquests";
		Engine.RegisterScene("mainmenu", Menu.BuildMainMenu);
		Engine.RegisterScene("cutscene", Menu.BuildCutscene);
		Engine.RegisterScene("gameplay", Gameplay.Build);
		volume = AudioListener.volume;
		timeScale = Time.timeScale;
		// The baseline is taken before the first scene, so a builder that changes exposure
		// (gameplay sets 1) is reported.
		exposure = RenderSettings.skybox.GetFloat("_Exposure");
		SceneManager.LoadScene("mainmenu");
		Engine.Step();
		Engine.Step();
		Heard();
	}

	/// <summary>Runs one command line, then steps one frame; false on quit.</summary>
	public static bool Command(string line)
	{
		// Splits on whitespace but keeps quoted text whole without its quotes: send "Wood 1" Hit 3
		// gives [send, Wood 1, Hit, 3].
		string[] w = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		if (w.Length == 0)
			return true;
		// A missing first argument becomes "", which matches no object name.
		string a = w.Length > 1 ? w[1] : "";
		switch (w[0])
		{
			case "quit":
				return false;
			case "click":
				// Takes the first object with that name that is active in the hierarchy and has an
				// interactable Button; inactive or disabled matches are skipped.
				Button B = Engine.SceneObjects.Where(g => g.name == a && g.activeInHierarchy)
					.Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null && b.interactable);
				if (B == null)
					Console.WriteLine("no active button " + a);
				else
					B.onClick.Invoke();
				break;
			case "key":
				// Key names are matched without regard to case.
				if (Enum.TryParse(a, true, out KeyCode K))
					Engine.PressKey(K);
				else
					Console.WriteLine("no key " + a);
				break;
			case "wait":
				if (float.TryParse(a, NumberStyles.Float, IC, out float S))
					Engine.Wait(S);
				else
					Console.WriteLine("wait needs seconds");
				break;
			case "touch":
				// When both names are missing, only the first one is reported.
				GameObject A = Find(a, true), O = Find(w.Length > 2 ? w[2] : "", true);
				if (A == null || O == null)
					Console.WriteLine("no active object " + (A == null ? a : w.Length > 2 ? w[2] : ""));
				else
					Engine.Contact(A, O);
				break;
			case "send":
				GameObject T = Find(a, true);
				if (T == null || w.Length < 3)
					Console.WriteLine(T == null ? "no active object " + a : "send needs NAME METHOD [ARG]");
				else if (w.Length > 3)
					T.SendMessage(w[2], Arg(w[3]));
				else
					T.SendMessage(w[2]);
				break;
			case "show":
				Show(Find(a, false), a);
				break;
			case "prefs":
				foreach (string k in PlayerPrefs.Keys)
					Console.WriteLine(k + " = " + PlayerPrefs.Value(k));
				break;
			default:
				Console.WriteLine("unknown command " + w[0]);
				break;
		}
		// Every command except quit steps one frame, unknown ones included, so time always moves.
		Engine.Step();
		Heard();
		return true;
	}

	/// <summary>Prints the listener volume, time scale and sky exposure when they change, as a player would notice.</summary>
	static void Heard()
	{
		if (AudioListener.volume != volume)
			Console.WriteLine("[volume " + (volume = AudioListener.volume).ToString(IC) + "]");
		if (Time.timeScale != timeScale)
			Console.WriteLine("[time scale " + (timeScale = Time.timeScale).ToString(IC) + "]");
		if (RenderSettings.skybox.GetFloat("_Exposure") != exposure)
			Console.WriteLine("[sky exposure " + (exposure = RenderSettings.skybox.GetFloat("_Exposure")).ToString("0.##", IC) + "]");
	}

	public static void Quit()
	{
		PlayerPrefs.Save();
	}

	/// <summary>The first active object named name, else (unless active is asked) any.</summary>
	static GameObject Find(string name, bool active)
	{
		// Active objects win; only show passes active false and falls back to FindInScene, so
		// inactive objects can still be inspected.
		return Engine.SceneObjects.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? (active ? null : Engine.FindInScene(name));
	}

	static object Arg(string s)
	{
		// int is tried before float, so "3" becomes an int and "3.5" a float; anything else is
		// passed as the raw string.
		if (int.TryParse(s, NumberStyles.Integer, IC, out int i))
			return i;
		if (float.TryParse(s, NumberStyles.Float, IC, out float f))
			return f;
		return s;
	}

	static void Show(GameObject G, string name)
	{
		if (G == null)
		{
			Console.WriteLine("no object " + name);
			return;
		}
		Console.WriteLine(Describe(G, " at " + XYZ(G.transform.position) + " rot " + XYZ(G.transform.rotation.eulerAngles)));
		// Only direct children are listed, one level deep.
		foreach (Transform c in G.transform)
			Console.WriteLine("  " + Describe(c.gameObject, ""));
	}

	static string XYZ(Vector3 v)
	{
		return string.Format(IC, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);
	}

	/// <summary>One line: name, state, and the Text, Image fill, button, material, camera, animator, agent, body, line or minimap it has.</summary>
	static string Describe(GameObject G, string pos)
	{
		// Tells three states apart: inactive itself, active but under an inactive parent, and
		// fully active.
		string s = G.name + (G.activeSelf ? G.activeInHierarchy ? " active" : " active (parent inactive)" : " inactive") + pos;
		Text T = G.GetComponent<Text>();
		if (T != null)
			s += " text \"" + T.text + "\"" + " size " + T.fontSize;
		Image I = G.GetComponent<Image>();
		if (I != null)
			s += " fill " + I.fillAmount.ToString(IC);
		Button B = G.GetComponent<Button>();
		if (B != null)
			s += B.interactable ? " [button]" : " [button, not interactable]";
		SkinnedMeshRenderer R = G.GetComponent<SkinnedMeshRenderer>();
		if (R != null && R.material != null)
			s += " material " + R.material.name;
		Camera C = G.GetComponent<Camera>();
		if (C != null)
			s += " far " + C.farClipPlane.ToString(IC);
		Animator A = G.GetComponent<Animator>();
		if (A != null)
			s += " Animator " + (A.enabled ? "on" : "off");
		NavMeshAgent N = G.GetComponent<NavMeshAgent>();
		if (N != null)
			s += " NavMeshAgent " + (N.enabled ? "on" : "off");
		Rigidbody RB = G.GetComponent<Rigidbody>();
		if (RB != null)
			s += " gravity " + (RB.useGravity ? "on" : "off") + " kinematic " + (RB.isKinematic ? "on" : "off");
		LineRenderer L = G.GetComponent<LineRenderer>();
		// Only the first two points of the line are shown.
		if (L != null)
			s += " line " + XYZ(L.GetPosition(0)) + " -> " + XYZ(L.GetPosition(1));
		bl_MiniMap M = G.GetComponent<bl_MiniMap>();
		if (M != null)
			s += " following " + (M.m_Target != null ? M.m_Target.name : "nothing");
		return s + (G.transform.childCount > 0 ? ", " + G.transform.childCount + " children" : "");
	}
}
