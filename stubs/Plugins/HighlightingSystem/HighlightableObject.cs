// Stand-in for the HighlightingSystem plug-in: a highlight on an object, kept as state (nothing is drawn).
using UnityEngine;

public class HighlightableObject : MonoBehaviour
{
	public bool constantly { get; private set; }

	public Color color { get; private set; }

	public void ConstantOn(Color c)
	{
		constantly = true;
		color = c;
	}

	public void ConstantOff()
	{
		constantly = false;
	}
}
