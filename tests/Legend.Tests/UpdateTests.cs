/*
 * Exercises the resource update path against a local HttpServer: DownTool downloads and resumes
 * zips, Uncompress unpacks them and updates a log line, and FileUpdateManager combines both,
 * driven by a version list. Each test gets a fresh temp directory, a running server and reset
 * TestGame state, all torn down in Dispose. Handlers count requests, so tests can check how many
 * requests each step made as well as the files it wrote.
 */
using System;
using System.IO;
using System.Text;
using GameServer;
using ICSharpCode.SharpZipLib.Zip;
using Host = UnityEngine.Host;
using Xunit;

public class UpdateTests : IDisposable
{
	private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "legend-update-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// Port 0 lets the server pick a free port, which is read after Start to build m_Url.
	/// </summary>
	private readonly HttpServer m_Http = new HttpServer(0, new GameSocketServer(0));
	private readonly string m_Url;

	public UpdateTests()
	{
		// Reset runs here and again in Dispose, so no test sees shared game state left by another.
		TestGame.Reset();
		Directory.CreateDirectory(m_Dir);
		m_Http.Start();
		m_Url = "http://127.0.0.1:" + m_Http.Port + "/";
	}

	public void Dispose()
	{
		m_Http.Stop();
		TestGame.Reset();
		Directory.Delete(m_Dir, true);
	}

	private static byte[] Payload(int size)
	{
		byte[] b = new byte[size];
		// The fixed seed makes every call with the same size return the same bytes.
		new Random(7).NextBytes(b);
		return b;
	}

	[Fact]
	public void HttpDownFetchesAWholeFileThenResumesAPartialOneAndTellsNoNetwork()
	{
		byte[] payload = Payload(70000);
		string target = Path.Combine(m_Dir, "1.zip");
		int gets = 0;
		// The handler ignores url and body and always returns the whole payload, counting each
		// call.
		m_Http.Register("/1.zip", (url, body) => { gets++; return payload; });
		DownTool whole = new DownTool(target, m_Url + "1.zip");
		whole.HttpDown();
		Assert.True(whole.IsDone && whole.isCorrectlyOver);
		Assert.Equal("ok", whole.RValue);
		Assert.Equal(payload, File.ReadAllBytes(target));

		// The part on disk is not the server's first bytes: a resumed download keeps it and fetches the rest.
		byte[] resumedFile = (byte[])payload.Clone();
		// The first 30000 bytes are zeroed and only those are written. The final file equals
		// resumedFile only if the local 30000 bytes were kept and bytes 30000 to 69999 came from
		// the server.
		Array.Clear(resumedFile, 0, 30000);
		File.WriteAllBytes(target, resumedFile.AsSpan(0, 30000).ToArray());
		DownTool resumed = new DownTool(target, m_Url + "1.zip");
		Assert.Equal(30000, resumed.UpdatedSize);
		resumed.HttpDown();
		Assert.Equal("ok", resumed.RValue);
		Assert.Equal(resumedFile, File.ReadAllBytes(target));

		// A whole file asks its size only.
		int asked = gets;
		DownTool done = new DownTool(target, m_Url + "1.zip");
		done.HttpDown();
		Assert.True(done.isCorrectlyOver);
		// A complete local file costs exactly one more request.
		Assert.Equal(asked + 1, gets);
		string lost = Path.Combine(m_Dir, "2.zip");
		// No server is expected at this address, so the tool reports no network and RValue stays
		// empty.
		DownTool offline = new DownTool(lost, "http://127.0.0.1:9/2.zip");
		offline.HttpDown();
		Assert.True(offline.IsDone && offline.isNoNet);
		Assert.False(offline.isCorrectlyOver);
		Assert.Equal(string.Empty, offline.RValue);
	}

