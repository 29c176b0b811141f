// Stand-in for the HighlightingSystem plug-in: a highlight on an object (nothing is drawn).
using UnityEngine;

public class HighlightableObject : MonoBehaviour
{
	public void ConstantOn(Color c)
	{
	}

	public void ConstantOff()
	{
	}
}
