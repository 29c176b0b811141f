using UnityEngine;

/// <summary>
/// Destroys its object when it has lived for life seconds; a pooled object disables it.
/// </summary>
public class AutoDestroyScript : MonoBehaviour
{
	public float life = 1f;

	private float m_Lived;

	private void Update()
	{
		m_Lived += Time.deltaTime;
		if (m_Lived >= life)
		{
			Destroy(gameObject);
		}
	}
}
