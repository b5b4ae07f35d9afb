using UnityEngine;
using Xunit;

// The city map: other characters and the room's NPCs that the server sends appear in the city
// (UserLoader, NpcLoader), and a character or an NPC goes when the server says so.
public class CityMapTests
{
	static string Appear(int type, string rid, string name, string extra)
	{
		return "([\"type\":" + type + ",\"rid\":\"" + rid + "\",\"room\":\"city/980\",\"pos\":\"20-20-0\",\"direction\":2,\"appearance\":([\"domain_address\":\"" + rid + "@gs\",\"name\":\"" + name + "\",\"type\":" + type + ",\"class_id\":104," + extra + "]),])";
	}

	[Fact]
	public void CharactersAndNpcsAppearAndGo()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Amy"))
			{
				city.Send("msg_appear", Appear(2, "u200001", "Bob", ""));
				city.Send("msg_appear", Appear(2, "u200002", "Cid", ""));
				city.Send("msg_appear", Appear(8, "n300001", "text_3", "\"rno\":90001,"));
				City.RunUntil(() => GameObject.Find("/UserLoader/Cid/UserName(Clone)") != null && GameObject.Find("/模型/NPC按钮/NpcBtn_5") != null);
				Assert.Equal("[91cd69]Bob[-]", City.Text("UserLoader/Bob/UserName(Clone)/label"));
				Assert.NotNull(City.Find("NpcLoader/text_3/text_3(n300001)").GetComponent<NpcGO>());
				Assert.Equal("竞技场", City.Find("模型/NPC按钮/NpcBtn_5/icon").GetComponent<UISprite>().spriteName);

				city.Send("msg_disappear", "([\"rno\":980,\"rid\":\"u200001\",])");
				City.RunUntil(() => GameObject.Find("/UserLoader/Bob") == null);
				Assert.NotNull(GameObject.Find("/UserLoader/Cid"));

				city.Send("msg_disappear", "([\"rno\":980,\"rid\":\"n300001\",])");
				City.RunUntil(() => GameObject.Find("/NpcLoader/text_3") == null);
				Assert.Empty(city.Errors);
			}
		});
	}

	// An appearance without a room key is placed too (Move.Appear without a room).
	[Fact]
	public void CharacterWithoutRoomKeyAppears()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Amy"))
			{
				city.Send("msg_appear", Appear(2, "u200003", "Dan", "").Replace("\"room\":\"city/980\",", ""));
				City.RunUntil(() => GameObject.Find("/UserLoader/Dan/UserName(Clone)") != null);
				Assert.Empty(city.Errors);
			}
		});
	}
}
