using System.Collections.Generic;
using Libra.Unity;

/// <summary>
/// The asset bundles kept loaded when the others are unloaded: those of the assets added here.
/// </summary>
public class LegendDoNotDestroyAbList : IDoNotDestroyABList
{
	private readonly List<string> m_Paths = new List<string>();

	public bool IsDoNotDestroyAssetBundleFix(string bundlePath)
	{
		return m_Paths.Exists(p => bundlePath.EndsWith(p));
	}

	public void AddDoNot(string assetPath)
	{
		m_Paths.Add(assetPath.ToLowerInvariant());
	}

	public void ClearPathList()
	{
		m_Paths.Clear();
	}
}
