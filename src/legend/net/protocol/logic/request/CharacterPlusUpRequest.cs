using com.tellaren.legend.net.protocol;

namespace legend.net.protocol.logic.request
{
	/// <summary>
	/// Awakens a hero once: [hero record id]; the server takes the shards, stones and gold.
	/// </summary>
	public class CharacterPlusUpRequest : GRequest
	{
		public CharacterPlusUpRequest(CharacterData charData) : base(1026, charData.id)
		{
		}
	}
}
