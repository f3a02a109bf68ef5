/*
 * Checks UrlList's address handling as xunit facts: moving onto the test server or test CDN,
 * copying addresses from a downloaded list, and picking a mode from a version config. Each fact
 * builds its object with newUrlList, which also resets both static Global switches, so a fact
 * starts from the live addresses whatever an earlier one left set. The LoadConfig facts set
 * Application.version first, since their expected results change with it.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One class, so that the tests that set Global and Application.version do not run in parallel.
/// </summary>
public class UrlListTests
{
    static UrlList newUrlList(string testUrl)
    {
        // Both switches are static and shared by every fact, so they are cleared here before any
        // other setup.
        Global.isUpdateTest = false;
        Global.isUpdateTestCDN = false;
        var urlList = new UrlList();
        urlList.configFileUrl = "http://127.0.0.1/config.txt";
        urlList.updateUrl = "http://127.0.0.1/public";
        urlList.updatePacakgeUrl = "http://127.0.0.1/{0}";
        urlList.serverListUrl = "/api";
        urlList.checkVersion = "http://127.0.0.1/public/UrlList.txt";
        urlList.testUrl = testUrl;
        return urlList;
    }

    [Fact]
    public void changeTestUrl_MovesAddressesOntoTestUrl()
    {
        // With both switches off, changeTestUrl is expected to leave updateUrl and updateMode as
        // they were.
        var urlList = newUrlList("http://localhost");
        urlList.updateMode = "0";
        urlList.changeTestUrl();
        Assert.Equal("http://127.0.0.1/public", urlList.updateUrl);
        Assert.Equal("0", urlList.updateMode);

        Global.isUpdateTest = true;
        urlList.changeTestUrl();
        Assert.Equal("http://localhost/wxdmx_client/config.txt", urlList.configFileUrl);
        Assert.Equal("http://localhost/wxdmx_client/public", urlList.updateUrl);
        Assert.Equal("http://localhost/wxdmx_client/public/UrlList.txt", urlList.checkVersion);
        Assert.Equal("/api", urlList.serverListUrl);
        Assert.Equal("1", urlList.updateMode);

        // A testUrl that already ends in /wxdmx_client is expected to gain no second copy, so {0}
        // stays right after it.
        urlList = newUrlList("http://localhost/wxdmx_client");
        Global.isUpdateTest = true;
        urlList.changeTestUrl();
        Assert.Equal("http://localhost/wxdmx_client/{0}", urlList.updatePacakgeUrl);
    }

    [Fact]
    public void changeTestUrl_TestCDNAppendsTest()
    {
        // With only the test CDN on, test is expected straight after public with no slash, and
        // updateMode to become 2.
        var urlList = newUrlList(string.Empty);
        Global.isUpdateTestCDN = true;
        urlList.changeTestUrl();
        Assert.Equal("http://127.0.0.1/publictest", urlList.updateUrl);
        Assert.Equal("http://127.0.0.1/publictest/UrlList.txt", urlList.checkVersion);
        Assert.Equal("2", urlList.updateMode);
    }

    [Fact]
    public void replaceToNewUrl_CopiesAddressesOnly()
    {
        var urlList = new UrlList();
        // Each field gets its own letter so the joined results show which fields were copied.
        var newUrlList = new UrlList { configFileUrl = "a", updateUrl = "b", updatePacakgeUrl = "c", serverListUrl = "d", checkVersion = "e", apkUrl = "f", testUrl = "g", gameReleaseVersion = "h", updateMode = "i", language = "j", sdkMode = "k" };
        urlList.replaceToNewUrl(newUrlList);
        Assert.Equal("abcdefg", urlList.configFileUrl + urlList.updateUrl + urlList.updatePacakgeUrl + urlList.serverListUrl + urlList.checkVersion + urlList.apkUrl + urlList.testUrl);
        // The last four fields are expected to keep values other than the copied letters, joining
        // to 1CHN1 after gameReleaseVersion's default.
        Assert.Equal(new UrlList().gameReleaseVersion + "1CHN1", urlList.gameReleaseVersion + urlList.updateMode + urlList.language + urlList.sdkMode);
    }

    [Fact]
    public void LoadConfig_FillsModeOfThisVersion()
    {
        var urlList = newUrlList(string.Empty);
        urlList.updateUrl = "http://127.0.0.1/{0}/update";
        Application.version = "1.0.0";
        // 0.9 does not match and bad has no mode, so 1.0.0 beta is expected to fill {0} in
        // updateUrl and put beta after the host in updatePacakgeUrl.
        urlList.LoadConfig("0.9 alpha\nbad\n1.0.0 beta\n");
        Assert.Equal("http://127.0.0.1/beta/update", urlList.updateUrl);
        Assert.Equal("http://127.0.0.1/beta", urlList.updatePacakgeUrl);

        // CRLF line endings are expected to give the same beta result.
        urlList.LoadConfig("1.0.0 beta\r\n2.0.0 release\r\n");
        Assert.Equal("http://127.0.0.1/beta", urlList.updatePacakgeUrl);
    }

    [Fact]
    public void LoadConfig_FallsBackToPublicFromTemplates()
    {
        var urlList = newUrlList(string.Empty);
        Application.version = "2.0.0";
        // No line names 2.0.0, so public is expected.
        urlList.LoadConfig("1.0.0 beta");
        Assert.Equal("http://127.0.0.1/public", urlList.updatePacakgeUrl);

        Application.version = "1.0.0";
        urlList.LoadConfig("1.0.0 beta");
        Assert.Equal("http://127.0.0.1/beta", urlList.updatePacakgeUrl);
        // A null config is also expected to fall back to public.
        urlList.LoadConfig(null);
        Assert.Equal("http://127.0.0.1/public", urlList.updatePacakgeUrl);
    }
}
