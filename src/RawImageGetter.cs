using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Downloads a picture into the RawImage beside it.
/// </summary>
public class RawImageGetter : MonoBehaviour
{
	public void LoadImage(string url, string name)
	{
		StartCoroutine(Load(url + name));
	}

	private IEnumerator Load(string address)
	{
		WWW www = new WWW(address);
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			GetComponent<RawImage>().texture = www.texture;
		}
	}
}
