using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Libra.Unity.UI
{
	/// <summary>
	/// Shows a picture from the web on the RawImage beside it, kept as a persistent file under its name
	/// (in folder, when given) so the next time it loads from there.
	/// </summary>
	public class RawImageGetter : MonoBehaviour
	{
		public void LoadImage(string url, string imgName, string folder = "")
		{
			string file = folder + imgName;
			if (LIBFile.IsPersistentFileExit(file))
			{
				Show(LIBFile.LoadPersistentFile(file));
				return;
			}
			StartCoroutine(Download(url + imgName, file));
		}

		private IEnumerator Download(string url, string file)
		{
			WWW www = new WWW(url);
			yield return www;
			if (www.error == null)
			{
				LIBFile.SavePersistentFile(file, www.bytes);
				Show(www.bytes);
			}
		}

		private void Show(byte[] bytes)
		{
			Texture2D tex = new Texture2D(0, 0);
			tex.LoadImage(bytes);
			GetComponent<RawImage>().texture = tex;
		}
	}
}
