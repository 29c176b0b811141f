namespace Libra.Unity
{
	/// <summary>
	/// Tells AssetBundleUtil.UnloadAll which bundles stay loaded.
	/// </summary>
	public interface IDoNotDestroyABList
	{
		bool IsDoNotDestroyAssetBundleFix(string bundlePath);
	}
}
