using UnityEngine;

/// <summary>
/// Draws its object's materials in the given render queue; Reset gives them back the queues they had.
/// </summary>
public class RenderQueueScript : MonoBehaviour
{
	public int renderQueue = 3000;

	private Material[] m_Materials;

	private int[] m_OriginalQueues;

	private void Start()
	{
		Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
		System.Collections.Generic.List<Material> materials = new System.Collections.Generic.List<Material>();
		foreach (Renderer r in renderers)
		{
			materials.AddRange(r.materials);
		}
		m_Materials = materials.ToArray();
		m_OriginalQueues = new int[m_Materials.Length];
		for (int i = 0; i < m_Materials.Length; i++)
		{
			m_OriginalQueues[i] = m_Materials[i].renderQueue;
			m_Materials[i].renderQueue = renderQueue;
		}
	}

	public void Reset()
	{
		if (m_Materials == null)
		{
			return;
		}
		for (int i = 0; i < m_Materials.Length; i++)
		{
			m_Materials[i].renderQueue = m_OriginalQueues[i];
		}
	}
}
