namespace Libra.Unity
{
	/// <summary>
	/// The bundles that AssetBundleUtil.UnloadAll keeps loaded: those of the objects kept in the pool.
	/// </summary>
	public interface IDoNotDestroyABList
	{
		bool IsDoNotDestroyAssetBundleFix(string bundlePath);

		void AddDoNot(string assetPath);

		void ClearPathList();
	}
}
