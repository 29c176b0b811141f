using legend.battle.logic;

/// <summary>
/// Told by a projectile when it reaches its target, to show that hit of the action.
/// </summary>
public interface IHitProcess
{
	void OnHitProcessRange(OneTimeResult otr, int times, int index, ActionResult ar);
}
