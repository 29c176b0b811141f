// Stand-in for the maker's FrLibs library: the loader of the asset configuration bundles; this
// build packs no such bundles, so it is ready once it starts.
using UnityEngine;

namespace FrLibs
{
	public class FrLoadAssetBundleScript : MonoBehaviour
	{
		public bool bInit;

		void Start()
		{
			bInit = true;
		}
	}
}
