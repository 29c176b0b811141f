using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A hero's stats before and after a change, side by side.
/// </summary>
public class ComCharacterAbilityChange : MonoBehaviour
{
	[SerializeField]
	Text m_TxtHp;
	[SerializeField]
	Text m_TxtStr;
	[SerializeField]
	Text m_TxtDef;
	[SerializeField]
	Text m_TxtInt;
	[SerializeField]
	Text m_TxtRes;

	public void Set(CharacterData prev, CharacterData next)
	{
		m_TxtHp.text = prev.maxhp + " > " + next.maxhp;
		m_TxtStr.text = prev.str + " > " + next.str;
		m_TxtDef.text = prev.def + " > " + next.def;
		m_TxtInt.text = prev.inte + " > " + next.inte;
		m_TxtRes.text = prev.res + " > " + next.res;
	}
}
