/*
 * Checks the Libra.Unity helpers one at a time: url fetching with md5-based caching, web requests,
 * asset-bundle reference counts, the dirty-word filter, the two-key dictionary, angle and range
 * math, and an alpha pulse. Each test gets its own HttpServer, started in the constructor and
 * stopped in Dispose, with TestGame.Reset on both sides. Network and frame work is advanced
 * through Host.RunUntil, Run, RunFrames and Step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using GameServer;
using Libra.Unity;
using UnityEngine;
using Xunit;

public class LibraTests : IDisposable
{
	/// <summary>
	/// Port 0 is passed, and the real port is read after Start to build m_Url.
	/// </summary>
	private readonly HttpServer m_Http = new HttpServer(0, new GameSocketServer(0));
	private readonly string m_Url;

	public LibraTests()
	{
		TestGame.Reset();
		m_Http.Start();
		m_Url = "http://127.0.0.1:" + m_Http.Port + "/";
	}

	public void Dispose()
	{
		m_Http.Stop();
		TestGame.Reset();
	}

	[Fact]
	public void LIBUrlFetchesCachesAndRefreshesAFileWhenItsMd5Changes()
	{
		string name = "cfg" + Guid.NewGuid().ToString("N") + ".txt";
		string md5 = name + ".md5";
		Dictionary<string, string> files = new Dictionary<string, string> { { name, "v1" }, { md5, "a" } };
		// LIBWWW joins its cache-breaker to the url with '&', so the file is named in the query.
		m_Http.Register("/get", (url, body) =>
		{
			string text;
			// A query such as "?f=cfgX.txt&123" loses its three-character "?f=" prefix and
			// everything from the first '&', leaving the file name. Unknown names return null.
			return files.TryGetValue(url.Query.Substring(3).Split('&')[0], out text) ? Encoding.UTF8.GetBytes(text) : null;
		});
		Assert.Equal("v1", Load(name, md5));
		// The first load returns v1 and also stores the file in persistent storage.
		Assert.True(LIBFile.IsPersistentFileExit(name));

		files[name] = "v2";
		// The content changed but the md5 did not, so the cached v1 comes back.
		Assert.Equal("v1", Load(name, md5));

		files[md5] = "b";
		// A new md5 forces a fresh fetch of v2, and the new md5 is stored in place of the old one.
		Assert.Equal("v2", Load(name, md5));
		Assert.Equal("b", Encoding.UTF8.GetString(LIBFile.LoadPersistentFile(md5)));
		LIBFile.DeletePersistentFile(name);
		LIBFile.DeletePersistentFile(md5);
	}

	private string Load(string name, string md5)
	{
		// The base url ends in "?f=", so the name becomes the query value the handler reads; the
		// load gets up to 20 seconds.
		LIBUrl u = LIBUrl.Create(m_Url + "get?f=", name, md5);
		u.StartLoad();
		Assert.True(Host.RunUntil(() => u.isLoadOk, 20f));
		return Encoding.UTF8.GetString(u.buffer);
	}

	[Fact]
	public void LIBWWWCallsBackWithTheTextOrTheError()
	{
		m_Http.Register("/a.txt", (url, body) => Encoding.UTF8.GetBytes("hello"));
		string text = null;
		bool failed = false;
		LIBWWW.MakeWWW(m_Url + "a.txt?x=1", www => text = www.text, () => failed = true);
		// missing.txt has no handler, so this request fails; the wait needs both the text and a
		// failure.
		LIBWWW.MakeWWW(m_Url + "missing.txt?x=1", www => { }, () => failed = true);
		Assert.True(Host.RunUntil(() => text != null && failed, 20f));
		Assert.Equal("hello", text);
	}

	[Fact]
	public void AssetBundleUtilCountsLoadsOfABundleAndItsDependencies()
	{
		string dir = Path.Combine(Path.GetTempPath(), "legend-ab-" + Guid.NewGuid().ToString("N")) + "/";
		Directory.CreateDirectory(dir);
		// Bundles here are zip files with one entry each. The manifest text makes ui depend on
		// base, and base on nothing.
		Bundle(dir + "assTest", "AssetBundleManifest", "ui: base\nbase:\n");
		Bundle(dir + "base", "font.txt", "F");
		Bundle(dir + "ui", "title.txt", "T");
		AssetBundleUtil.LoadManifest(dir + "assTest");
		int loaded = AssetBundle.loadedCount;

		AssetBundle ui = AssetBundleUtil.LoadBundle(dir + "ui");
		// Loading ui also loads base, two bundles in all. A second load returns the same bundle
		// and loads nothing more.
		Assert.Equal(loaded + 2, AssetBundle.loadedCount);
		Assert.Same(ui, AssetBundleUtil.LoadBundle(dir + "ui"));
		Assert.Equal(loaded + 2, AssetBundle.loadedCount);
		TextAsset title = ui.LoadAsset<TextAsset>("title");
		Assert.Equal("T", title.text);

		AssetBundleUtil.UnloadBundle(dir + "ui");
		// Two loads need two unloads: after the first, both bundles stay loaded and the asset is
		// alive.
		Assert.Equal(loaded + 2, AssetBundle.loadedCount);
		Assert.True(title != null);

		AssetBundleUtil.UnloadBundle(dir + "ui");
		Assert.Equal(loaded, AssetBundle.loadedCount);
		// The last unload releases ui and base, and the asset then compares equal to null, Unity's
		// sign of a destroyed object.
		Assert.True(title == null);
		Directory.Delete(dir, true);
	}

	private static void Bundle(string path, string entry, string text)
	{
		using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
		{
			using (StreamWriter w = new StreamWriter(zip.CreateEntry(entry).Open()))
			{
				w.Write(text);
			}
		}
	}

	[Fact]
	public void DirtyWordsAreMaskedLongestFirstWordOnce()
	{
		DirtyWordsFilter filter = new DirtyWordsFilter();
		filter.AddWord("bad");
		filter.AddWord("ba");
		filter.SourceText = "a bad baby";
		// "bad" is masked whole rather than as "ba" plus "d", and "baby" loses only "ba", giving
		// "a *** **by". Empty text gives empty text.
		Assert.Equal("a *** **by", filter.Filter('*'));
		filter.SourceText = "";
		Assert.Equal("", filter.Filter('*'));
	}

	[Fact]
	public void MultiKeyDictionaryIndexerAddsAnInnerTableButContainsKeyDoesNot()
	{
		MultiKeyDictionary<int, string, int> d = new MultiKeyDictionary<int, string, int>();
		// ContainsKey on a missing outer key adds nothing. Reading d[1] through the indexer
		// creates the inner table, leaving one entry.
		Assert.False(d.ContainsKey(1, "a"));
		Assert.Empty(d);
		d[1]["a"] = 5;
		Assert.True(d.ContainsKey(1, "a"));
		Assert.False(d.ContainsKey(1, "b"));
		Assert.Single(d);
	}

	[Fact]
	public void MathUtilAnglesAndRegionMapRanges()
	{
		Assert.Equal(90f, MathUtil.VectorAngle(new Vector2(0, 1)), 3);
		Assert.Equal(-90f, MathUtil.VectorAngle(new Vector2(0, -1)), 3);
		Vector2 v = MathUtil.AngleVector(45f);
		Assert.Equal(0.7071f, v.x, 3);
		Assert.Equal(0.7071f, v.y, 3);
		// 540 degrees wraps to 180, giving (-1, 0), and 270 normalizes to -90. -3 counts as odd
		// even though -3 % 2 is -1 in C#.
		Assert.Equal(new Vector2(-1, 0), MathUtil.AngleVector(540f));
		Assert.Equal(-90f, MathUtil.NormalizeAngle(270f));
		Vector3 turned = MathUtil.AngleVector3(Vector3.forward, 90, 0);
		Assert.Equal(1f, turned.x, 3);
		Assert.True(MathUtil.IsOdd(-3));

		RegionMap map = new RegionMap();
		// Bounds given high first still cover 1 to 10. 15.5 falls inside 11 to 20, 20.5 lies
		// outside every region and gives null, and a region overlapping 1 to 10 throws.
		map.AddRegion(10, 1, "low");
		map.AddRegion(11, 20, "high");
		Assert.Equal("low", map.GetObject(1));
		Assert.Equal("low", map.GetObject(10));
		Assert.Equal("high", map.GetObject(15.5f));
		Assert.Null(map.GetObject(20.5f));
		Assert.Throws<ArgumentException>(() => map.AddRegion(1, 10, "again"));
	}

	[Fact]
	public void AutoAlphaPulsesItsImageOverTheFrames()
	{
		GameObject go = new GameObject("pulse");
		UnityEngine.UI.Image image = go.AddComponent<UnityEngine.UI.Image>();
		AutoAlpha pulse = go.AddComponent<AutoAlpha>();
		pulse.Duration = 1f;
		pulse.alpha = 0.2f;
		// Start makes the first tween, whose updater steps it from the next frame on.
		Host.RunFrames(2);
		Host.Run(0.5f);
		// Half a second in, alpha is falling from 1 toward 0.2. At one second it is near 0.2, and
		// a second later it is back near 1.
		Assert.InRange(image.color.a, 0.21f, 0.6f);
		Host.Run(0.5f);
		Assert.InRange(image.color.a, 0.2f, 0.3f);
		Host.Run(1f);
		Assert.InRange(image.color.a, 0.8f, 1f);
		// The Step lets Unity carry out the destroy at the end of the frame.
		UnityEngine.Object.Destroy(go);
		Host.Step();
	}
}
