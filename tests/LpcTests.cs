using System.Linq;
using Logic;
using Logic.LPC;
using Xunit;

// The LPC text form: the wire and the config cells are read back with LPCRestoreString.
public class LpcTests
{
	[Fact]
	public void SavedValueReadsBackEqual()
	{
		LPCValue inner = LPCValueFactory.CreateArray();
		inner.AsArray.Add(LPCValueFactory.Create(-7));
		inner.AsArray.Add(LPCValueFactory.Create(1.5f));
		inner.AsArray.Add(LPCValueFactory.Create("say \"hi\" C:\\dir\\"));
		LPCValue m = LPCValueFactory.CreateMapping();
		m.AsMapping.Add(1, LPCValueFactory.Create("int key"));
		m.AsMapping.Add("1", LPCValueFactory.Create("string key"));
		m.AsMapping.Add("list", inner);
		m.AsMapping.Add("empty", LPCValueFactory.CreateMapping());
		m.AsMapping.Add("none", new LPCValue());

		string text = LPCSaveString.SaveToString(m);
		LPCValue back = LPCRestoreString.RestoreFromString(text);

		Assert.True(back.Equals(m), text);
		// int and string keys stay apart, in the order they were added
		Assert.Equal("int key", back.AsMapping[1].AsString);
		Assert.Equal("string key", back.AsMapping["1"].AsString);
		Assert.Equal(new object[] { 1, "1", "list", "empty", "none" }, back.AsMapping.Keys.ToArray());
		Assert.Equal("say \"hi\" C:\\dir\\", back.AsMapping["list"].AsArray[2].AsString);
		Assert.Null(back.AsMapping["missing"]);
	}

	[Fact]
	public void SavedBufferKeepsBytesBelow0x10()
	{
		LPCValue buf = new LPCValue();
		buf.AsBuffer = new byte[] { 0xC0, 0x0A, 0x00 };
		Assert.Equal(":C00A00:", LPCSaveString.SaveToString(buf));
		Assert.Equal(buf.AsBuffer, LPCRestoreString.RestoreFromString(LPCSaveString.SaveToString(buf)).AsBuffer);
	}

	[Fact]
	public void ReadsLiteralsOfCodeAndConfigCells()
	{
		// CALC_DUYANBAOJUN_FAITH_PROP builds "({({7,6})})"; config cells are written by hand, with blanks
		// and without the last comma.
		LPCValue v = LPCRestoreString.RestoreFromString("({({7,6})})");
		Assert.Equal(6, v.AsArray[0].AsArray[1].AsInt);
		LPCValue cell = LPCRestoreString.RestoreFromString(" ([ \"money\" : 100, 3:({ \"a\" }) ]) ");
		Assert.Equal(100, cell.AsMapping["money"].AsInt);
		Assert.True(cell.AsMapping[3].AsArray[0].Equals("a"));
		Assert.Equal(1e-05f, LPCRestoreString.RestoreFromString("1E-05").AsFloat);
		Assert.Equal(new byte[] { 0xAB, 0xFF }, LPCRestoreString.RestoreFromString(":ABFF:").AsBuffer);
		// text that is no value, or not all of one, gives null (SQLite.Convert leaves it out)
		Assert.Null(LPCRestoreString.RestoreFromString(""));
		Assert.Null(LPCRestoreString.RestoreFromString("({1,2"));
		Assert.Null(LPCRestoreString.RestoreFromString("12abc"));
	}

	[Fact]
	public void AbsorbedUpdateFiresTriggerFieldOnce()
	{
		// A server update merged into a dbase (MsgObjectUpdated) calls the Task of each trigger
		// that watches one of its fields, once, with the changed watched fields.
		Dbase db = new Dbase(LPCRestoreString.RestoreFromString("([\"gem\":5,\"bag\":([1:([\"amount\":2])])])").AsMapping);
		int fired = 0;
		object[] fields = null;
		db.RegisterTriggerField("ui", new string[] { "gem", "level" }, new Task((para, list) => { fired++; fields = list; }));
		db.Aborb(LPCRestoreString.RestoreFromString("([\"gem\":7,\"level\":3,\"name\":\"x\"])").AsMapping);
		Assert.Equal(1, fired);
		Assert.Equal(new object[] { "gem", "level" }, fields);
		Assert.Equal(7, db.Query<int>("gem"));
		db.Set("name", "y");
		Assert.Equal(1, fired);
		db.RemoveTriggerField("ui");
		db.Set("gem", 8);
		Assert.Equal(1, fired);

		// paths reach int keys by their digits; a missing field gives the default
		Assert.Equal(2, db.Query<int>("bag/1/amount"));
		db.Set("bag/1/amount", 4);
		Assert.Equal(4, db.QueryEntireDbase()["bag"].AsMapping[1].AsMapping["amount"].AsInt);
		Assert.Equal(string.Empty, db.Query<string>("owner"));
		Assert.Equal(8001, db.Query("aaa_port", 8001));
		db.Delete("bag/1");
		Assert.Null(db.Query("bag/1/amount"));
	}

	// Held back until Property's neighbours build (PropertyM needs the config tables, Move needs
	// AroundM, Skill needs ScriptM): define PROPERTY_BUILT, or drop this #if, once they do.
	[Fact]
	public void ServerUpdateOfAPropertyFiresTriggerAndShowsInQueryAttrib()
	{
		LPCMapping info = LPCRestoreString.RestoreFromString("([\"type\":4,\"name\":\"wolf\",\"str\":10,\"domain_address\":\"p1@u1.u\"])").AsMapping;
		Property pet = PropertyM.CreateProperty("p1", info);
		Assert.Same(pet, Rid.FindObjectByRid("p1"));
		Assert.Same(pet, DomainAddress.FindObjectByDomainAddress("p1@u1.u"));
		int fired = 0;
		pet.dbase.RegisterTriggerField("ui", new string[] { "str" }, new Task((para, list) => fired++));

		new MsgObjectUpdated().Go(LPCRestoreString.RestoreFromString("([\"rid\":\"p1\",\"dbase\":([\"str\":12,\"pos\":\"2-0-1\"])])"));

		Assert.Equal(1, fired);
		Assert.Null(pet.Query("pos"));
		pet.SetTemp("improvement/str", LPCValueFactory.Create(5));
		Assert.Equal(17, pet.QueryAttrib("str"));
		pet.Destroy();
		Assert.Null(Rid.FindObjectByRid("p1"));
	}
}
