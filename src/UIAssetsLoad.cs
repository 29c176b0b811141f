using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The update screen's view: a line of text and a progress bar, refreshed every frame by its controller.
/// </summary>
public class UIAssetsLoad : MonoBehaviour
{
	[SerializeField]
	private Text m_TxtProgress;
	[SerializeField]
	private Slider m_Progress;

	public UnityAction onUpdate;

	public void SetProgress(string state, long done, long total)
	{
		float ratio = total > 0 ? Mathf.Clamp01((float)done / total) : 0f;
		m_Progress.value = ratio;
		m_TxtProgress.text = state + " " + (int)(ratio * 100) + "%";
	}

	void Update()
	{
		if (onUpdate != null)
		{
			onUpdate();
		}
	}
}