	[Fact]
	public void UncompressUnpacksThePackageAndMarksItsLogLineOk()
	{
		string zip = Path.Combine(m_Dir, "5.zip");
		using (ZipOutputStream zs = new ZipOutputStream(File.Create(zip)))
		{
			// The directory entry is counted too, so allCount is 3: ui/, ui/a.txt and b.bytes.
			zs.PutNextEntry(new ZipEntry("ui/"));
			zs.PutNextEntry(new ZipEntry("ui/a.txt"));
			byte[] a = Encoding.UTF8.GetBytes("alpha");
			zs.Write(a, 0, a.Length);
			zs.PutNextEntry(new ZipEntry("b.bytes"));
			zs.Write(new byte[] { 1, 2, 3 }, 0, 3);
		}
		string logDir = m_Dir + "/log/";
		Directory.CreateDirectory(logDir);
		File.WriteAllText(logDir + "needUncompress.txt", "4.zip,ok" + Environment.NewLine + "5.zip,start" + Environment.NewLine);
		string target = Path.Combine(m_Dir, "out");
		Uncompress uc = new Uncompress(zip, target);
		// The log directory is redirected, so only 5.zip's line changes from start to ok. The
		// 4.zip line stays as written.
		uc.LOCAL_UNCOMPRESS_PATH = logDir;
		uc.UncompressZip();
		Assert.False(uc.getDoing());
		Assert.False(uc.getIsMistake());
		Assert.Equal(3, uc.allCount);
		Assert.Equal("alpha", File.ReadAllText(Path.Combine(target, "ui/a.txt")));
		Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(target, "b.bytes")));
		Assert.False(File.Exists(zip));
		Assert.Equal("4.zip,ok" + Environment.NewLine + "5.zip,ok" + Environment.NewLine, File.ReadAllText(logDir + "needUncompress.txt"));

		// The zip was deleted by the first run, so this run sets the mistake flag.
		Uncompress missing = new Uncompress(zip, target);
		missing.UncompressZip();
		Assert.True(missing.getIsMistake());
	}

	[Fact]
	public void FileUpdateDownloadsAndUnpacksTheServedVersionsNewerThanTheLocalOne()
	{
		string old = Environment.GetEnvironmentVariable("LEGEND_DATA_DIR");
		// The data directory points at the temp folder and is restored in finally.
		Environment.SetEnvironmentVariable("LEGEND_DATA_DIR", m_Dir);
		try
		{
			byte[] zip;
			using (MemoryStream ms = new MemoryStream())
			{
				using (ZipOutputStream zs = new ZipOutputStream(ms))
				{
					zs.PutNextEntry(new ZipEntry("ui.txt"));
					byte[] a = Encoding.UTF8.GetBytes("new ui");
					zs.Write(a, 0, a.Length);
				}
				zip = ms.ToArray();
			}
			int zips = 0, lists = 0;
			m_Http.Register("/1.001.zip", (url, body) => { zips++; return zip; });
			// Of the three entries, only 1.001 is expected to count as needed, per
			// GetNeedUploadNum.
			byte[] versions = Encoding.UTF8.GetBytes("1.001=" + zip.Length + "\nfull1.001=" + zip.Length + "\n0.000=0\n");
			m_Http.Register("/versions_new.txt", (url, body) => { lists++; return versions; });
			FileUpdateManager manager = FileUpdateManager.GetInstance();
			manager.Init(m_Url, "dl", "res/");
			Host.Step();
			manager.StartUpdate();
			// RunUntil steps the host until the condition holds or the 30f limit passes.
			Assert.True(Host.RunUntil(() => manager.GetunCompressIsDone(), 30f));
			Assert.True(manager.IsNeedUpload());
			Assert.True(manager.GetDownIsDone());
			Assert.Equal(1, manager.GetNeedUploadNum());
			Assert.Equal("new ui", File.ReadAllText(Path.Combine(m_Dir, "res", "ui.txt")));
			Assert.Contains("1.001,ok", File.ReadAllText(Path.Combine(m_Dir, "dl", "versions.txt")));

			int zipRequests = zips;
			// GoOnUpdate fetches the list again, but versions.txt already marks 1.001 ok, so no
			// zip is requested.
			manager.GoOnUpdate();
			Assert.True(Host.RunUntil(() => manager.GetDownIsDone(), 30f));
			Assert.False(manager.IsNeedUpload());
			Assert.Equal(2, lists);
			Assert.Equal(zipRequests, zips);
		}
		finally
		{
			Environment.SetEnvironmentVariable("LEGEND_DATA_DIR", old);
		}
	}
}
