/*
 * Shows and hides region overlay objects with a constant highlight in _color; each object gets its
 * HighlightableObject in Start and starts hidden.
 */
using UnityEngine;

public class RegionHighlightingHelper : MonoBehaviour
{
	public GameObject[] regionAlphaBody;

	public Color _color;

	private void Start()
	{
		if (regionAlphaBody == null)
		{
			return;
		}
		for (int i = 0; i < regionAlphaBody.Length; i++)
		{
			regionAlphaBody[i].AddComponent<HighlightableObject>();
			regionAlphaBody[i].SetActive(false);
		}
	}

	private void Update()
	{
	}

	/// <summary>
	/// Needs Start to have run, since the HighlightableObject looked up here is added there.
	/// </summary>
	public void HighLightingOn(int index)
	{
		regionAlphaBody[index].SetActive(true);
		regionAlphaBody[index].GetComponent<HighlightableObject>().ConstantOn(_color);
	}

	public void HighLightingOff(int index)
	{
		regionAlphaBody[index].SetActive(false);
		regionAlphaBody[index].GetComponent<HighlightableObject>().ConstantOff();
	}
}
