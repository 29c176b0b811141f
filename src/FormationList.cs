using System.Collections.Generic;

/// <summary>
/// A saved formation: its index and the server ids of the characters on the six places of the
/// attacking side (0-2 the front row, 3-5 the back row; 0 an empty place).
/// </summary>
public class FormationList
{
	public int id;
	public List<int> positions = new List<int>(new int[6]);
}
