/*
 * The player, from response field 1; null unless that field is a PPlayer.
 */
using com.tellaren.legend.net.protocol;

namespace legend.net.protocol.logic.response
{
	public class ItemTranslateResponse : GResponse
	{
		public PPlayer player
		{
			get
			{
				return Get(1) as PPlayer;
			}
		}
	}
}
