// Stand-in for the TapDB analytics SDK: the user's sex reported.
public enum TGTUserSex
{
	TGTSexUnknown
}
