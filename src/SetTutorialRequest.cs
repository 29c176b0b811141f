/*
 * Sends a finished tutorial's byte id, widened to int, under code 1088.
 */
using com.tellaren.legend.net.protocol;

public class SetTutorialRequest : GRequest
{
	public SetTutorialRequest(byte tutorialId) : base(1088, (int)tutorialId)
	{
	}
}
