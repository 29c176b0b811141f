/*
 * Buff with no trigger that only carries presentation data for start-of-turn recovery.
 * SetTriggerType sets its ID, long duration and display flag.
 */
namespace legend.battle.logic
{
	public class X19000AttributeRecoveryEveryTurnStart : Buff
	{
		public X19000AttributeRecoveryEveryTurnStart()
		{
		}
		
		public override void SetTriggerType()
		{
			this.triggerType = BuffTriggerType.NoTrigger;
			// buffID is the enum value offset by 10000.
			this.buffID = (int)(this.buffType + 10000);
			this.duration = 999;
			this.presentRecoveryWhenTurnStart = true;
		}
	}
}
