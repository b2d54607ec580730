/*
 * Runs the startup resource update. A lazily created singleton posts the local version to the
 * version server on a worker thread and parses the '@'-separated reply into a queue of versions.
 * CheckNextDownload then takes that queue one entry at a time. Each entry that needs an update is
 * either handed to the link handler, or downloaded from a primary and then a backup URL, checked
 * against its MD5, unzipped and installed. When the queue is empty, the Lua map and archive go
 * through the same download, verify and move path, and the flow ends by sending "ResInitFinish".
 */
using Assets.Script.Common;
using cn.sharesdk.unity3d;
using FP;
using GameFramework;
using ICSharpCode.SharpZipLib.Zip;
using LitJson;
using MultiTasks;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using UnityEngine;

public class ResourceUpdateManager
{
    /// <summary>
    /// 3 * 1024 * 1024 bytes. The Wi-Fi confirmation in ProcessResUpdate compares against the same
    /// value, written there as a literal.
    /// </summary>
    private const int MB_SIZE_LIMIT = 3145728;
    /// <summary>
    /// These values match ResVersion.PatchInstall: 3 goes to ResLink, 1 to ScriptsPatch and sets
    /// the restart flag, 2 to ResAPK, and any other value is installed as resources.
    /// </summary>
    public const int PATCH_RES = 0;
    public const int PATCH_CODE = 1;
    public const int PATCH_APK = 2;
    public const int PATCH_LINK = 3;
    private string res_path = string.Empty;//下载更新后存储资源路径
    /// <summary>
    /// Passed to ResUpdate.ResInstall, and cleared by ClearMainVersionRes when the main version or
    /// package time changes.
    /// </summary>
    private string patch_path = string.Empty;
    private string download_zipfile_path = string.Empty; //下载的zip包缓存目录 
    private string download_file_path = string.Empty;  //解压缩目录
    /// <summary>
    /// Replaced by ResLink.GetPackageName in InitUpdateData, so "default" is only what gets sent if
    /// Check has not run.
    /// </summary>
    private string packageName = "default";
    private ResUpdateData resUpdateData = new ResUpdateData();
    private ResServerInfo resServerInfo = new ResServerInfo();
    private ResourceInfo resourceInfo = new ResourceInfo();
    /// <summary>
    /// Queue filled from the server reply. CheckNextDownload removes entries from the front, so the
    /// size helpers only sum what is still queued.
    /// </summary>
    private List<ResVersion> updateVersionList = new List<ResVersion>();
    private static ResourceUpdateManager _instance;
    /// <summary>
    /// Set when a resource or Lua download starts, and cleared by SendResNextCheck or
    /// DownloadFinish. Read through IsDownloading.
    /// </summary>
    private bool bDownloading = false;  //是否下载中

	/// <summary>
	/// A new record is created for each Download. Patch and ProcessDownloadException report into
	/// it, so they depend on Download having run first.
	/// </summary>
	private PatchRecord record;

    /// <summary>
    /// Set after a script patch (PatchInstall 1). Once set, an empty queue no longer leads to the
    /// Lua check, and the restart prompt shown by ScriptsPatch is what moves things on.
    /// </summary>
    private bool isNeedRestart = false;

    /// <summary>
    /// The constructor only prepares folders and reads the local asset bundle info. Server data is
    /// loaded later by Check.
    /// </summary>
    private ResourceUpdateManager()
    {
        InitResPath();
    }
    /// <summary>
    /// Created on first access. That first access also creates the Update folder through the
    /// constructor.
    /// </summary>
    public static ResourceUpdateManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ResourceUpdateManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Check loads the saved version and server info that ProcessResUpdate reads, so it is meant to
    /// run first.
    /// </summary>
    public void Check()
    {
        InitUpdateData();
        UIResUpdateLogic.GetInstance().ShowNoProgressBarView();
    }

    /// <summary>
    /// Holds the first server entry after the query, then whichever entry CheckNextDownload last
    /// took. Supplies LuaAction, LuaVerifySwitch, the log server address and the Lua download's
    /// LocalFilePath.
    /// </summary>
    private ResVersion currentVersion = new ResVersion();

    private void InitResPath()
    {
        // Only the Update folder is created here. The Download folder is created on demand before
        // downloads, and the others are used or cleared by the install steps.
        res_path = SystemUtil.DataPath + "Update";
        if (!Directory.Exists(res_path))
        {
            Directory.CreateDirectory(res_path);
        }

        patch_path = SystemUtil.DataPath + "Patcher";
        download_file_path = SystemUtil.DataPath + "Temp";
        download_zipfile_path = SystemUtil.DataPath + "Download";

        // Loads the saved asset bundle info so that resourceInfo.Time is available to
        // ClearMainVersionRes and UpdateVersionInfo.
        resourceInfo.ReadAssetBundleFromLocal();
    }

