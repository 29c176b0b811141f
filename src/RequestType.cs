/// <summary>
/// Reply codes of the smithy and six-man requests.
/// </summary>
public class RequestType
{
	public const int GET_SIX_MAN = 1015;
	public const int FORGE = 1024;
	public const int FORGE_NEW = 1148;
}
