// Plays Unity's part for src/: the player, the Inspector and the update code.
// Run: dotnet run --project example -- VERSION URLLIST CONFIG [test] [cdn]
using System;
using System.IO;
using System.Text.Json;
using UnityEngine;

// The player's part
Application.version = args[0];
Global.isUpdateTest = Array.IndexOf(args, "test", 3) != -1;
Global.isUpdateTestCDN = Array.IndexOf(args, "cdn", 3) != -1;

// The Inspector's part
var meshes = new MeshList { meshList = new[] { new Mesh(), new Mesh() } };
var materials = new MtrList { list = new[] { new Material(), new Material() } };
var shaders = new ShaderList { list = new[] { new Shader(), new Shader() } };
Console.WriteLine("meshes = " + meshes.meshList.Length + ", materials = " + materials.list.Length + ", shaders = " + shaders.list.Length);

// The update code's part
var urlList = new UrlList();
urlList.replaceToNewUrl(JsonSerializer.Deserialize<UrlList>(File.ReadAllText(args[1]), new JsonSerializerOptions { IncludeFields = true }));
urlList.changeTestUrl();
urlList.LoadConfig(File.ReadAllText(args[2]));
foreach (var name in new[] { "configFileUrl", "updateUrl", "updatePacakgeUrl", "serverListUrl", "checkVersion", "apkUrl", "updateMode" })
{
    Console.WriteLine(name + " = " + typeof(UrlList).GetField(name).GetValue(urlList));
}