    private void InitUpdateData()
    {
        packageName = ResLink.GetPackageName();
        resUpdateData.init();
        resServerInfo.init();
        // initLocalData takes the server info and resource info, so both must be initialised
        // before this call. ClearMainVersionRes comes last because it reads the saved version
        // loaded here.
        resUpdateData.initLocalData(resServerInfo, resourceInfo);
        LogService.Init();
        ClearMainVersionRes();
    }

    public void ProcessResUpdate()
    {
        UIWaiting.Show(ChineseCfgHelper.instance.GetString("NET_CHECK_UPGRADE"), null);
        string versionInfo = PackVersionInfo();

        // The previous value is read before the flag is written, so the first-logo log later
        // receives an empty value on the first launch and "1" after that.
        string sendFirstRunLogSign = LocalDataMgr.instance.GetString("FirstRun");
        if(string.IsNullOrEmpty(sendFirstRunLogSign))
        {
            LocalDataMgr.instance.SetString("FirstRun", "1");
        }

		// Network calls run off the UI thread. The second delegate runs once they finish, and
		// receives any exception they threw.
		UIThreadEventMgr.RunNonUITask(delegate()
		{
			string versionResult = requestHttpServlet(resServerInfo.getResServerUrl(), versionInfo);
			// requestHttpServlet reports every failure as "-1". Throwing turns that into an
			// exception for the completion delegate, which then shows the connect-failure screen.
			if (versionResult.Equals("-1"))
			{
				throw new Exception("Connect Login Server Fail 1!");
			}
			updateVersionList.Clear();
			string localFilesMD5 = string.Empty;
			// Each version is marked as needing the Lua map when its LuaFileMd5 differs from the
			// hash of the local files.txt.
			string filesMapPath = SystemUtil.DataPath + "files.txt";
			if (File.Exists(filesMapPath))
			{
				localFilesMD5 = SystemUtil.md5file(filesMapPath);
			}
			// The reply is a list of serialised ResVersion entries joined by '@'. For "A@B@" there
			// are three pieces: the trailing empty piece is skipped and two versions are queued,
			// while entries that fail to parse are dropped.
			string[] versions = versionResult.Split(new char[]
			{
				'@'
			});
			for (int x = 0; x < versions.Length; x++)
			{
				if (!string.IsNullOrEmpty(versions[x]))
				{
					ResVersion resVersion = DataSynHelper.ToNoOptObj<ResVersion>(versions[x]);
					if (resVersion != null)
					{
						resVersion.IsNeedDownLoadLua = !resVersion.LuaFileMd5.Equals(localFilesMD5);
						updateVersionList.Add(resVersion);
					}
				}
			}
			if (updateVersionList.Count > 0)
			{
				// The first entry becomes current straight away, so that its LuaAction can be used
				// by the prefetch below even when nothing is downloaded.
				this.currentVersion = this.updateVersionList[0];
                LogService.LogFirstOpen();
                LogService.SendModelFirstLogoLog(sendFirstRunLogSign);
			}

            // Prefetches both verify responses (type 1 is the file map, type 2 the Lua archive) so
            // RequestVerifyLua can skip a round trip. A failure is only logged and leaves the
            // caches empty, which makes RequestVerifyLua ask again.
            try
            {
                ResLuaVerifyRequest filesRequest = GetLuaVerifyRequest(1, null);
                string filesRequestJson = JsonMapper.ToJson(filesRequest);
                // The verify URL is the version server URL with "service" replaced by the current
                // version's LuaAction.
                string filesReqUrl = resServerInfo.getResServerUrl().Replace("service", currentVersion.LuaAction);
                string filesResult = requestHttpServlet(filesReqUrl, filesRequestJson);
                _filesJson = DataSynHelper.ToNoOptObj<ResLuaVerifyResponse>(filesResult);

                 filesRequest = GetLuaVerifyRequest(2, null);
                 filesRequestJson = JsonMapper.ToJson(filesRequest);
                 filesReqUrl = resServerInfo.getResServerUrl().Replace("service", currentVersion.LuaAction);
                 filesResult = requestHttpServlet(filesReqUrl, filesRequestJson);
                _luaZipJson = DataSynHelper.ToNoOptObj<ResLuaVerifyResponse>(filesResult); 
            }
            catch (Exception ex)
            {
                Debug.Log(ex.Message);
            }
		}, delegate(Maybe<Exception> result)
		{
			bool isException = false;
			result.doIfSomething(delegate(Exception arg)
			{
				isException = true;
			});
			UIWaiting.Close();
			// Any exception from the worker, including the "-1" case, stops the flow at the
			// connect-failure screen.
			if (isException)
			{
				ConnectFail.FailToConnectServer();
			}
			else if (IsNeedDownload())
			{
				if (!Directory.Exists(this.download_zipfile_path))
				{
					Directory.CreateDirectory(this.download_zipfile_path);
				}
				this.bDownloading = true;
				UIResUpdateLogic.GetInstance().ResetSize();
				// Progress starts from the size of matching zip files already in the download
				// folder.
				UIResUpdateLogic.GetInstance().SetCurrentSize(this.GetCurrentDownloadSize());
				long totalSize = this.GetDownloadTotalSize();
				UIResUpdateLogic.GetInstance().ShowDownloadView(totalSize, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("223").Text, true, string.Empty);
				// The total includes every queued entry. For example, entries of 2 MB and 1.5 MB
				// give 3.5 MB, which is at least 3 MB, so off Wi-Fi the user must confirm: the
				// right button continues and the left one quits.
				if (totalSize >= 3145728L && !this.IsWifi())
				{
					UIFixMsgBox msgBox = UIFixMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("224").Text, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("115").Text, eMsgBoxType.MB_YESNO, null);
					msgBox.SetRightBtnClickedDelegate(delegate(GameObject btn)
					{
						this.CheckNextDownload();
					});
					msgBox.SetLeftBtnClickedDelegate(delegate(GameObject btn)
					{
						Application.Quit();
					});
				}
				else
				{
					this.CheckNextDownload();
				}
			}
			else
			{
				// Even with nothing to download, the queue is still walked: every entry is
				// skipped, and the walk ends at the Lua check.
				this.CheckNextDownload();
			}
		});
    }

    /// <summary>
    /// Type 1 fetches the file map and, on success, hands over to
    /// GameManager.CheckDownloadWithLuaZipFile. Type 2 fetches the Lua archive with a progress view
    /// and, on success, sends "ResInitFinish". A cached prefetch response is used once and then
    /// cleared, so a retry always asks the server.
    /// </summary>
    public void RequestVerifyLua(int type, List<string> failList = null)
    {
        UIWaiting.Show(ChineseCfgHelper.instance.GetString("NET_CHECK_UPGRADE"), null);
        ResLuaVerifyResponse luaVerifyResponse = null;
        // The request is built on the calling thread, before the worker runs.
        ResLuaVerifyRequest request = GetLuaVerifyRequest(type, failList); 
        UIThreadEventMgr.RunNonUITask(() => { 
            if (type == 1)
            {
                luaVerifyResponse = _filesJson;
                _filesJson = null;
            }
            else
            {
               luaVerifyResponse = _luaZipJson;
               _luaZipJson = null;
            }
            if (luaVerifyResponse == null)
            {
                string filesRequestJson = JsonMapper.ToJson(request);
                string filesReqUrl = resServerInfo.getResServerUrl().Replace("service", currentVersion.LuaAction);
                string filesResult = requestHttpServlet(filesReqUrl, filesRequestJson);
                luaVerifyResponse = DataSynHelper.ToNoOptObj<ResLuaVerifyResponse>(filesResult);
            }

        }, (Maybe<Exception> arg) =>
        {
            bool isException = false;
            arg.doIfSomething((Exception arg1) => {
                isException = true;
            });

            Action downloadSuccess = null;
            Action<string> downloadFail = null;
            bool isNeedProgress = type == 2;
            // An exception, a null response or Result false all lead to a retry prompt. The retry
            // calls this method again with the same type and failList.
            if (!isException && luaVerifyResponse != null && luaVerifyResponse.Result)
            {
                // Archives are unpacked into Temp/Lua and then moved into DataPath.
                string downloadTempPath = download_file_path + '/' + "Lua";
                string targetPath = SystemUtil.DataPath;
                if (type == 1)
                {
                    targetPath = SystemUtil.DataPath;
                    downloadSuccess = () =>
                    {
                        UIWaiting.Close();
                        GameManager.Instance.CheckDownloadWithLuaZipFile();
                    };
                }

                if(type == 2)
                {
                    targetPath = SystemUtil.DataPath;
                    downloadSuccess = () =>
                    {
                        AppFacade.Instance.SendMessageCommand("ResInitFinish", null);
                    };
                }

                // The failure prompt retries the same download with the same callbacks.
                // downloadFail refers to itself through the captured variable, so every later
                // failure offers the retry again.
                downloadFail = (msg) =>
                {
                    UIWaiting.Close();
                    UIFixMsgBox fixMessageBox = UIFixMsgBox.Show(msg, string.Empty, eMsgBoxType.MB_YESNO);
                    fixMessageBox.SetRightBtnClickedDelegate((GameObject btn) =>
                    {
                        DownloadLuaFile(luaVerifyResponse.DownloadSize, luaVerifyResponse.FileName, luaVerifyResponse.DownloadPath, luaVerifyResponse.BackupDownloadPath, luaVerifyResponse.Md5Value, downloadTempPath, targetPath, downloadSuccess, downloadFail, isNeedProgress);
                    }
                    );
                    fixMessageBox.SetLeftBtnClickedDelegate((GameObject btn) =>
                    {
                        Application.Quit();
                    });
                };

                // Type 2 closes the waiting overlay because the progress view replaces it. Type 1
                // keeps the overlay until its success callback closes it.
                if (isNeedProgress)
                    UIWaiting.Close();
                DownloadLuaFile(luaVerifyResponse.DownloadSize, luaVerifyResponse.FileName, luaVerifyResponse.DownloadPath, luaVerifyResponse.BackupDownloadPath, luaVerifyResponse.Md5Value, downloadTempPath, targetPath, downloadSuccess, downloadFail, isNeedProgress);
            }
            else
            {
                UIWaiting.Close();
                UIFixMsgBox fixMessageBox = UIFixMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("225").Text, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("100").Text, eMsgBoxType.MB_YESNO);
                fixMessageBox.SetRightBtnClickedDelegate((GameObject btn) =>
                {
                    RequestVerifyLua(type,failList);
                }
                );
                fixMessageBox.SetLeftBtnClickedDelegate((GameObject btn) =>
                {
                    Application.Quit();
                });
            }
        });
    }

    private ResLuaVerifyResponse _filesJson;
    private ResLuaVerifyResponse _luaZipJson;

    private ResLuaVerifyRequest GetLuaVerifyRequest(int type, List<string> failList)
    { 
        string resChannel = resServerInfo.Channel;
        ResLuaVerifyRequest filesRequest = new ResLuaVerifyRequest(resChannel, type);
        // When failList is null, the request keeps whatever list its constructor set.
        if (failList != null)
        {
            filesRequest.failList = failList;
        }
        filesRequest.packageName = packageName;
        filesRequest.cpuType = DeviceInfo.CpuType;
        filesRequest.deviceModel = DeviceInfo.DeviceModel;
        return filesRequest;
    }

    /// <summary>
    /// True as soon as any queued version has Update "1".
    /// </summary>
    private bool IsNeedDownload()
    {
        bool isNeedDownload = false;
        for (int a = 0; a < updateVersionList.Count; a++)
        {
            if (updateVersionList[a].Update.Equals("1"))
            {
                isNeedDownload = true;
                break;
            }
        }

        return isNeedDownload;
    }

    //获取总的下载大小
    private long GetDownloadTotalSize()
    {
        long downloadTotalSize = 0;
        for (int a = 0; a < updateVersionList.Count; a++)
        {
            downloadTotalSize += updateVersionList[a].Size;
        }

        return downloadTotalSize;
    }
   
    //获取当前已经下载的大小
    private long GetCurrentDownloadSize()
    {
        long currentDownloadSize = 0;
        for (int a = 0; a < updateVersionList.Count; a++)
        {
            string downloadZipFilePath = string.Format("{0}/{1}.zip", download_zipfile_path, updateVersionList[a].Name);
            long downSize = FileOperate.GetFileSize(downloadZipFilePath);
            currentDownloadSize += downSize; 
        }

        return currentDownloadSize;
    }

    /// <summary>
    /// Marks the end of the resource queue. With Lua verification switched on, GameManager decides
    /// using the IsNeedDownLoadLua flag recorded from the server reply; otherwise initialisation
    /// finishes at once.
    /// </summary>
    private void SendResNextCheck()
    {
        this.bDownloading = false;
        if (currentVersion.LuaVerifySwitch)
        {
            GameManager.Instance.CheckDownloadWithLuaMapFile(currentVersion.IsNeedDownLoadLua);
        } else
        {
            AppFacade.Instance.SendMessageCommand("ResInitFinish", null);
        }
    }

	/// <summary>
	/// Takes the head of the queue as currentVersion and applies its login server before deciding
	/// what to do. Entries whose Update is not "1" are skipped by a direct recursive call.
	/// Downloaded entries continue through Patch's completion delegate. Link entries do not call
	/// back here.
	/// </summary>
	private void CheckNextDownload()
	{
		if (updateVersionList.Count <= 0)
		{
			// After a script patch the walk stops here and waits for the restart prompt.
			if (!this.isNeedRestart)
			{
				this.SendResNextCheck();
			}
		}
		else
		{
			this.currentVersion = this.updateVersionList[0];
			this.updateVersionList.RemoveAt(0);
			this.UpdateLoginServerInfo(this.currentVersion);
			if (this.currentVersion.Update.Equals("1"))
			{
				if (this.currentVersion.PatchInstall == 3)
				{
					ResLink.ResLinkProcess(this.currentVersion.Url, this.currentVersion.Tips, this.currentVersion.Force, this.currentVersion.Reward);
				}
				else
				{
                    UnityEngine.Debug.LogError(string.Format("{0}.{1}.{2}.{3}.{4}", currentVersion.Name, currentVersion.Main, currentVersion.Sub, currentVersion.Third, currentVersion.Patch));
					this.Download(this.currentVersion);
				}
			}
			else
			{
				this.CheckNextDownload();
			}
		}
	}

    //设置登录服务器地址
    private void UpdateLoginServerInfo(ResVersion updateVersion)
    {
        string loginServerUrl = updateVersion.LoginServerDomain;
        string[] loginServer = loginServerUrl.Split(':');
        try {
            if (loginServer.Length >= 2)
            {
                if(string.IsNullOrEmpty(LoginServerAddressInfo.GetInstance().Host)){
                    int port = 0;
                    int.TryParse(loginServer[1], out port);
                    LoginServerAddressInfo.GetInstance().Host = LoginServerAddressInfo.GetInstance().HostNameToIP(loginServer[0]);
                    LoginServerAddressInfo.GetInstance().Port = port;

                    AppConst.SocketAddress = LoginServerAddressInfo.GetInstance().Host;
                    AppConst.SocketPort = port;   
                } 
            }

        } catch (Exception ex)
        {
            throw new Exception("Connect Login Server Fail 2!");
        }   
    }

    /// <summary>
    /// On the worker thread, the Temp folder is cleared, the downloaded file is unzipped into it,
    /// and the install is chosen by PatchInstall. The completion delegate either offers a retry of
    /// the whole update check, or records the finish and moves to the next entry.
    /// </summary>
    private void Patch(ResVersion updateVersion)
    {
		UIThreadEventMgr.RunNonUITask(delegate()
		{
			FilesUtil.ClearFolder(this.download_file_path);
			FilesUtil.UnzipFile(updateVersion.LocalFilePath, this.download_file_path, null);
			this.ResLog("updateVersion.PatchInstall:" + updateVersion.PatchInstall);
			if (updateVersion.PatchInstall == 1)
			{
				ScriptsPatch.NotifyDLLInstall(this.download_file_path, updateVersion);
			}
			else if (updateVersion.PatchInstall == 2)
			{
				ResAPK.NotifyApkInstall(this.download_file_path, this.res_path);
			}
			else
			{
				ResUpdate.ResInstall(this.download_file_path, this.patch_path, this.download_zipfile_path, this.res_path, updateVersion);
			}
		}, delegate(Maybe<Exception> result)
		{
			bool blnException = false;
			result.doIfSomething(delegate(Exception arg)
			{
				this.record.NotifyPatchFail(arg.Message);
				this.ResLog(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("226").Text + arg.Message);
				UIFixMsgBox uIFixMsgBox = UIFixMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("227").Text, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("100").Text, eMsgBoxType.MB_YESNO, null);
				uIFixMsgBox.SetRightBtnClickedDelegate(delegate(GameObject btn)
				{
					this.ProcessResUpdate();
				});
				uIFixMsgBox.SetLeftBtnClickedDelegate(delegate(GameObject btn)
				{
					Application.Quit();
				});
				blnException = true;
			});
			if (blnException)
			{
				return;
			}
			this.record.NotifyPatchFinish();
			if (updateVersion.PatchInstall == 1)
			{
				this.isNeedRestart = true;
			}
			this.CheckNextDownload();
		});
    }

    //下载文件
    private void Download(ResVersion updateVersion)
    {
        string localPath = download_zipfile_path + '/' + updateVersion.Name;

        try
        {
			record = new PatchRecord();
			this.record.NotifyPatchStart(updateVersion.Size, this.GetVersionInfo());
            if (!IsInsideFolder(download_zipfile_path, localPath))
            {
                ProcessDownloadException(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("228").Text);
                return;
            }
            updateVersion.LocalFilePath = localPath;
			WwwDownLoadFile.Instance.DownloadFile(localPath, updateVersion.CdnDownloadUrl, updateVersion.Size, new Action<long>(UIResUpdateLogic.GetInstance().AppendSize), delegate(bool result)
			{
				if (!result)
				{
					File.Delete(localPath);
					WwwDownLoadFile.Instance.DownloadFile(localPath, updateVersion.CdnBackupDownloadUrl, updateVersion.Size, new Action<long>(UIResUpdateLogic.GetInstance().AppendSize), delegate(bool backupResult)
					{
						if (backupResult)
						{
							if (this.CheckFileMd5(updateVersion))
							{
								this.Patch(updateVersion);
							}
							else
							{
								this.ProcessDownloadException(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("168").Text);
							}
						}
						else
						{
							this.ProcessDownloadException(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("228").Text);
						}
					});
				}
				else if (this.CheckFileMd5(updateVersion))
				{
					this.Patch(updateVersion);
				}
				else
				{
					this.ProcessDownloadException(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("168").Text);
				}
			});
        }
        catch (Exception ex)
        {
            // A synchronous failure removes the partial file, empties the whole download folder,
            // shows the retry prompt and then rethrows.
            if (File.Exists(localPath))
            {
                File.Delete(localPath);
            }
            FilesUtil.ClearFolder(download_zipfile_path);
            ProcessDownloadException(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("229").Text);
            throw new Exception(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("228").Text);
        }
    }

    /// <summary>
    /// The local hash is lowercased and compared ordinally with the server's value as given, so a
    /// match needs the server to send lowercase. Any error while reading counts as a mismatch.
    /// </summary>
    private bool CheckFileMd5(ResVersion updateVersion)
    {
        try
        {
            string localMd5 = FilesUtil.getFileMD5Value(updateVersion.LocalFilePath).ToLower();

            if (!localMd5.Equals(updateVersion.Md5))
            {
                Instance.ResLog(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("168").Text);
                return false;
            }
            return true;
        }
        catch (Exception ex)
        {
            return false;
        }
    }

    /// <summary>
    /// Same check for Lua downloads, but hashed with SystemUtil.md5file. On a mismatch it also logs
    /// both hashes and the file length.
    /// </summary>
    private bool CheckFileMd5(string filePath, string md5Value)
    {
        try
        {
            string localMd5 = SystemUtil.md5file(filePath).ToLower();
            FileInfo file = new FileInfo(filePath);
            if (!localMd5.Equals(md5Value))
            {
                SystemUtil.NonMainThreadPrintLog("localMD5Value:" + localMd5 + ";md5Value:" + md5Value + ";filePath:" + filePath + ";fileInfo:" + file.Length);
                Instance.ResLog(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("168").Text);
                return false;
            }
            return true;
        }
        catch (Exception ex)
        {
            return false;
        }
    }

    /// <summary>
    /// Needs record to have been set by Download. Retry restarts the whole update check from the
    /// version query.
    /// </summary>
    private void ProcessDownloadException(string ex)
    {
		record.NotifyPatchFail(ex);
        Debug.Log(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("230").Text, ex));
        UIFixMsgBox fixMessageBox = UIFixMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("225").Text, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("100").Text, eMsgBoxType.MB_YESNO);
        fixMessageBox.SetRightBtnClickedDelegate((GameObject btn) =>
        {
            ProcessResUpdate();
        }
        );
        fixMessageBox.SetLeftBtnClickedDelegate((GameObject btn) =>
        {
            Application.Quit();
        });
    }

    //保存AB包的 版本
    public void SaveAssetBundleToLocal(string path)
    {
        resourceInfo.SaveAssetBundleToLocal(path);
    }

    public string GetAssetbundleLoadPath()
    {
        return res_path;
    }

    public string GetTmpFolderPath()
    {
        return download_file_path;
    }

    /// <summary>
    /// Builds the JSON body posted to the version server from the saved version and device details.
    /// Errors are rethrown with only their message.
    /// </summary>
    private string PackVersionInfo()
    {
        JsonData versionResultData = new JsonData();
        try
        {
            ResVersion versionInfo = resUpdateData.VersionInfo;
            versionResultData["channel"] = versionInfo.Channel;
            versionResultData["main"] = versionInfo.Main;
            versionResultData["sub"] = versionInfo.Sub;
            versionResultData["third"] = versionInfo.Third;
            versionResultData["patch"] = versionInfo.Patch;

            versionResultData["package"] = packageName;
            versionResultData["cpuType"] = DeviceInfo.CpuType;
            versionResultData["deviceModel"] = DeviceInfo.DeviceModel;
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message);
        }
        return JsonMapper.ToJson(versionResultData);
    }

    /// <summary>
    /// For example, channel "c1", version 1.2.3 and patch 4 give "c1_1.2.3_4".
    /// </summary>
    public string GetVersionInfo()
    {
        ResVersion versionInfo = resUpdateData.VersionInfo;
        return versionInfo.Channel +"_"+ versionInfo.Main + "." + versionInfo.Sub + "." + versionInfo.Third + "_" + versionInfo.Patch;
    }

    public string GetResourceVersion()
    {
        ResVersion versionInfo = resUpdateData.VersionInfo;
        if(versionInfo == null)
        {
            return string.Empty;
        }
        return versionInfo.Main + "." + versionInfo.Sub + "." + versionInfo.Third + "." + versionInfo.Patch;
    }

    public string GetLogServerAddress()
    {
        return currentVersion.LogServerAddress;
    }

    public void ResLog(string log)
    {
        try
        {
            if (_print == null)
            {
                _print = () => {
                };
            }
            UIThreadEventMgr.SignalUIThread(_print);
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message);
        }
    }

    private Action _print;

    /// <summary>
    /// Posts content as UTF-8 JSON without a BOM, with 5-second timeouts. Returns the body text, or
    /// "-1" when the request cannot be created, the stream is missing or anything throws. The
    /// finally block always aborts the request and closes the response.
    /// </summary>
    private string requestHttpServlet(string url, string content)
    { 
        HttpWebRequest hrequest = null;
        WebResponse hresponse = null;
        try
        {
            ResLog("connect version server:" + url);
            ResLog("connect version server send content:" + content);
            // These ServicePointManager settings are process-wide, so they apply to every web
            // request made after this call.
            ServicePointManager.DefaultConnectionLimit = 1000;
            ServicePointManager.Expect100Continue = false;
            hrequest = WebRequest.Create(HttpUtil.ServerUrl(url)) as HttpWebRequest;
            if (hrequest == null)
            {
                return "-1";
            }
            hrequest.Proxy = null;
            hrequest.KeepAlive = false;
            hrequest.Method = "POST";
            hrequest.ContentType = "application/json";
            hrequest.Timeout = 5000;
            hrequest.ReadWriteTimeout = 5000;
            hrequest.ServicePoint.ConnectionLimit = 1000;
            using (Stream stream = hrequest.GetRequestStream())
            {
                StreamWriter sw = new StreamWriter(stream, new UTF8Encoding(false));
                sw.Write(content);
                sw.Close();
            }
            hresponse = hrequest.GetResponse();
            using (Stream resStream = hresponse.GetResponseStream())
            {
                if (resStream == null)
                {
                    return "-1";
                }
                StreamReader sr = new StreamReader(resStream, Encoding.UTF8);
                string resultText = sr.ReadToEnd();
                sr.Close();
                return resultText;
            }
        }
        catch (Exception ex)
        {
            ResLog("requestHttpServlet fail:" + ex.Message);
            return "-1";
        }
        finally
        {
            if (hrequest != null)
            {
                hrequest.Abort();
                hrequest = null;
            }
            if (hresponse != null)
            {
                hresponse.Close();
                hresponse = null;
            }
        }
    }

    /// <summary>
    /// Only local-area reachability counts as Wi-Fi. Carrier data and no network both return false.
    /// </summary>
    private bool IsWifi()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return true;
        }

        return false;
    }

    public bool IsDownloading()
    {
        return bDownloading;
    }

    //传入正在下载的版本 ， 主要是获取渠道
    public void UpdateVersionInfo(ResVersion updateVersion)
    {
        ResVersion saveResVersion =  resUpdateData.VersionInfo;

        saveResVersion.Channel = updateVersion.Channel;
        saveResVersion.Main = updateVersion.Main;
        if (updateVersion.Sub > saveResVersion.Sub)
        {
            saveResVersion.Sub = updateVersion.Sub;
        }
        if (updateVersion.Third > saveResVersion.Third)
        {
            saveResVersion.Third = updateVersion.Third;
        }
        if (updateVersion.Patch > saveResVersion.Patch)
        {
            saveResVersion.Patch = updateVersion.Patch;
        }
        saveResVersion.Time = resourceInfo.Time;
        resUpdateData.Save();
    }

    //大版本切换后，自动清除资源
    private void ClearMainVersionRes()
    {
        ResVersion saveResVersion = resUpdateData.VersionInfo;
        if (saveResVersion.Main != GetClearVersion() || resourceInfo.Time != GetPackageTime())
        {
            try {
                FilesUtil.ClearFolder(patch_path);
                FilesUtil.ClearFolder(download_file_path);
                FilesUtil.ClearFolder(download_zipfile_path);
                SetClearVersion(saveResVersion.Main);
                SetPackageTime(resourceInfo.Time);
            } catch(Exception ex) {
                ResLog(ex.Message);
            }
        }
    }

    private void SetClearVersion(int mainVersion)
    {
        PlayerPrefs.SetInt("CLEAR_VERSION", mainVersion);
        PlayerPrefs.Save();
    }

    private int GetClearVersion()
    {
        return PlayerPrefs.GetInt("CLEAR_VERSION", 0);
    }

    private void SetPackageTime(string version)
    {
        PlayerPrefs.SetString("PACKAGE_RES_TIME", version);
        PlayerPrefs.Save();
    }

    private string GetPackageTime()
    {
        return PlayerPrefs.GetString("PACKAGE_RES_TIME", string.Empty);
    }

    public ResVersion GetUpdateVersion()
    {
        return this.currentVersion;
    }

    /// <summary>
    /// The base path is trimmed and given a trailing separator, so "Download2/x" does not count as
    /// inside "Download". The comparison is ordinal and case-sensitive.
    /// </summary>
    private static bool IsInsideFolder(string baseDir, string path)
    {
        string basePath = Path.GetFullPath(baseDir).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
        return Path.GetFullPath(path).StartsWith(basePath, StringComparison.Ordinal);
    }

    /// <summary>
    /// Follows the same primary-then-backup pattern as Download, but reports through the given
    /// callbacks instead of the retry-all prompt. Any leftover file at the target path is cleared
    /// first, and the progress counter is reset before each attempt.
    /// </summary>
    private void DownloadLuaFile(long totalSize, string downloadFileName, string downUrl, string backupUrl, string fileMd5, string downloadTempPath, string targetPath, Action downloadSuccess, Action<string> downloadFail, bool isNeedProgress)
    {
        string localPath = download_zipfile_path + '/' + downloadFileName;

        if (!IsInsideFolder(download_zipfile_path, localPath))
        {
            downloadFail(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("228").Text);
            return;
        }

        try
        {
            if (!Directory.Exists(download_zipfile_path))
            {
                Directory.CreateDirectory(download_zipfile_path);
            }
            FilesUtil.ClearFolder(localPath);
            bDownloading = true;

            if (isNeedProgress)
            {
                // The progress view is shown through CheckRunInUIThread, so it appears on the UI
                // thread.
                UIThreadEventMgr.CheckRunInUIThread(() =>
                {
                    UIResUpdateLogic.GetInstance().ShowDownloadView(totalSize, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("223").Text, true);
                });
            }
            
            this.currentVersion.LocalFilePath = localPath;

            UIResUpdateLogic.GetInstance().ResetSize();
            WwwDownLoadFile.Instance.DownloadFile(localPath, downUrl, totalSize, UIResUpdateLogic.GetInstance().AppendSize, (bool result) =>
            {
                if (!result)
                {
                    UIResUpdateLogic.GetInstance().ResetSize();
                    File.Delete(localPath);
                    WwwDownLoadFile.Instance.DownloadFile(localPath, backupUrl, totalSize, UIResUpdateLogic.GetInstance().AppendSize, ((bool backupResult) =>
                    {
                        if (!backupResult)
                        {
                            downloadFail(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("228").Text);
                        }
                        else
                        {
                            DownloadFinish(localPath, fileMd5, downloadFileName, downloadTempPath, targetPath, downloadSuccess, downloadFail);
                        }
                    }));
                }
                else
                {
                    DownloadFinish(localPath, fileMd5, downloadFileName, downloadTempPath, targetPath, downloadSuccess, downloadFail);
                }
            });

        }
        catch (Exception ex)
        {
            if (File.Exists(localPath))
            {
                File.Delete(localPath);
            }

            FilesUtil.ClearFolder(download_zipfile_path);
            downloadFail(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("228").Text);
            throw new Exception(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("228").Text);
        }
    }

    /// <summary>
    /// After the MD5 check, names containing ".zip" are unzipped into the temp folder and moved
    /// into the target. Other files are moved directly after the same path check. The downloaded
    /// copy is then cleared and success is reported.
    /// </summary>
    private void DownloadFinish(string localPath, string fileMd5, string downloadFileName, string downloadTempPath, string targetPath, Action downloadSuccess, Action<string> downloadFail)
    {
        bDownloading = false;

        if (CheckFileMd5(localPath, fileMd5))
        {
            if (downloadFileName.IndexOf(".zip") != -1)
            {
                FilesUtil.UnzipFile(localPath, downloadTempPath, null);
                FilesUtil.moveFiles(downloadTempPath, targetPath);
            }
            else
            {
                string movePath = targetPath + '/' + downloadFileName;
                if (!IsInsideFolder(targetPath, movePath))
                {
                    downloadFail(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("228").Text);
                    return;
                }
                FilesUtil.moveFile(localPath, movePath);
            }

            FilesUtil.ClearFolder(localPath);
            downloadSuccess();
        }
        else
        {
            downloadFail(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("168").Text);
        }
    }
}
