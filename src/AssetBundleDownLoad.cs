/*
 * Runs the pre-login resource update. Init stores the two logic objects and starts StartDownLoad,
 * which points FileUpdateManager at the bundle address and polls it once per frame until download
 * and decompression both report done or skip is set. It then loads the bundle manifest when
 * packaging is on and hands control back through ActivateLevelLoadFinish. CheckTime runs alongside
 * it and shows a loading prefab only if the update is still running three seconds after it began;
 * downComplete and downloadLoading are the state the two coroutines share.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using SimpleFramework;
using FrLibs;
using Libra.Unity;

public class AssetBundleDownLoad : MonoBehaviour {

    /// <summary>
    /// Static, so the review-server switch in StartDownLoad changes it for every later reader in
    /// the process, not just this instance.
    /// </summary>
    public static string AssetBundleAddress = "http://cdn.assets.example/china_release/AssetBundle/android/";
    /// <summary>
    /// Set through LogicEnterGame.SkipDownLoadRes. The polling loop checks it once per frame, so it
    /// exits on the next frame even if files are still downloading.
    /// </summary>
    public bool skip;

    public LogicEnterGame legame;
    public LogicLogin llogin;

    float startTime;
    bool downComplete;
    GameObject downloadLoading;
	// Use this for initialization
	void Start () {
    }

    /// <summary>
    /// Copies every TextAsset under Resources/Config into the login config directory as name.bytes,
    /// creating the directory first; FileMode.Create overwrites a file of the same name.
    /// </summary>
    void CopyLocalConfig()
    {
        string s = ConstantData.LoginConfigPath;
        if (!Directory.Exists(s))
        {
            Directory.CreateDirectory(s);
        }
        Object[] pureConfigFiles = Resources.LoadAll("Config/", typeof(TextAsset));
        for (int i = 0; i < pureConfigFiles.Length; i++)
        {
            Stream st;
            // The path is plain concatenation, so LoginConfigPath must end with a separator for
            // the file to land inside the directory.
            st = File.Open(s + pureConfigFiles[i].name + ".bytes", FileMode.Create);
            TextAsset obj = (TextAsset)pureConfigFiles[i];
            st.Write(obj.bytes, 0, obj.bytes.Length);
            st.Flush();
            st.Close();
        }
    }

    /// <summary>
    /// legame is dereferenced when StartDownLoad finishes, so it must not be null.
    /// </summary>
    public void Init(LogicEnterGame legame, LogicLogin llogin)
    {
        this.llogin = llogin;
        this.legame = legame;
        StartCoroutine(StartDownLoad());
    }

    // Update is called once per frame
    void Update () {
    }

    IEnumerator CheckTime()
    {
        while (true)
        {
            // Fires at most once: the loop breaks after instantiating, and the null check prevents
            // a second prefab. If the update finishes within three seconds, downComplete is
            // already true and nothing is shown.
            if (Time.time - startTime > 3 && downComplete == false && downloadLoading == null)
            {
                GameObject downloadLoadingRes = Resources.Load("BeforeRes/DownLoadLoading") as GameObject;
                downloadLoading = GameObject.Instantiate(downloadLoadingRes);
                break;
            }
            yield return 0;
        }
    }

    IEnumerator StartDownLoad()
    {
        // This runs before Init, so FileUpdateManager receives the switched address.
        if(SimpleFramework.AppConst.IsReviewServer)
        {
            AssetBundleAddress = "http://cdn.assets.example/china_kaifa/AssetBundle/android/";
        }

        startTime = Time.time;
        StartCoroutine(CheckTime());

        bool isAlreadyShowUploadUI = false;
        LogicAssetsLoad logicAssetsLoad = null;
        FileUpdateManager fileUpdateInstance = FileUpdateManager.GetInstance();
        fileUpdateInstance.Init(AssetBundleAddress , "AssetBundleDownLoad", "assTest");
        fileUpdateInstance.StartUpdate();
        Debug.Log("start ********************************");
        Debug.Log("down:" + fileUpdateInstance.GetDownIsDone());
        Debug.Log("uncompress" + fileUpdateInstance.GetunCompressIsDone());
        // Both flags must be true to leave the loop; for example, a finished download with
        // decompression still running keeps polling.
        while (!fileUpdateInstance.GetDownIsDone() || !fileUpdateInstance.GetunCompressIsDone())
        {
            if (!isAlreadyShowUploadUI)
            {
                // The progress UI is created at most once, and only when the manager reports
                // something to download or decompress; an up-to-date install never shows it.
                if (fileUpdateInstance.IsNeedUpload() || fileUpdateInstance.IsNeedUncompress())
                {
                    isAlreadyShowUploadUI = true;
                    Debug.LogError("12312312313131231231231231313123131231313");
                    logicAssetsLoad = new LogicAssetsLoad();
                    logicAssetsLoad.Create();
                }
            }
            if (skip)
            {
                break;
            }
            yield return 0;
        }

        // Runs after a normal finish and after a skip alike, so a skip also calls DestroyObj and
        // closes the progress UI.
        fileUpdateInstance.DestroyObj();
        if (logicAssetsLoad != null)
        {
            logicAssetsLoad.Close();
        }
        if (AppConst.UsePackaging)
        {
            //加载AssetBundleManifest         
            AssetBundleUtil.doNotDestroyAbList = new LegendDoNotDestroyAbList();
            // The manifest name matches the "assTest" value passed to Init above.
            AssetBundleUtil.LoadManifest(Application.persistentDataPath + AppConst.ArtResourceUrl + "assTest");            
        }

        // Setting this before destroying the indicator stops CheckTime from creating one
        // afterwards.
        downComplete = true;
        Object.Destroy(downloadLoading);
        legame.ActivateLevelLoadFinish();
    }
}
