/*
 * Plays a tutorial by turning each command into an action that ends in NextStep. Story and dialog
 * commands pass NextStep to LegendRoot as the callback for when the box closes. The wait and tap
 * commands run as coroutines on the LegendRoot instance, poll once a frame, and call NextStep when
 * their condition holds. A tap command installs a finger-tip prefab over its target and uninstalls
 * it once the tap is seen. While a building tap is pending, the static TutorialBlock flags on
 * TapObjectScript and MouseCameraScript stay set.
 */
using System.Collections;
using Libra.Unity;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// A tutorial of this game: plays the built-in commands (stories, waits, finger tips on a screen's
/// control or a town building, dialogs) and moves on when each is done; Custom commands are the
/// subclass's.
/// </summary>
public abstract class LegendTutorial : BaseTutorial
{
	public static bool SkipToDrawCard;
	public static bool SkipToFirstBattle;
	public static bool SkipFirstBattle;
	public static bool SkipToEndStory;
	public static bool SkipEndStory;

	/// <summary>
	/// The last story line of the summon introduction; the draw-card tutorial's lines follow it.
	/// </summary>
	public const int Dialog_ZhaoHuan_End = 230;

	private const string k_TutorialClickPath = "UI/Tutorial/TutorialClick";

	/// <summary>
	/// Keeps the typed value for the Type property, because the base constructor only receives it
	/// cast to a byte.
	/// </summary>
	private readonly TutorialType m_Type;

	public LegendTutorial(TutorialType type, bool skipPrevFinish)
		: base((byte)type, skipPrevFinish)
	{
		m_Type = type;
	}

	public TutorialType Type
	{
		get
		{
			return m_Type;
		}
	}

	protected static string GetFingerTipes(string key)
	{
		return LocalizationManager.GetInstance().GetString(key);
	}

	/// <summary>
	/// Localizes each key and joins the results one per line, so {"A","B"} gives "textA\ntextB" and
	/// an empty array gives an empty string.
	/// </summary>
	protected static string BuildGuideDialogStr(string[] keys)
	{
		string[] lines = new string[keys.Length];
		for (int i = 0; i < keys.Length; i++)
		{
			lines[i] = LocalizationManager.GetInstance().GetString(keys[i]);
		}
		return string.Join("\n", lines);
	}

	protected override void OnGotoCommand(BaseTutorialCommand command)
	{
		OnGotoCommand((TutorialData.Command)command);
	}

	/// <summary>
	/// args is read by position and cast to the type each command expects, so a wrong type throws
	/// here. A command type not listed does nothing and never calls NextStep, which leaves it to an
	/// override.
	/// </summary>
	protected virtual void OnGotoCommand(TutorialData.Command command)
	{
		object[] args = command.args;
		switch (command.commandType)
		{
		case TutorialData.Command.CommandType.WaitScene:
			// Compares the active scene's name with args[0] once a frame until they are equal.
			Run(WaitUntil(() => SceneManager.GetActiveScene().name.Equals((string)args[0])));
			break;
		case TutorialData.Command.CommandType.WaitTime:
			Run(WaitTime((float)args[0]));
			break;
		case TutorialData.Command.CommandType.WaitForScreenFadeout:
			Run(WaitUntil(() => !IsScreenLoading()));
			break;
		case TutorialData.Command.CommandType.Story:
			// args[0] and args[1] go straight to PopStoryTutorialDialogBox, and NextStep runs when
			// that box is done.
			LegendRoot.GetInstance().PopStoryTutorialDialogBox((int)args[0], (int)args[1], NextStep);
			break;
		case TutorialData.Command.CommandType.ClickCom:
			Run(ClickCom((string)args[0], (string)args[1], (string)args[2]));
			break;
		case TutorialData.Command.CommandType.ClickBuilding:
			Run(ClickBuilding((string)args[0], (string)args[1]));
			break;
		case TutorialData.Command.CommandType.WaitUI:
			// args[1] picks the direction: true waits for the UI to be shown, false waits for it
			// to be hidden or absent.
			Run(WaitUntil(() => IsUIShown((string)args[0]) == (bool)args[1]));
			break;
		case TutorialData.Command.CommandType.Dialog:
			LegendRoot.GetInstance().PopDialogBox((string)args[0], NextStep);
			break;
		}
	}

