/*
 * At the start of every turn, heals the receiver by buffRangeValue plus y for each level. It then
 * queues a separate start-of-turn recovery buff that shows the amount.
 */
namespace legend.battle.logic
{
	public class P1213RecoverHpEveryTurnByLv : Buff
	{
		public P1213RecoverHpEveryTurnByLv()
		{
		}
		
		public override void SetTriggerType()
		{
			this.triggerType = BuffTriggerType.EveryTurn;
		}
		
		public override void DoBeforeTurn(CharacterResult cr, ActionResult ar, Turn turn)
		{
			// Example: buffRangeValue 50, y 10, level 5 gives 50 + 10 * 5 = 100.
			int num = this.buffRangeValue + this.y * this.buffReceiver.Level;
			// num is overwritten with Heal's return value, and the tip shows that value.
			num = this.buffReceiver.Heal(this.buffReceiver, num, ar, cr, turn, 0);
			Buff buff = BuffFactory.GetInstance().CreateBuff(BuffType.AttributeRecoveryEveryTurnStart);
			buff.SetTriggerType();
			buff.buffCreator = this.buffReceiver;
			buff.buffReceiver = this.buffReceiver;
			buff.buffTipApp = "+" + num;
			DoBuffResult item = buff.CreateDoBuffResult(buff.buffCreator, buff.buffReceiver, num, cr, true);
			turn.AddBuffResultAtStart(item);
			this.CreateAndSendSimpleDoBuffResult(ar, turn, cr);
		}
	}
}
