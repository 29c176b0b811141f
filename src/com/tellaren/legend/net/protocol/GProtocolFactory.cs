namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// Builds an empty record from its class id (cid).
	/// </summary>
	public class GProtocolFactory
	{
		/// <summary>
		/// Added to every protocol DateTime on reading (and taken off on writing).
		/// </summary>
		public static int OffsetMillisecond = 0;

		public static g.net.GProtocolClass newInstance(int cid)
		{
			switch (cid)
			{
				case 1: return new PPlayer();
				case 2: return new PCharacter();
				case 3: return new PLogin();
				case 4: return new PItem();
				case 5: return new PIdNum();
				case 6: return new PChest();
				case 7: return new PFriend();
				case 8: return new PTournament();
				case 9: return new PPubSubMessage();
				case 10: return new PDungeonBuf();
				case 11: return new PPlayerFight();
				case 12: return new PDungeon();
				case 13: return new PPlayerShop();
				case 14: return new PServerInfo();
				case 15: return new PPromotion();
				case 16: return new PDownloadParams();
				case 17: return new PSign();
				case 18: return new PLevel();
				case 19: return new PFiend();
				case 27: return new PShop();
				case 39: return new PLimitPackage();
				case 42: return new PRank();
				case 47: return new PLevelPass();
				case 49: return new PRaidBoss();
				case 50: return new PRaidBossDamage();
				case 51: return new PLevelLog();
			}
			return null;
		}
	}
}
