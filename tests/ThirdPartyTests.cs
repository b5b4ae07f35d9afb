/*
 * Drives outside libraries through the project's test host: iTween tweens advanced by Host.Step
 * and Host.Run, the store SDK path from Sdk3rd to a failed purchase, LZMA files through SevenFile,
 * and zip archives through ZipDir. xUnit builds a new instance for each test, so the constructor's
 * Host.Reset gives every test a freshly reset host. The tween tests check positions and callback
 * lists between steps, so the step sizes decide what each assertion sees. The file tests each work
 * in their own temporary directory, which a finally block deletes.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using OnePF;
using UnityEngine;
using Xunit;

/// <summary>Outside libraries as the project calls them: iTween tweens over frames, the store answering unpaid.</summary>
public class ThirdPartyTests
{
	public ThirdPartyTests()
	{
		Host.Reset();
	}

	/// <summary>Receives the callbacks the project's code names in its iTween hashes.</summary>
	private class Receiver : MonoBehaviour
	{
		/// <summary>
		/// Each OnStartMove call appends its boxed int here, in call order, so tests can compare
		/// the whole sequence.
		/// </summary>
		public List<object> completed = new List<object>();

		private void OnStartMove(int index)
		{
			completed.Add(index);
		}
	}

	[Fact]
	public void ValueToRowSlidesDownOverFramesAfterItsDelay()
	{
		GameObject row = new GameObject("row");
		row.transform.localPosition = new Vector3(5f, 100f, 0f);
		LevelUPContent content = row.AddComponent<LevelUPContent>();

		content.DoAction(3);
		Host.Step(0.1f);
		Host.Step(0.04f);
		// Still within its 0.15 s delay.
		Assert.Equal(new Vector3(5f, 100f, 0f), row.transform.localPosition);
		// This step brings the total to 0.16 s, just past the delay, so the row has left y = 100
		// but has not yet reached y = 16.
		Host.Step(0.02f);
		float y = row.transform.localPosition.y;
		Assert.True(y < 100f && y > 16f, "part way: " + y);
		Host.Run(0.2f, 0.02f);
		Assert.Equal(new Vector3(5f, 16f, 0f), row.transform.localPosition);
		// Once the tween finishes, its iTween component is gone from the row.
		Assert.Empty(row.GetComponents<iTween>());
	}

	[Fact]
	public void MoveToReachesItsEndAndCallsOnCompleteOnTheTargetWithItsParams()
	{
		GameObject slot = new GameObject("slot");
		slot.transform.localPosition = new Vector3(0f, 0f, 0f);
		GameObject owner = new GameObject("owner");
		Receiver receiver = owner.AddComponent<Receiver>();

		// As ReportAnim and LoopCirle pass them: local position, ease, and a callback on another object.
		iTween.MoveTo(slot, iTween.Hash("position", new Vector3(30f, -12f, 0f), "islocal", true, "easeType", iTween.EaseType.easeOutExpo,
			"time", 0.5f, "onComplete", "OnStartMove", "onCompleteTarget", owner, "onCompleteParams", 4));
		// At 0.3 s into a 0.5 s tween, the slot is short of its end and the callback has not
		// fired.
		Host.Run(0.3f, 0.02f);
		Assert.NotEqual(new Vector3(30f, -12f, 0f), slot.transform.localPosition);
		Assert.Empty(receiver.completed);
		// The total is now 0.6 s, past 0.5 s, so the slot sits exactly at its end and OnStartMove
		// has run once, with 4.
		Host.Run(0.3f, 0.02f);
		Assert.Equal(new Vector3(30f, -12f, 0f), slot.transform.localPosition);
		Assert.Equal(new List<object> { 4 }, receiver.completed);

		// Stop ends a tween before its callback; CallBackLater waits its time, then calls back.
		iTween.MoveTo(slot, iTween.Hash("position", Vector3.zero, "islocal", true, "time", 0.5f, "onComplete", "OnStartMove", "onCompleteTarget", owner, "onCompleteParams", 5));
		Host.Step(0.1f);
		// The move to zero is stopped at 0.1 s, so its callback with 5 never arrives; only
		// CallBackLater's 6 follows 4.
		iTween.Stop(slot);
		iTween.CallBackLater(slot, iTween.Hash("time", 0.2f, "onComplete", "OnStartMove", "onCompleteTarget", owner, "onCompleteParams", 6));
		Host.Run(0.6f, 0.02f);
		Assert.Equal(new List<object> { 4, 6 }, receiver.completed);
	}

	[Fact]
	public void APurchaseFromTheTopUpScreenEndsUnpaid()
	{
		// The store SDK as the Splash scene makes it (Sdk3rd adds IXRINIA_GOOGLEPLAY), then the
		// charge that AppstoreUI.Buy starts for 150 gems.
		Host.Reset();
		List<string> log = new List<string>();
		System.Action<LogType, string> logged = (t, m) => log.Add(m);
		// The handler is removed in the finally block, so a failing assertion cannot leave it
		// collecting messages from later tests.
		Debug.Logged += logged;
		try
		{
			new GameObject("Sdk3rd").AddComponent<Sdk3rd>();
			Host.Run(0.2f, 0.02f);
			Assert.IsType<IXRINIA_GOOGLEPLAY>(Sdk3rd.instance);
			// True only means the charge was started; its failure arrives later as a logged
			// purchaseFailedEvent.
			Assert.True(Sdk3rd.instance.Charge(150));
			Host.Run(0.2f, 0.02f);
			Assert.Contains(log, m => m.StartsWith("purchaseFailedEvent: "));
			Assert.DoesNotContain(log, m => m.StartsWith("付款成功") || m.StartsWith("继续完成交易"));
		}
		finally
		{
			Debug.Logged -= logged;
		}
	}

	[Fact]
	public void SevenFileReadsAnotherCodersLzmaFileAndRoundTripsItsOwn()
	{
		// A GUID in the name keeps runs apart; the finally block deletes the directory and all its
		// contents.
		string dir = Path.Combine(Path.GetTempPath(), "tp_lzma_" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		try
		{
			// Made by another LZMA coder (size unknown in the header, so it ends with the end marker).
			byte[] foreign = {
				0x5d,0x00,0x00,0x80,0x00,0xff,0xff,0xff,0xff,0xff,0xff,0xff,0xff,0x00,0x3a,0x1a,0x08,0xce,0x76,0xc7,0xe5,0xe9,0xd6,0x07,
				0x34,0xc3,0xd1,0x0e,0xbf,0xce,0x55,0xe1,0xaa,0xbd,0xe0,0xe4,0x8f,0x98,0x01,0xdd,0x8d,0xe5,0x07,0x54,0x9e,0x65,0x25,0x5f,
				0x27,0x3a,0x6a,0x7e,0xb4,0xd3,0x49,0x05,0x51,0x22,0x95,0xbb,0x07,0xe3,0x4f,0x2b,0x24,0x73,0x6f,0xb5,0x99,0x66,0x58,0xe1,
				0x77,0x3a,0xff,0xf8,0xaa,0x14,0x00 };
			File.WriteAllBytes(Path.Combine(dir, "foreign.lzma"), foreign);
			Assert.True(SevenFile.Decompress(Path.Combine(dir, "foreign.lzma"), Path.Combine(dir, "foreign.txt")));
			Assert.Equal("the quick brown fox jumps over the lazy dog; the quick brown fox jumps again and again and again",
				File.ReadAllText(Path.Combine(dir, "foreign.txt")));

			StringBuilder text = new StringBuilder();
			// 2000 rows built from only 37 numbers and two words repeat heavily, so the packed
			// file must be under a tenth of the plain size.
			for (int i = 0; i < 2000; i++)
				text.Append("row ").Append(i % 37).Append(i % 3 == 0 ? " gold\n" : " silver\n");
			byte[] plain = Encoding.UTF8.GetBytes(text.ToString());
			File.WriteAllBytes(Path.Combine(dir, "plain.bin"), plain);
			Assert.True(SevenFile.Compress(Path.Combine(dir, "plain.bin"), Path.Combine(dir, "packed.lzma")));
			Assert.True(new FileInfo(Path.Combine(dir, "packed.lzma")).Length < plain.Length / 10);
			Assert.True(SevenFile.Decompress(Path.Combine(dir, "packed.lzma"), Path.Combine(dir, "unpacked.bin")));
			Assert.Equal(plain, File.ReadAllBytes(Path.Combine(dir, "unpacked.bin")));

			// A cut header fails and is reported, not thrown.
			File.WriteAllBytes(Path.Combine(dir, "cut.lzma"), new byte[] { 0x5d, 0x00, 0x00 });
			Assert.False(SevenFile.Decompress(Path.Combine(dir, "cut.lzma"), Path.Combine(dir, "cut.bin")));
		}
		finally
		{
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void ZipDirPacksFilesAndUnpacksThemOverOldOnes()
	{
		string dir = Path.Combine(Path.GetTempPath(), "tp_zip_" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "src"));
		try
		{
			string file = Path.Combine(dir, "src", "名单.txt");
			File.WriteAllText(file, "first");
			string zip = Path.Combine(dir, "out.zip");
			Assert.True(ZipDir.Compress(zip, null, new List<string> { file }));
			// The source is changed after packing, so reading "first" back proves the text came
			// from the archive.
			File.WriteAllText(file, "changed");

			Assert.True(ZipDir.Decompress(zip, Path.Combine(dir, "dst")));
			// A second unpack over the files already there still succeeds and leaves a single
			// file.
			Assert.True(ZipDir.Decompress(zip, Path.Combine(dir, "dst")));
			string[] found = Directory.GetFiles(Path.Combine(dir, "dst"), "名单.txt", SearchOption.AllDirectories);
			Assert.Single(found);
			Assert.Equal("first", File.ReadAllText(found[0]));
			// An archive that does not exist returns false instead of throwing.
			Assert.False(ZipDir.Decompress(Path.Combine(dir, "missing.zip"), Path.Combine(dir, "dst")));
		}
		finally
		{
			Directory.Delete(dir, true);
		}
	}
}
