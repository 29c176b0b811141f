using com.tellaren.legend.net.protocol;

namespace legend.net.protocol.logic.request
{
	/// <summary>
	/// Turns items of one template into the target template of the same transform group.
	/// </summary>
	public class ItemTranslateRequest : GRequest
	{
		public ItemTranslateRequest(int sourceTemplateId, int targetTemplateId) : base(1147, sourceTemplateId, targetTemplateId)
		{
		}
	}
}
