/*
 * Serializable set of URLs and settings for config, update, server list, version check and package
 * download. changeTestUrl rewrites these URLs in place when the Global test flags are set.
 * LoadConfig reads "key value" lines, picks the value keyed by the SDK's version name, falling
 * back to "public", and formats it into the update URL templates. replaceToNewUrl copies the URL
 * fields from another instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class UrlList
{
    //游戏配置文件路径
    public string configFileUrl = "http://192.168.18.20/config.txt";

    //更新服务路径(服务的根路径)
    public string updateUrl = "http://192.168.18.20/public";
    //更新服务路径(服务的根路径)
    public string updatePacakgeUrl = "http://192.168.18.20/public";
    //平台获取服务器列表
    public string serverListUrl = "http://192.168.18.20/api";
    public string serverListPar = "phone_list";

    public string shareUrl = "http://172.16.11.82:12555/Invite.php";

    //获取版本信息
    public string checkVersion = "http://192.168.18.20/public/UrlList.txt";

    public string apkUrl = "http://192.168.18.20/beta/x1.apk";

    public string gameReleaseVersion = "201604251200";
    public string gameUpdateVersion = "201604251200";

    //seasdk相关配置
    //sdk发布模式 0、测试 1、正式
	public string sdkMode = "1";

	public string testUrl = string.Empty;

    public string outUrl = string.Empty;
    public string updateMode = "1";
    public string updateVerShow = string.Empty;
    public string apkVerShow = string.Empty;

    public string iOSUrl = string.Empty;
	public string language = "CHN";
	public string languageId = "0";
	public string sizeType = "0";
	public string isUpdateIpa = string.Empty;

    /// <summary>
    /// Unformatted updateUrl and updatePacakgeUrl templates, captured on the first LoadConfig call.
    /// </summary>
    string _updateUrlRaw = string.Empty;
    string _updatePacakgeUrlRaw = string.Empty;
    bool _isFirstLoadConfig = true;

    /// <summary>
    /// Keeps the tail of srcUrl from the folder before "/UrlList", or else from the last "/", and
    /// puts it after testUrl, adding "/wxdmx_client" unless testUrl already contains it; a URL
    /// ending in /public/UrlList.txt keeps /public/UrlList.txt, one ending in /beta/x1.apk keeps
    /// /x1.apk, and a string without "http" is returned unchanged.
    /// </summary>
    string replaceTestUrl(string srcUrl)
    {
        string result = srcUrl;
        if(srcUrl.IndexOf("http") != -1)
        {
            int fileIndex = srcUrl.LastIndexOf("/UrlList");
            //最后一个"/"的位置
            int lastIndex = srcUrl.LastIndexOf("/");
            //倒数第二个"/"的位置
            if (fileIndex != -1)
            {
                lastIndex = srcUrl.LastIndexOf("/", fileIndex - 1);
            }
            if (lastIndex != -1)
            {
                if (testUrl.IndexOf("wxdmx_client") != -1)
                {
                    result = testUrl + srcUrl.Substring(lastIndex);
                }
                else
                {
                    result = testUrl + "/wxdmx_client" + srcUrl.Substring(lastIndex);
                }
            }
        }

        return result;
    }


    public void changeTestUrl()
    {
        if(Global.isUpdateTest)
        {
            configFileUrl = replaceTestUrl(configFileUrl);

            updateUrl = replaceTestUrl(updateUrl);
            updatePacakgeUrl = replaceTestUrl(updatePacakgeUrl);
            serverListUrl = replaceTestUrl(serverListUrl);
            checkVersion = replaceTestUrl(checkVersion);
            apkUrl = replaceTestUrl(apkUrl);

            Plugins.Utils.SimpleLogger.instance.Info("updateUrl = " + updateUrl);
            Plugins.Utils.SimpleLogger.instance.Info("checkVersion = " + checkVersion);

            updateMode = "1";
        }

        // Runs after the test rewrite when both flags are set; an updateUrl ending in /public
        // becomes /publictest, and the same prefix is swapped inside checkVersion.
        if(Global.isUpdateTestCDN)
        {
            string srcUpdateUrl = updateUrl;
            updateUrl = updateUrl + "test";
            checkVersion = checkVersion.Replace(srcUpdateUrl, updateUrl);

            updateMode = "2";
        }
    }

    /// <summary>
    /// Only the URL fields and testUrl are copied; versions, modes and language settings stay as
    /// they are.
    /// </summary>
    public void replaceToNewUrl(UrlList newUrlList)
    {
        configFileUrl = newUrlList.configFileUrl;

        updateUrl = newUrlList.updateUrl;
        updatePacakgeUrl = newUrlList.updatePacakgeUrl;
        serverListUrl = newUrlList.serverListUrl;
        checkVersion = newUrlList.checkVersion;
        apkUrl = newUrlList.apkUrl;
        testUrl = newUrlList.testUrl;
    }

    public void LoadConfig(string configContent)
    {
        // Later calls format from these saved templates rather than from an already formatted URL,
        // so the placeholder is not lost.
        if (_isFirstLoadConfig)
        {
            _updateUrlRaw = updateUrl;
            _updatePacakgeUrlRaw = updatePacakgeUrl;

            _isFirstLoadConfig = false;
        }

        var dict = new Dictionary<string, string>();
        if (!string.IsNullOrEmpty (configContent))
        {
            // Splitting on both characters leaves empty entries between CR and LF, which the next
            // check skips.
            var confLines = configContent.Split('\r', '\n');
            foreach (var l in confLines)
            {
                if (string.IsNullOrEmpty (l))
                    continue;

                // A line with more than one space, or with none, fails the length check and is
                // logged and skipped.
                var content = l.Split (' ');
                //2 == content.Length，配置空格两端内容
                if (2 != content.Length)
                {
                    Plugins.Utils.SimpleLogger.instance.Error("非法的UrlList配置条目：{0}", l);
                    continue;
                }

                // A version name listed twice takes its last line.
                dict [content [0]] = content [1];
            }
        }

        //看看有没有指向……！
        var versionName = SDKProxy.instance.getVersionName ();
        string modeName = null;
        // An empty config or a missing version key gives "public"; a line "1.2.0 beta" with
        // version name "1.2.0" gives "beta".
        if( !dict.TryGetValue(versionName, out modeName) )
        {
            modeName = "public";
            Plugins.Utils.SimpleLogger.instance.Warning("config中没有【{0}】版本的记录，使用默认指向：{1}", versionName, "public");
        }

        //修改updateUrl

        updateUrl 			= string.Format(_updateUrlRaw, modeName);
        // Without a {0} placeholder in the template, the URL stays as the template.
        updatePacakgeUrl 	= string.Format(_updatePacakgeUrlRaw, modeName);
    }
}
