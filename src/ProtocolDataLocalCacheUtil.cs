/*
 * Stores arrays of protocol objects under a string key. Save writes a count byte, then for each
 * object its class id byte followed by its own serialized fields. Load reverses this, using the
 * factory to create each object from its id before reading its fields.
 */
using g.net;
using g.save;
using g.utils;

public class ProtocolDataLocalCacheUtil {
	private static GPFactory factory = new GPFactory(com.tellaren.legend.net.protocol.GProtocolFactory.newInstance);

	public static void SetSavePath(string path) {
		SaveDataByKeyValue.SetSavePath(path);
	}

	public static void Save(string key,params GProtocolClass[] paramArray) {
		GByteBuf protocolDataBuf = new GByteBuf();

		protocolDataBuf.WriteByte((byte)paramArray.Length);
		foreach(GProtocolClass protocolData in paramArray) {
			protocolDataBuf.WriteByte((byte)protocolData.cid());
			protocolData.write(protocolDataBuf);
		}

		{
			// Takes every byte written so far, from the start of the buffer up to the write
			// offset.
			byte[] bytes = protocolDataBuf.ReadBytes(protocolDataBuf.WriteOffset());
			SaveDataByKeyValue.SetBytes(key,bytes);
		}
	}

	public static GProtocolClass[] Load(string key) {
		byte[] bytes = SaveDataByKeyValue.GetBytes(key);

		if(bytes != null) {
			GByteBuf protocolDataBuf = new GByteBuf(bytes);

			byte protocolNum = protocolDataBuf.ReadByte();
			GProtocolClass[] protocolArray = new GProtocolClass[protocolNum];
			for(int i = 0;i < protocolNum;i++) {
				byte protocolCid = protocolDataBuf.ReadByte();
				GProtocolClass p = factory(protocolCid);
				p.read(protocolDataBuf);
				protocolArray[i] = p;
			}

			return protocolArray;
		}

		// A key with no stored bytes gives null rather than an empty array.
		return null;
	}
		
	public static void Clear(string key) {
		SaveDataByKeyValue.DeleteKey(key);
	}
}
