/*
 * Reads value 1 as PPlayer and value 2 as PDownloadParams; a mismatched type reads as null.
 */
using com.tellaren.legend.net.protocol;

public class QuickClearResponse : GResponse
{
	public PPlayer Player
	{
		get
		{
			return Get(1) as PPlayer;
		}
	}

	public PDownloadParams Params
	{
		get
		{
			return Get(2) as PDownloadParams;
		}
	}
}
