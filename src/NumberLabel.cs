/*
 * Counts a text label up from a start value to a target over m_Duration seconds, showing each
 * value after an optional prefix. SetTargetNum restarts the count, and Update advances it
 * linearly.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberLabel : MonoBehaviour {
	[SerializeField] private Text m_TxtNum;
	private int m_TargetNum;
	private int m_CurrentNum;
	private int m_StartNum;
	private int m_Delta;
	private string m_PrevStr;
	private float m_StartTime;
	[SerializeField] private float m_Duration = 1f;

	public void SetPrevStr(string str) {
		m_PrevStr = str;
	}

	public void SetTargetNum(int num,int startNum = 0) {
		m_CurrentNum = 0;
		m_StartNum = startNum;
		m_TargetNum = num;
		m_Delta = m_TargetNum - m_StartNum;
		m_StartTime = Time.time;
		if(m_CurrentNum >= m_TargetNum) {
			m_TxtNum.text = m_PrevStr + m_TargetNum;
		}
	}

	void OnEnable() {
		m_StartTime = Time.time;
	}

	void Update() {
		if(m_CurrentNum < m_TargetNum) {
			// This is linear interpolation: start 0, target 100, duration 1 and 0.5 s elapsed give
			// 50. The clamp below stops overshoot.
			m_CurrentNum = m_StartNum + (int)(m_Delta * (Time.time - m_StartTime) / m_Duration);
			if(m_CurrentNum > m_TargetNum) {
				m_CurrentNum = m_TargetNum;
			}
			m_TxtNum.text = m_PrevStr + m_CurrentNum;
		}
	}
}
