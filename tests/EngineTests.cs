/*
 * Exercises the engine library that the game's components run on: frame stepping with Host.Step
 * and Host.Run, deferred destruction, level loading, prefab files and Instantiate, WWW requests
 * and PlayerPrefs persistence. Each test starts and ends with Host.Reset and gets its own
 * temporary directory, which is created in the constructor and deleted in Dispose. Host.Step and
 * Host.Run move game time forward in frames of the given length.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using UnityEngine;
using Xunit;

// The engine stand-in is one static player (UnityEngine.Host): tests that drive it must not run
// at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets a fresh directory named with a
	/// Guid.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "enginetests-" + Guid.NewGuid().ToString("N"));

	public EngineTests()
	{
		Host.Reset();
		// Only PlayerPrefsAreKeptInTheirFile points this at a file.
		Host.PlayerPrefsPath = null;
		Directory.CreateDirectory(dir);
	}

	public void Dispose()
	{
		Host.Reset();
		// Deleting recursively also removes the prefab, bundle and prefs files the tests wrote.
		Directory.Delete(dir, true);
	}

	// Enlarge (src) captures its scale in Awake and pulses it through a coroutine that yields
	// each frame: shrink to 0.9, then grow until clamped at scale3.
	[Fact]
	public void EnlargePulseRunsThroughAwakeAndCoroutineFrames()
	{
		GameObject go = new GameObject("button");
		// The base scale of 2 is what the final scale of 4 is checked against.
		go.transform.localScale = new Vector3(2f, 2f, 2f);
		Enlarge e = go.AddComponent<Enlarge>();
		e.Play();
		Assert.False(e.isEnd);
		// A single 0.02 s frame already brings the scale below 2.
		Host.Step(0.02f);
		Assert.True(go.transform.localScale.x < 2f);
		Host.Run(1f, 0.02f);
		Assert.True(e.isEnd);
		Assert.Equal(new Vector3(4f, 4f, 4f), go.transform.localScale);
	}

	// Deactivating the object stops its coroutines (the pulse freezes), as in the engine.
	[Fact]
	public void DeactivationStopsCoroutines()
	{
		GameObject go = new GameObject("button");
		Enlarge e = go.AddComponent<Enlarge>();
		e.Play();
		Host.Run(0.2f, 0.02f);
		// The object is reactivated at once, and its coroutine does not resume, so the scale stays
		// at the frozen value.
		go.SetActive(false);
		Vector3 frozen = go.transform.localScale;
		go.SetActive(true);
		Host.Run(1f, 0.02f);
		Assert.Equal(frozen, go.transform.localScale);
		// A value below 2 shows the pulse was stopped partway through its shrink.
		Assert.True(frozen.x < 2f);
	}

	[Fact]
	public void DestroyedObjectEqualsNullAfterTheFrame()
	{
		GameObject go = new GameObject("gone");
		GameObject child = new GameObject("child");
		child.transform.parent = go.transform;
		Enlarge e = child.AddComponent<Enlarge>();
		UnityEngine.Object.Destroy(go);
		// Destroy is deferred: until a frame passes, the object still compares non-null.
		Assert.True(go != null);
		Host.Step(0.02f);
		// After the frame, equality with null, the bool conversion, the child's component, Find
		// and Host.Roots all treat the object as gone.
		Assert.True(go == null);
		Assert.False(go);
		Assert.True(e == null);
		Assert.Null(GameObject.Find("gone/child"));
		Assert.DoesNotContain(go, Host.Roots);
	}

	// Loading a level destroys what was not kept with DontDestroyOnLoad (DontDestroy, src).
	[Fact]
	public void LoadLevelKeepsOnlyDontDestroyOnLoadObjects()
	{
		GameObject kept = null, dropped = null, built = null;
		// RegisterScene maps a level name to the builder that Application.LoadLevel runs.
		Host.RegisterScene("Splash", () =>
		{
			kept = new GameObject("kept");
			kept.AddComponent<DontDestroy>();
			dropped = new GameObject("dropped");
		});
		Host.RegisterScene("Login", () => built = new GameObject("login"));
		Application.LoadLevel("Splash");
		Application.LoadLevel("Login");
		// Destroyed objects are tested with == null through the overloaded operator, not by
		// reference.
		Assert.True(kept != null);
		Assert.True(dropped == null);
		Assert.True(built != null);
		Assert.Equal("Login", Application.loadedLevelName);
	}

	// A prefab file: LineagePlate (src) whose ob1/ob2 name children, a renderer whose material is
	// missing art. The copy's fields point at the copy's children, the prefab's stay.
	[Fact]
	public void PrefabLoadsAndInstantiateRepointsInnerReferences()
	{
		// Resources.Load resolves "UI/Plate" to UI/Plate.prefab under this directory.
		Host.ResourcesPath = dir;
		Directory.CreateDirectory(Path.Combine(dir, "UI"));
		File.WriteAllText(Path.Combine(dir, "UI", "Plate.prefab"), @"{
			""components"": [ { ""type"": ""LineagePlate"", ""fields"": { ""ob1"": ""Front"", ""ob2"": ""Back"" } } ],
			""children"": [
				{ ""name"": ""Front"", ""scale"": [406, 518, 1], ""components"": [ { ""type"": ""MeshRenderer"", ""fields"": { ""m_Materials"": [ ""Materials/plate"" ] } } ] },
				{ ""name"": ""Back"", ""active"": false }
			] }");
		GameObject prefab = Resources.Load("UI/Plate") as GameObject;
		Assert.Equal("Plate", prefab.name);
		// A loaded prefab is not placed in the scene, so Find does not see it.
		Assert.Null(GameObject.Find("Plate"));
		GameObject copy = (GameObject)UnityEngine.Object.Instantiate(prefab);
		LineagePlate plate = copy.GetComponent<LineagePlate>();
		Assert.Same(copy.transform.Find("Front").gameObject, plate.ob1);
		Assert.Same(copy.transform.Find("Back").gameObject, plate.ob2);
		// The prefab's own references still point at the prefab's children.
		Assert.Same(prefab.transform.Find("Front").gameObject, prefab.GetComponent<LineagePlate>().ob1);
		Assert.False(plate.ob2.activeSelf);
		Assert.Same(copy, GameObject.Find("Plate(Clone)"));

		Texture tex = Resources.Load("Textures/plate", typeof(Texture)) as Texture;
		Assert.NotNull(tex);
		// Textures/plate loads although no file was written for it, while UI/Missing returns null.
		Assert.Null(Resources.Load("UI/Missing"));
		copy.transform.Find("Back").gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse"));
		plate.SetTexture(tex);
		Assert.Same(tex, plate.ob1.GetComponent<Renderer>().material.mainTexture);
		// The texture goes onto the copy's material only; the prefab's shared material keeps no
		// main texture.
		Assert.Null(prefab.transform.Find("Front").GetComponent<Renderer>().sharedMaterial.mainTexture);
	}

	[Fact]
	public async System.Threading.Tasks.Task WwwReadsLoopbackAndBundleFilesAndRefusesOtherHosts()
	{
		HttpListener listener = null;
		int port = 0;
		// Retries random ports: the when filter catches failures only while tries < 10, so the
		// eleventh failure propagates.
		for (int tries = 0; listener == null; tries++)
		{
			port = 20000 + new System.Random().Next(20000);
			HttpListener l = new HttpListener();
			l.Prefixes.Add("http://127.0.0.1:" + port + "/");
			try
			{
				l.Start();
				listener = l;
			}
			catch (HttpListenerException) when (tries < 10)
			{
			}
		}
		using (listener)
		{
			// Serves exactly one request and echoes back its method, path and body.
			System.Threading.Tasks.Task serve = System.Threading.Tasks.Task.Run(() =>
			{
				HttpListenerContext c = listener.GetContext();
				string body = new StreamReader(c.Request.InputStream).ReadToEnd();
				byte[] reply = Encoding.UTF8.GetBytes(c.Request.HttpMethod + " " + c.Request.Url.AbsolutePath + " " + body);
				c.Response.OutputStream.Write(reply, 0, reply.Length);
				c.Response.Close();
			});
			WWWForm form = new WWWForm();
			form.AddField("user", "a b");
			WWW post = new WWW("http://127.0.0.1:" + port + "/login", form);
			// Polls for at most 500 × 10 ms = 5 s.
			for (int i = 0; i < 500 && !post.isDone; i++)
				System.Threading.Thread.Sleep(10);
			Assert.Null(post.error);
			// The form body is URL-encoded, so the space in "a b" arrives as '+'.
			Assert.Equal("POST /login user=a+b", post.text);
			// Awaiting surfaces any exception thrown by the server task.
			await serve;
		}

		// ResourceCtr reads bundles by plain path under streamingAssetsPath; the stand-in's bundle
		// file holds its main asset as prefab JSON.
		string file = Path.Combine(dir, "ui_Shop.assetbundle");
		File.WriteAllText(file, @"{ ""children"": [ { ""name"": ""Panel"" } ] }");
		WWW local = new WWW(file);
		for (int i = 0; i < 500 && !local.isDone; i++)
			System.Threading.Thread.Sleep(10);
		// The bundle's main asset is loaded by name without being placed in the scene.
		GameObject shop = local.assetBundle.LoadAsync("ui_Shop", typeof(UnityEngine.Object)).asset as GameObject;
		Assert.NotNull(shop.transform.Find("Panel"));
		Assert.Null(GameObject.Find("ui_Shop"));

		WWW remote = new WWW("http://example.com/list");
		// A host other than loopback finishes at once with an error.
		Assert.True(remote.isDone);
		Assert.NotNull(remote.error);
	}

	[Fact]
	public void PlayerPrefsAreKeptInTheirFile()
	{
		string file = Path.Combine(dir, "prefs.json");
		Host.PlayerPrefsPath = file;
		PlayerPrefs.SetString("account", "tester");
		PlayerPrefs.SetInt("server", 3);
		// Assigning the path again makes the following reads come from the file, not from values
		// already in memory.
		Host.PlayerPrefsPath = file;
		Assert.Equal("tester", PlayerPrefs.GetString("account"));
		Assert.Equal(3, PlayerPrefs.GetInt("server"));
		// A key holding a string yields the default of 7 from GetInt.
		Assert.Equal(7, PlayerPrefs.GetInt("account", 7));
		PlayerPrefs.DeleteKey("account");
		Host.PlayerPrefsPath = file;
		Assert.False(PlayerPrefs.HasKey("account"));
	}
}
