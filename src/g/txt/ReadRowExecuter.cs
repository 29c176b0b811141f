/*
 * Fills one new table row from the header names and cells.
 */
namespace g.txt
{
	public delegate void ReadRowExecuter(GTXT row, string[] fieldsName, string[] data);
}
