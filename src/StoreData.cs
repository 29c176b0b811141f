using System;
using System.Globalization;
using static g.txt.TXTFactory;

/// <summary>
/// A store of the store list (a marketmanager row): its kind, the level that opens it and, for
/// event stores, its dates ("yyyy-MM-dd HH:mm:ss" on the server's clock; empty = no bound).
/// </summary>
public class StoreData
{
	public ShopData.ShopType storeType;
	public DateTime openTime;
	public DateTime closeTime;
	public int unlockLevel;

	public void Init(TXTmarketmanager table)
	{
		storeType = (ShopData.ShopType)table.store_type;
		openTime = ParseTime(table.open_time, DateTime.MinValue);
		closeTime = ParseTime(table.close_time, DateTime.MaxValue);
		unlockLevel = table.unlock_level;
	}

	public string name
	{
		get { return LocalizationManager.GetInstance().GetString("${UI_STORE_" + (int)storeType + "}"); }
	}

	public static DateTime ParseTime(string text, DateTime none)
	{
		return string.IsNullOrEmpty(text) ? none : DateTime.ParseExact(text, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
	}
}
