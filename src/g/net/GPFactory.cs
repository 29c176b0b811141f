namespace g.net
{
	/// <summary>
	/// Makes an empty record for a class id; the connection uses it to decode replies.
	/// </summary>
	public delegate GProtocolClass GPFactory(int cid);
}
