// Stand-in for the QuickSDK channel SDK: the role reported on entering the game, creating a role and levelling up.
namespace quicksdk
{
	public class GameRoleInfo
	{
		public string gameRoleBalance;
		public string gameRoleID;
		public string gameRoleLevel;
		public string gameRoleName;
		public string partyName;
		public string serverID;
		public string serverName;
		public string vipLevel;
		public string roleCreateTime;
	}
}
