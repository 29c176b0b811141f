/*
 * Downloads one remote file into a local path and resumes from whatever bytes the local file
 * already holds. HttpDown is a blocking HTTP transfer: it asks GetFileContentLength for the remote
 * size, sends a Range request starting at the local length, and appends chunks. FileDown is a
 * coroutine doing the same for file URLs, yielding once per chunk. Both report progress through
 * MaxSize and UpdatedSize, set RValue to "ok" or to "local,remote" lengths, and raise IsDone last,
 * so callers poll IsDone before reading RValue.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Net;

public class DownTool
{

	private string filePath;
	private string url;

	private long downBytes = 0;

	private FileStream fs;
	private int maxSize = 0;
	private int updatedSize = 0;
	/// <summary>
	/// Set true only when the local length matches the remote length, whether after a transfer or
	/// because the file was already complete.
	/// </summary>
	public bool isCorrectlyOver = false;
	/// <summary>
	/// 暂停下载
	/// </summary>
	public bool isStop = false;
	/// <summary>
	/// HttpDown checks this before each chunk and leaves the partial file in place when it breaks
	/// out, so RValue then reports "local,remote".
	/// </summary>
	public bool playerEndDownLoad = false;
	/// <summary>
	/// Raised only when a local file exists and the remote size came back as 0.
	/// </summary>
	public bool isNoNet = false;
	/// <summary>
	/// 简单下载工具构造函数
	/// </summary>
	/// <param name="FilePath">本地存储路径</param>
	/// <param name="Url">服务器路径</param>
	public DownTool(string FilePath, string Url)
	{
		filePath = FilePath;
		url = Url;
		// File.OpenWrite creates the file when absent, so after construction the path exists and
		// updatedSize starts at its current length, for example 0 for a new file.
		fs = File.OpenWrite(FilePath);

		updatedSize = (int)fs.Length;
		fs.Close();
	}
	/// <summary>
	/// 文件大小
	/// </summary>
	public int MaxSize {
		get {
			return maxSize;
		}
	}
	/// <summary>
	/// 已更新大小
	/// </summary>
	public int UpdatedSize {
		get {
			return updatedSize;
		}
	}

	private string rValue = string.Empty;
	/// <summary>
	/// 更新状态
	/// </summary>
	public string RValue {
		get {
			return rValue;
		}
	}
	private bool isDone = false;
	/// <summary>
	/// 是否已下载完成
	/// </summary>
	public bool IsDone {
		get {
			return isDone;
		}
	}

	/// <summary>
	/// HTTP下载
	/// </summary>
	public  void HttpDown()
	{
		isDone = false;
		isCorrectlyOver = false;
		// A separate request reads only the size, and 0 means that request failed, which the
		// branches below rely on.
		long fileLength = GetFileContentLength(url);
		maxSize = (int)fileLength;
		HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);//创建下载对象
		HttpWebResponse httpResponse = null;
		Stream httpStream = null;
		FileStream lStream = null;
		try {
			httpRequest.KeepAlive = false;
			httpRequest.Method = "GET";
			httpRequest.UserAgent = "Mozilla/5.0 (Windows NT 5.1; rv:19.0) Gecko/20100101 Firefox/19.0";
			httpRequest.ServicePoint.Expect100Continue = false;//这是加快检查状度的设置，如果不设置，可能会提示 基础连接已经关闭，接收 时发送错误
			httpRequest.Timeout = 180000;
			httpRequest.ReadWriteTimeout = 16000;
			ServicePointManager.DefaultConnectionLimit = 150;
			long lStartPos = 0;
			//检查本地文件 是否存在断点下载的数据
			if (File.Exists(filePath)) {
				lStream = File.OpenWrite(filePath);
				lStartPos = lStream.Length;
				// Example: remote 1000 and local 1000 gives 0, so nothing is fetched and the call
				// reports success at once.
				if (fileLength - lStartPos <= 0 && fileLength > 0) {
					Debug.Log("已下载");
					isDone = true;
					rValue = "ok";
					isCorrectlyOver = true;
					Debug.Log("write " + lStream.Length + "," + fileLength);
					lStream.Close();
					return;
				} else {
					if (fileLength != 0) {
						// OpenWrite leaves the position at 0, so seeking Length bytes from Current
						// moves to the end and new chunks append.
						lStream.Seek(lStartPos, SeekOrigin.Current);
						Debug.Log("打开本地文件：" + lStream.Name + " 大小：" + lStream.Length);
					} else {
						isNoNet = true;
						isDone = true;
						rValue = string.Empty;
						Debug.LogError("网络未连接");
						lStream.Close();
						return;
					}
				}
				
			} else {
				lStream = new FileStream(filePath, FileMode.Create);
				Debug.Log("新建本地文件：" + lStream.Name);
			}
			//判断是否支持继续传输更新文件
			if (lStartPos >= 0) {
				// lStartPos is never negative here, so a Range header is always sent, starting at
				// 0 for a new file.
				httpRequest.AddRange((int)lStartPos);
			}
			httpResponse = (HttpWebResponse)httpRequest.GetResponse();//反回下载响应数据 
			httpStream = httpResponse.GetResponseStream(); //获取服务器下载下来的数据
			byte[] bytes = new byte[16384]; //一块块的下载数据 每下载一块便写入到本地硬盘中
			int nReadSize = 1;
			Debug.Log(httpResponse.Headers);
			// Without Content-Range the server sent the whole body, so the local file is truncated
			// to keep the old bytes from being appended in front of it.
			if (httpResponse.Headers["Content-Range"] == null) {
				Debug.LogError("Content-Range值为空，说明服务器不支持Range属性");
				lStream.SetLength(0);
				lStream.Seek(0, SeekOrigin.Begin);
				updatedSize = 0;
			} 
			nReadSize = httpStream.Read(bytes, 0, bytes.Length);
			Debug.Log("nReadSize：" + nReadSize);
			Debug.Log("开始写入本地,本地文件大小：" + lStream.Length);
			while (nReadSize > 0) {
				if (playerEndDownLoad) {
					break;
				}
				if (isStop) {
					continue;
				}
				lStream.Write(bytes, 0, nReadSize);
				nReadSize = httpStream.Read(bytes, 0, bytes.Length);
				updatedSize = (int)lStream.Length;
			}
			if (fileLength == lStream.Length) {
				rValue = "ok";
				updatedSize = (int)lStream.Length;
				isCorrectlyOver  = true;
				Debug.Log("write ok");
			} else {
				// Example: 4096 bytes written of 10000 gives "4096,10000".
				rValue = lStream.Length.ToString()+ "," + fileLength.ToString();
				Debug.Log("write " + lStream.Length + "," + fileLength);
			}
		} catch (System.Exception err) {
			Debug.LogError(err);
		}
		//释放内存
		if (httpStream != null) {
			httpStream.Close(); //关闭Stream
			httpStream = null;
		}
		if (httpResponse != null) {
			httpResponse.Close();//关闭Response
			httpResponse = null;
		}
		if (httpRequest != null) {
			httpRequest.Abort();
			httpRequest = null;
		}
		if (lStream != null) {
			lStream.Close();
			lStream = null;
		}
		System.GC.Collect();
		// Raised even when the catch above ran; RValue then keeps whatever value it had before.
		isDone = true;
	}

	public  IEnumerator FileDown()//实现协同进程
	{
		isDone = false;
		Debug.Log("Down is file");
		
		FileWebRequest requestGetCount = null;
		FileWebRequest request = null;//设置文件的属性 
		FileWebResponse response = null;//读取文件属性 
		FileWebResponse responseCount = null;
		long countLength = 0;
		
		requestGetCount = (FileWebRequest)WebRequest.Create (url);
		// This first response supplies only ContentLength for MaxSize, and a second request below
		// streams the data.
		responseCount = (FileWebResponse)requestGetCount.GetResponse ();
		countLength = responseCount.ContentLength;
		maxSize = (int)countLength;
		Debug.Log ("maxSize:" + maxSize);
		long lStartPos = 0; //开始位置是从0开始的 
		if (File.Exists (filePath)) //判断母文件是否存在 
		{
			fs = File.OpenWrite (filePath); //打开文件，文件指针指向文尾 
			lStartPos = fs.Length;
			if (fs.Length >= countLength) {
				Debug.Log (filePath + "已下载完成!无需下载！");
				yield return false;
			}
			fs.Seek (lStartPos, SeekOrigin.Current); //移动文件流中的当前指针
		} else {
			fs = new FileStream (filePath, FileMode.Create); //新建一个文件来创建文件流 
		}
		
		request = (FileWebRequest)WebRequest.Create (url);//打开请求的链接 
		response = (FileWebResponse)request.GetResponse ();
		
		Stream rs = response.GetResponseStream ();//返回主地址的文件数据流
		// Skips the bytes already on disk, so with 8192 local bytes reading resumes at offset
		// 8192.
		rs.Seek (lStartPos, SeekOrigin.Current);
		byte[] rBytes = new byte[8192]; //存储数据的临时数组 
		int rReadSize = 0;
		rReadSize = rs.Read (rBytes, 0, 8192); //设置缓冲区所写的数据个数 
		while (rReadSize > 0) //判断下载字节数是否满足 
		{
			fs.Write (rBytes, 0, rReadSize); //数据写入文件 
			rReadSize = rs.Read (rBytes, 0, 8192);
			downBytes += rReadSize;
			updatedSize = (int)fs.Length;
			Debug.Log (filePath + "已下载：" + ((1.0f * fs.Length / countLength) * 100) + "%");
			// Yields after each 8192-byte chunk so the copy spreads across frames.
			yield return 0;
		}
		rs.Close (); //关闭流 
		Debug.Log ("修改或新增：" + filePath);
		if (countLength == fs.Length) {
			rValue = "ok";
			isCorrectlyOver = true;
		} else {		
			rValue = fs.Length.ToString () + "," + countLength.ToString ();
		}
		fs.Close ();
		response.Close ();
		responseCount.Close ();
		isDone = true;
	}

	/// <summary>
	/// Sends a full request only to read its ContentLength header, then aborts it; any exception
	/// yields 0.
	/// </summary>
	public static long GetFileContentLength(string url)
	{
		HttpWebRequest httpWebRequest = null;
		WebResponse webresponse = null;
		try
		{
			httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
			httpWebRequest.Timeout = 3600000;
			webresponse = httpWebRequest.GetResponse();
			long filesize = webresponse.ContentLength;
			httpWebRequest.Abort();
			webresponse.Close();
			return filesize;
		}
		catch (System.Exception)
		{
			if (httpWebRequest != null)
			{
				httpWebRequest.Abort();
			}
			if (webresponse != null)
			{
				webresponse.Close();
			}
			return 0;
		}
	}
}
