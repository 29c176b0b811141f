// Stand-in for the UC (9game) SDK: the screen orientation of its screens.
public enum UCOrientation
{
	LANDSCAPE
}
