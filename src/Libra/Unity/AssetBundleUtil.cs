/*
 * Keeps AssetBundles loaded and reference-counted in one static dictionary keyed by path, along
 * with a list of manifests used to find each bundle's direct dependencies. A load, either as a
 * coroutine over WWW or synchronously with LoadFromFile, first loads or re-counts every dependency
 * found beside the requested path, then loads or re-counts the bundle itself. UnloadBundle
 * releases the same set of references, and a bundle is destroyed only when its count reaches zero.
 * UnloadAll ignores counts and destroys everything except bundles the doNotDestroyAbList hook
 * protects. Manifests must be registered before loading, or dependencies are not followed.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Libra.Unity
{
	public class AssetBundleUtil
	{
		/// <summary>
		/// Pairs a loaded bundle with its reference count; the entry stays until UnloadSingleBundle
		/// brings the count to zero or UnloadAll removes it.
		/// </summary>
		private class AssetBundleHelper
		{
			public int Times { get; set; }

			public AssetBundle Bundle { get; set; }
		}
		
		public delegate void VoidDelegate(AssetBundle bundle);

		/// <summary>
		/// Keys are the exact path strings used, so the same file reached through two spellings of
		/// its path gets two separate entries.
		/// </summary>
		private static Dictionary<string, AssetBundleHelper> m_BundleDic;

		/// <summary>
		/// Each registered manifest is asked for dependencies on every load and unload, so a
		/// dependency listed in two manifests gains two references on load and loses two on unload.
		/// </summary>
		private static List<AssetBundleManifest> m_ManifestList;
		
		/// <summary>
		/// Must be assigned before UnloadAll, which queries it for every loaded key.
		/// </summary>
		public static IDoNotDestroyABList doNotDestroyAbList;

		static AssetBundleUtil()
		{
			m_BundleDic = new Dictionary<string, AssetBundleHelper>();
			m_ManifestList = new List<AssetBundleManifest>();
		}

		public static void LoadManifest(MonoBehaviour monoScript, string path)
		{
            LoadBundle(monoScript, path, OnGetManifest);
		}

		/// <summary>
		/// Unloads with false so the manifest object already taken from the bundle stays usable
		/// after the bundle itself is released.
		/// </summary>
		public static void LoadManifest(string path)
		{
			AssetBundle bundle = AssetBundle.LoadFromFile(path);
			AssetBundleManifest manifest = bundle.LoadAsset("AssetBundleManifest") as AssetBundleManifest;
			m_ManifestList.Add(manifest);
			bundle.Unload(false);
		}

		private static void OnGetManifest(AssetBundle bundle)
		{
			m_ManifestList.Add((AssetBundleManifest)bundle.LoadAsset("AssetBundleManifest"));
			bundle.Unload(false);
		}

		/// <summary>
		/// DirectoryInfo.Name yields the last path segment, e.g. "bundles/ui" gives "ui", the form
		/// manifests use for bundle names.
		/// </summary>
		private static string GetFileName(string fullPath)
		{
			return new DirectoryInfo(fullPath).Name;
		}

		/// <summary>
		/// For "bundles/ui" this returns "bundles/", so appending a dependency named "common" gives
		/// "bundles/common".
		/// </summary>
		private static string GetFilePath(string fullPath)
		{
			string fileName = new DirectoryInfo(fullPath).Name;
			// Only the last occurrence of the name is removed, so "a/a" becomes "a/".
			int index = fullPath.LastIndexOf(fileName);
			return index < 0 ? fullPath : fullPath.Remove(index, fileName.Length);
		}

		public static void UnloadAll()
		{
			// Keys are gathered first because removing entries while enumerating the dictionary
			// would throw.
			List<string> assetbundleList = new List<string>();
			foreach (var item in m_BundleDic)
			{
				if (doNotDestroyAbList.IsDoNotDestroyAssetBundleFix(item.Key))
				{
					continue;
				}
				assetbundleList.Add(item.Key);
			}

			foreach (var name in assetbundleList)
			{
				// Unload(true) also destroys assets already loaded from the bundle, whatever its
				// remaining count.
				m_BundleDic[name].Bundle.Unload(true);
				m_BundleDic.Remove(name);
			}

			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}

		/// <summary>
		/// Releases one reference on the bundle and one on each direct dependency per manifest,
		/// mirroring what a load adds; dependencies of dependencies are not touched.
		/// </summary>
		public static void UnloadBundle(string path)
		{
			UnloadSingleBundle(path);

			foreach (var manifest in m_ManifestList)
			{
				string name = GetFileName(path);
				string[] depBundles = manifest.GetDirectDependencies(name);
				foreach (var b in depBundles)
				{
					UnloadSingleBundle(GetFilePath(path) + b);
				}
			}
		}

		public static void LoadBundle(MonoBehaviour monoScript, string path, VoidDelegate callback)
		{
			monoScript.StartCoroutine(LoadSingleBundle(path, callback));
		}

		/// <summary>
		/// Dependencies are handled first, each either counted again or downloaded, then the
		/// requested bundle; the callback runs once with the bundle, or with null if it failed. A
		/// failed dependency is only logged and does not stop the main load.
		/// </summary>
		private static IEnumerator LoadSingleBundle(string path, VoidDelegate callback)
		{
			foreach (var manifest in m_ManifestList)
			{
				string filePath = GetFilePath(path);
				string fileName = GetFileName(path);

				string[] deps = manifest.GetDirectDependencies(fileName);
				foreach (var depBundle in deps)
				{
					string fullPath = filePath + depBundle;
					if (m_BundleDic.ContainsKey(fullPath))
					{
						m_BundleDic[fullPath].Times += 1;
						continue;
					}
				
					WWW www = new WWW(fullPath);
					yield return www;

					// Another coroutine may have loaded this path while this one waited, so the
					// check is repeated; the second download is then discarded and only the count
					// rises.
					if (m_BundleDic.ContainsKey(fullPath))
					{
						m_BundleDic[fullPath].Times += 1;
						www.Dispose();
						continue;
					}

					if (string.IsNullOrEmpty(www.error))
					{
						AssetBundleHelper bundleHelper = new AssetBundleHelper();
						bundleHelper.Times = 1;
						bundleHelper.Bundle = www.assetBundle;
						m_BundleDic.Add(fullPath, bundleHelper);
					}
					else
					{
						Debug.Log("Load Prefab Assetbundles Error : " + www.error);
					}
					
					www.Dispose();
                }
			}

			if (m_BundleDic.ContainsKey(path))
			{
				m_BundleDic[path].Times += 1;
				
				if (callback != null)
				{
					callback(m_BundleDic[path].Bundle);
				}
				yield return 0;
			}
			else
			{
				WWW request = new WWW(path);
				yield return request;

				// Same re-check after the wait as for dependencies, so a path never gets two
				// dictionary entries.
				if (m_BundleDic.ContainsKey(path))
				{
					m_BundleDic[path].Times += 1;
					if (callback != null)
						callback(m_BundleDic[path].Bundle);
				}
				else if (string.IsNullOrEmpty(request.error))
				{
					AssetBundleHelper sencondHelper = new AssetBundleHelper();
					sencondHelper.Times = 1;
					sencondHelper.Bundle = request.assetBundle;
					m_BundleDic.Add(path, sencondHelper);
					if (callback != null)
						callback(sencondHelper.Bundle);
				}
				else
				{
					Debug.Log("Load Prefab Assetbundles Error : " + request.error);
					if (callback != null)
						callback(null);
				}
				
				request.Dispose();
			}
			Resources.UnloadUnusedAssets();
		}

		/// <summary>
		/// Paths not in the dictionary are ignored, so extra unloads do nothing; at zero the bundle
		/// is unloaded with true and its entry dropped. Paths containing "4@" are logged as errors
		/// when fully released.
		/// </summary>
		private static void UnloadSingleBundle(string path)
		{
			if (m_BundleDic.ContainsKey(path))
			{
				m_BundleDic[path].Times -= 1;
				if (m_BundleDic[path].Times == 0)
				{
					if (path.Contains("4@"))
					{
						Debug.LogError("Unload bundle : " + path + " completely");
					}
					m_BundleDic[path].Bundle.Unload(true);
					m_BundleDic.Remove(path);
				}
			}
		}

		/// <summary>
		/// Each call adds one reference that UnloadBundle must release. It returns null if the main
		/// bundle cannot be loaded; failed dependencies are only logged.
		/// </summary>
		public static AssetBundle LoadBundle(string path)
		{
			foreach (var manifest in m_ManifestList)
			{
				string filePath = GetFilePath(path);
				string fileName = GetFileName(path);
				
				string[] deps = manifest.GetDirectDependencies(fileName);
				
				foreach (var depBundle in deps)
				{
					string fullPath = filePath + depBundle;
					
					if (m_BundleDic.ContainsKey(fullPath))
					{
						m_BundleDic[fullPath].Times += 1;
						continue;
					}
					
					AssetBundle request = AssetBundle.LoadFromFile(fullPath);
					if (request != null)
					{
						AssetBundleHelper sencondHelper = new AssetBundleHelper();
						sencondHelper.Times = 1;
						sencondHelper.Bundle = request;
						m_BundleDic.Add(fullPath, sencondHelper);
					}
					else
					{
						Debug.Log("Load Prefab Assetbundles Error" + fullPath);
					}
				}
			}

			AssetBundle assetBundle = null;
			
			if (m_BundleDic.ContainsKey(path))
			{
				m_BundleDic[path].Times += 1;
				assetBundle = m_BundleDic[path].Bundle;
			}
			else
			{
				assetBundle = AssetBundle.LoadFromFile(path);
				if (assetBundle != null)
				{
					AssetBundleHelper sencondHelper = new AssetBundleHelper();
					sencondHelper.Times = 1;
					sencondHelper.Bundle = assetBundle;
					m_BundleDic.Add(path, sencondHelper);
				}
				else
				{
					Debug.Log("Load Prefab Assetbundles Error : " + path);
				}
			}

			return assetBundle;
		}
	}
}
