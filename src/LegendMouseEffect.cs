using UnityEngine;

/// <summary>
/// The tap effect: on each press its effect object starts again where the screen was touched.
/// </summary>
public class LegendMouseEffect : MonoBehaviour
{
	public GameObject effect;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			effect.transform.position = Input.mousePosition;
			effect.SetActive(false);
			effect.SetActive(true);
		}
	}
}
