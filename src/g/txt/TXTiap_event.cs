/*
 * Holds one iap_event table row; its short iap_id has the same type as TXTiap.id, and event_start
 * and event_end stay as strings.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTiap_event : GTXT
		{
			public short event_id;
			public short iap_id;
			public string event_desc;
			public short event_times;
			public string event_start;
			public string event_end;
			public int extra_gem_pay;
			public int extra_gem;
			public int amount_limit_time;
		}
	}
}