	private void Run(IEnumerator routine)
	{
		LegendRoot.GetInstance().StartCoroutine(routine);
	}

	/// <summary>
	/// StartCoroutine runs this until the first yield at once, so a condition that already holds
	/// calls NextStep inside OnGotoCommand itself.
	/// </summary>
	private IEnumerator WaitUntil(System.Func<bool> done)
	{
		while (!done())
		{
			yield return 0;
		}
		NextStep();
	}

	private IEnumerator WaitTime(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		NextStep();
	}

	private static bool IsScreenLoading()
	{
		LoadingTips tips = UIRootScript.GetCurrentLoadingTips();
		// Loading counts only while the tips object is active itself; missing tips count as not
		// loading.
		return tips != null && tips.gameObject.activeSelf;
	}

	private static bool IsUIShown(string ui)
	{
		GameObject go = UIRootScript.SearchUI(ui);
		return go != null && go.activeInHierarchy;
	}

	private static GameObject ShowFinger(string tip)
	{
		GameObject finger = UIRootScript.InstallUIPrefab(k_TutorialClickPath);
		finger.transform.Find("Tips").GetComponent<Text>().text = tip;
		return finger;
	}

	/// <summary>
	/// Waits for the control at path under the screen ui, points at it, and moves on when the player
	/// taps it.
	/// </summary>
	private IEnumerator ClickCom(string ui, string path, string tip)
	{
		Transform target = null;
		// Yields before the first search, so the target is looked up one frame later at the
		// earliest. It loops until the control exists and is active in the hierarchy.
		while (target == null || !target.gameObject.activeInHierarchy)
		{
			yield return 0;
			GameObject root = UIRootScript.SearchUI(ui);
			target = root != null ? root.transform.Find(path) : null;
		}
		GameObject finger = ShowFinger(tip);
		bool tapped = false;
		Toggle toggle = target.GetComponent<Toggle>();
		if (toggle != null)
		{
			UnityEngine.Events.UnityAction<bool> onToggle = isOn => tapped = true;
			toggle.onValueChanged.AddListener(onToggle);
			while (!tapped)
			{
				yield return 0;
			}
			// Removes the listener so later taps on the same control no longer touch this finished
			// coroutine.
			toggle.onValueChanged.RemoveListener(onToggle);
		}
		else
		{
			Button button = target.GetComponent<Button>();
			UnityEngine.Events.UnityAction onClick = () => tapped = true;
			button.onClick.AddListener(onClick);
			while (!tapped)
			{
				yield return 0;
			}
			button.onClick.RemoveListener(onClick);
		}
		UIRootScript.UninstallUIPrefab(finger);
		NextStep();
	}

	/// <summary>
	/// Points at the town building of that name, holding every other tap and the camera, and moves on
	/// when the player taps it.
	/// </summary>
	private IEnumerator ClickBuilding(string name, string tip)
	{
		TapObjectScript building = null;
		while (building == null)
		{
			GameObject go = GameObject.Find(name);
			building = go != null ? go.GetComponentInChildren<TapObjectScript>() : null;
			yield return 0;
		}
		GameObject finger = ShowFinger(tip);
		// Blocks taps on other objects and camera moves so the player can only tap the building
		// pointed at.
		TapObjectScript.TutorialBlock = true;
		MouseCameraScript.TutorialBlock = true;
		bool tapped = false;
		building.onTutorialTap = () => tapped = true;
		while (!tapped)
		{
			yield return 0;
		}
		building.onTutorialTap = null;
		// Clears both blocks before NextStep, so the next command starts with normal input.
		TapObjectScript.TutorialBlock = false;
		MouseCameraScript.TutorialBlock = false;
		UIRootScript.UninstallUIPrefab(finger);
		NextStep();
	}
}
