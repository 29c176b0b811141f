// Stand-in for the Unity engine: KeyCode (the keys the game reads).
namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Return = 13,
		Escape = 27,
		Space = 32,
		A = 97,
		D = 100,
		S = 115,
		W = 119,
		F1 = 282,
		Home = 278,
		Menu = 319
	}
}
