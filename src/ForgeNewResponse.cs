/*
 * player reads reply field 1, null when it is not a PPlayer.
 */
using com.tellaren.legend.net.protocol;

public class ForgeNewResponse : GResponse
{
	public PPlayer player
	{
		get
		{
			return Get(1) as PPlayer;
		}
	}
}
