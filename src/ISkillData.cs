/// <summary>
/// A skill shown on an info card: active or passive.
/// </summary>
public interface ISkillData
{
	int skillId { get; }

	string GetSkillName();

	string GetSkillDesc();

	int GetSkillLevel();

	string GetIconSpriteName();

	string GetElementSpriteName();

	string GetTypeSpriteName();

	string GetRangeSpriteName();

	bool isUnlock();

	string GetUnlockDesc();
}
