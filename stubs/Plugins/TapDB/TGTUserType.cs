// Stand-in for the TapDB analytics SDK: the kind of user reported.
public enum TGTUserType
{
	TGTTypeRegistered
}
