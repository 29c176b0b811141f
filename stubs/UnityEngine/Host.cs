// Stand-in for the Unity player's loop: the scene's root objects, frames with a fixed step of game
// time (Start, Update, Invoke, coroutines, LateUpdate, Destroy at frame end), and the host's input:
// a click, typed text, a toggle or a slider on a UI object by its path, and a listing of the active UI.
// It knows nothing of the game.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	/// <summary>
	/// Holds the scene roots and the pending destroys. Each Step advances the clock by frameStep,
	/// then runs Start on behaviours not yet started, then Update, due Invokes and coroutines, and
	/// LateUpdate, and finally destroys what is due. The list of behaviours is taken once when the
	/// frame starts. The UI helpers find an active object by its path of names, where [n] counts
	/// earlier siblings that share the name.
	/// </summary>
	public static class Host
	{
		private static readonly List<GameObject> s_Roots = new List<GameObject>();

		private static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();

		public static float frameStep = 1f / 30f;

		public static readonly List<Exception> errors = new List<Exception>();

		internal static bool BlankSceneLoaded;

		internal static void AddRoot(GameObject go)
		{
			if (go.m_Asset)
			{
				return;
			}
			go.m_InScene = true;
			if (!s_Roots.Contains(go))
			{
				s_Roots.Add(go);
			}
		}

		internal static void RemoveRoot(GameObject go)
		{
			s_Roots.Remove(go);
		}

		internal static List<GameObject> Roots()
		{
			return new List<GameObject>(s_Roots);
		}

		internal static List<GameObject> AllSceneObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in s_Roots.ToArray())
			{
				Walk(root.transform, list);
			}
			return list;
		}

		private static void Walk(Transform t, List<GameObject> list)
		{
			list.Add(t.gameObject);
			foreach (Transform child in t.m_Children.ToArray())
			{
				Walk(child, list);
			}
		}

		internal static void ScheduleDestroy(Object obj, float at)
		{
			s_Destroys.Add(new KeyValuePair<Object, float>(obj, at));
		}

		internal static void Report(Exception e)
		{
			errors.Add(e);
		}

		internal static void UnloadScene()
		{
			foreach (GameObject root in s_Roots.ToArray())
			{
				if (!root.m_DontDestroy)
				{
					root.DestroyNow();
				}
			}
		}

		private static List<MonoBehaviour> ActiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in AllSceneObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.m_Components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.m_Enabled && mb.m_Awoken)
					{
						list.Add(mb);
					}
				}
			}
			return list;
		}

		private static bool Alive(MonoBehaviour mb)
		{
			return !mb.m_Destroyed && mb.m_Enabled && mb.gameObject.activeInHierarchy;
		}

		public static void Step()
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = frameStep;
			Time.deltaTime = frameStep * Time.timeScale;
			Time.unscaledTime += frameStep;
			Time.realtimeSinceStartup += frameStep;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = ActiveBehaviours();
			foreach (MonoBehaviour mb in behaviours)
			{
				if (!mb.m_Started && Alive(mb))
				{
					mb.m_Started = true;
					mb.Call("Start");
				}
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.m_Started && Alive(mb))
				{
					mb.Call("Update");
				}
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				if (Alive(mb))
				{
					mb.RunInvokes();
				}
				if (!mb.m_Destroyed && mb.gameObject.activeInHierarchy)
				{
					mb.RunCoroutines();
				}
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.m_Started && Alive(mb))
				{
					mb.Call("LateUpdate");
				}
			}
			DestroyDue();
		}

		/// <summary>
		/// The end of a frame: the objects whose destroy is due go.
		/// </summary>
		private static void DestroyDue()
		{
			foreach (KeyValuePair<Object, float> d in s_Destroys.ToArray())
			{
				if (d.Value <= Time.time)
				{
					s_Destroys.Remove(d);
					d.Key.DestroyNow();
				}
			}
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
			{
				Step();
			}
		}

		public static void Run(float seconds)
		{
			float end = Time.unscaledTime + seconds;
			while (Time.unscaledTime < end)
			{
				Step();
			}
		}

		public static bool RunUntil(Func<bool> done, float seconds)
		{
			float end = Time.unscaledTime + seconds;
			while (!done())
			{
				if (Time.unscaledTime >= end)
				{
					return false;
				}
				Step();
				System.Threading.Thread.Sleep(1);
			}
			return true;
		}

		public static void Quit()
		{
			foreach (GameObject go in AllSceneObjects())
			{
				foreach (Component c in go.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.m_Awoken)
					{
						mb.Call("OnApplicationQuit");
					}
				}
			}
		}

		/// <summary>
		/// Unloads the scene (the objects kept with DontDestroyOnLoad stay, as in the player) and
		/// forgets pending destroys, errors and the time scale.
		/// </summary>
		public static void Reset()
		{
			UnloadScene();
			s_Destroys.Clear();
			errors.Clear();
			BlankSceneLoaded = false;
			Time.timeScale = 1f;
		}

		/// <summary>
		/// As a player started anew: every object goes, those kept with DontDestroyOnLoad too, and
		/// the first scene is the active one again.
		/// </summary>
		public static void ResetAll()
		{
			foreach (GameObject root in s_Roots.ToArray())
			{
				root.DestroyNow();
			}
			Reset();
			SceneManagement.SceneManager.s_Active = new SceneManagement.Scene("Main");
		}

		public static string PathOf(GameObject go)
		{
			StringBuilder sb = new StringBuilder();
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				string part = t.gameObject.name;
				List<Transform> siblings = t.parent != null ? t.parent.m_Children : s_Roots.ConvertAll(r => r.transform);
				int index = 0;
				foreach (Transform s in siblings)
				{
					if (s == t)
					{
						break;
					}
					if (s.gameObject.name == part)
					{
						index++;
					}
				}
				if (index > 0)
				{
					part += "[" + index + "]";
				}
				sb.Insert(0, sb.Length > 0 ? part + "/" : part);
			}
			return sb.ToString();
		}

		public static GameObject FindByPath(string path)
		{
			foreach (GameObject go in AllSceneObjects())
			{
				if (go.activeInHierarchy && PathOf(go) == path)
				{
					return go;
				}
			}
			foreach (GameObject go in AllSceneObjects())
			{
				if (go.activeInHierarchy && (PathOf(go).EndsWith("/" + path) || go.name == path))
				{
					return go;
				}
			}
			return null;
		}

		private static GameObject Need(string path)
		{
			GameObject go = FindByPath(path);
			if (go == null)
			{
				throw new ArgumentException("no active object at " + path);
			}
			return go;
		}

		/// <summary>
		/// A click as the event system handles it within a frame, whose end destroys what the click destroyed.
		/// </summary>
		public static void Click(string path)
		{
			// Handlers are sought only on the object at the path, and disabled components get the
			// call too, except a Selectable that is not interactable; Unity's event system skips
			// disabled behaviours and goes up to the nearest parent that handles the event.
			GameObject go = Need(path);
			PointerEventData data = new PointerEventData(EventSystem.current);
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c is IPointerDownHandler)
				{
					((IPointerDownHandler)c).OnPointerDown(data);
				}
			}
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c is IPointerUpHandler)
				{
					((IPointerUpHandler)c).OnPointerUp(data);
				}
			}
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c is IPointerClickHandler && (!(c is Selectable) || ((Selectable)c).IsInteractable()))
				{
					((IPointerClickHandler)c).OnPointerClick(data);
				}
			}
			DestroyDue();
		}

		public static void Type(string path, string text)
		{
			InputField input = Need(path).GetComponent<InputField>();
			if (input == null)
			{
				throw new ArgumentException("no input field at " + path);
			}
			input.text = text;
			input.onEndEdit.Invoke(input.text);
		}

		public static void Slide(string path, float value)
		{
			Slider slider = Need(path).GetComponent<Slider>();
			if (slider == null)
			{
				throw new ArgumentException("no slider at " + path);
			}
			slider.value = value;
		}

		public static string ListUI()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GameObject go in AllSceneObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				List<string> parts = new List<string>();
				foreach (Component c in go.m_Components)
				{
					string d = c is Behaviour && !((Behaviour)c).enabled ? null : UIDescription(c);
					if (d != null)
					{
						parts.Add(d);
					}
				}
				if (parts.Count > 0)
				{
					sb.Append(PathOf(go)).Append(' ').Append(string.Join(" ", parts)).Append('\n');
				}
			}
			return sb.ToString();
		}

		private static string UIDescription(Component c)
		{
			if (c is Text)
			{
				string t = ((Text)c).text;
				return string.IsNullOrEmpty(t) ? null : "\"" + t.Replace("\n", "\\n") + "\"";
			}
			if (c is InputField)
			{
				return "[input \"" + ((InputField)c).text + "\"]";
			}
			if (c is Toggle)
			{
				return "[toggle " + (((Toggle)c).isOn ? "on" : "off") + "]";
			}
			if (c is Slider)
			{
				return "[slider " + ((Slider)c).value + "]";
			}
			if (c is Dropdown)
			{
				Dropdown d = (Dropdown)c;
				return "[dropdown " + d.value + "/" + d.options.Count + "]";
			}
			if (c is Button)
			{
				return ((Button)c).IsInteractable() ? "[button]" : "[button disabled]";
			}
			if (c is IPointerClickHandler)
			{
				return "[tap]";
			}
			return null;
		}
	}
}
