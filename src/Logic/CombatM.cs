/*
 * Keeps the client-side state of one battle in static fields: the fighters by rid, the camp of
 * each side, and a shared Dbase holding the stage, extra data, result and property snapshots.
 * Start resets everything, stores the server's arguments and then works out which side the local
 * user is on. End raises "end" before the reset, so listeners can still read the battle. Fighters
 * join and leave through EnterBattlefield and LeaveBattlefield, and through the property-loaded
 * message hooks. Each change goes out through the eventAction event, using an action string such
 * as "start" or "add_fighter".
 */
using System;
using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
	public class CombatM
	{
		public delegate void ActionHook(string action, object para);

		/// <summary>
		/// Raised with an action string and an optional fighter; every raise checks for null first,
		/// so having no subscribers is allowed.
		/// </summary>
		public static event CombatM.ActionHook eventAction;

		private static int type = 0;

		private static string rid = null;

		/// <summary>
		/// Fighters keyed by rid; a rid appears once, and adding it again replaces the stored
		/// object.
		/// </summary>
		private static Dictionary<string, Property> combatFighters = new Dictionary<string, Property>();

		/// <summary>
		/// One camp per side, keyed by actor_type (1 or 2 in the checks below).
		/// </summary>
		private static Dictionary<int, Camp> combatCamps = new Dictionary<int, Camp>();

		private static int animateCookie = 0;

		private static string autoCombatChangeCookie = null;

		private static int currRound = 0;

		private static bool enableAutoCombat = false;

		public static Dbase dbase = new Dbase();

		public static int lastRoundSkill = -1;

		public static bool imAttacker = true;

		/// <summary>
		/// True once the user's embattle_num is above 5, so a value of 6 forbids the effect and 5
		/// does not.
		/// </summary>
		public static bool ForbidEffect()
		{
			return ME.user.Query<int>("embattle_num", false) > 5;
		}

		/// <summary>
		/// Runs once, before the class is first used, so the property-loaded hooks exist before any
		/// battle starts.
		/// </summary>
		static CombatM()
		{
			MsgM.RegisterRecvHook("msg_property_loaded", "CombatM.cs", new MsgHook(CombatM.WhenReceivePropertyLoaded));
			MsgM.RegisterDoneHook("msg_property_loaded", "CombatM.cs", new MsgHook(CombatM.WhenPropertyLoaded));
		}

		public static bool CheckApplyMyselfOnly(int skillID, Property source)
		{
			int applyFlag = SkillM.GetApplyFlag(source, skillID);
			return applyFlag == 16 || applyFlag == 18;
		}

		/// <summary>
		/// Checks the bits of the apply flag in order, and the first rule that matches decides the
		/// result. Bit 1024 passes any target. Without bit 2 nothing passes. Bit 2048 then passes
		/// any target. Otherwise self needs 16, an owned monster needs 32, an ally needs 64 and a
		/// non-ally needs 256. Example: flag 66 (2|64) on a different ally returns true, but the
		/// same flag on the caster returns false.
		/// </summary>
		public static bool CheckApplySkill(int skillID, Property source, Property target)
		{
			if (!SkillM.CanCast(source, skillID))
			{
				return false;
			}
			int applyFlag = SkillM.GetApplyFlag(source, skillID);
			if ((applyFlag & 1024) == 1024)
			{
				return true;
			}
			if ((applyFlag & 2) != 2)
			{
				return false;
			}
			if ((applyFlag & 2048) == 2048)
			{
				return true;
			}
			if (source == target && (applyFlag & 16) != 16)
			{
				return false;
			}
			if (target is Monster && target.Query<string>("owner", false) != string.Empty && (applyFlag & 32) != 32)
			{
				return false;
			}
			if (CombatM.IsAlly(source, target) && (applyFlag & 64) != 64)
			{
				return false;
			}
			if (!CombatM.IsAlly(source, target) && (applyFlag & 256) != 256)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// An empty targetRid is let through; only a null one is rejected.
		/// </summary>
		public static void DoInputCommand(string sourceRid, string targetRid, int action, string para)
		{
			if (string.IsNullOrEmpty(sourceRid) || targetRid == null)
			{
				return;
			}
			Operation.CmdInputCommand.Go(sourceRid, targetRid, action, para);
		}

		/// <summary>
		/// Mirrors the sides when the user is not the attacker: 1 becomes 2, and every other value,
		/// 2 included, becomes 1.
		/// </summary>
		public static int GetFinalActorType(int actorType)
		{
			if (CombatM.imAttacker)
			{
				return actorType;
			}
			if (actorType == 1)
			{
				return 2;
			}
			return 1;
		}

		public static bool IsActAsAttacker(Char fighter)
		{
			if (CombatM.imAttacker)
			{
				return fighter.Query<int>("actor_type", false) == 1;
			}
			return fighter.Query<int>("actor_type", false) == 2;
		}

		/// <summary>
		/// Starts from true each time, so a stale value from the last battle cannot carry over. A
		/// tournament attacker name that is not the user's flips the side. Without that key, CROSS
		/// status plus a reversed formation flips it instead.
		/// </summary>
		public static void JudgeImAttacker()
		{
			CombatM.imAttacker = true;
			LPCValue extraData = CombatM.dbase.Query("extra_data", false);
			if (extraData != null && extraData.IsMapping)
			{
				if (extraData.AsMapping.ContainsKey("tournament_attacker"))
				{
					string attackerName = extraData.AsMapping["tournament_attacker"].AsString;
					if (attackerName != ME.user.GetName())
					{
						CombatM.imAttacker = false;
					}
				}
				else if (ME.user.status.CheckStatus("CROSS") && CrossWarM.IsReverseFormation())
				{
					CombatM.imAttacker = false;
				}
			}
		}

		/// <summary>
		/// Sends ACTION_AUTO_INPUT for each fighter waiting on the user, using the fighter's own
		/// rid as both source and target. It does nothing outside combat, while a scene plays, or
		/// when auto combat is off.
		/// </summary>
		public static void DoAutoCombat()
		{
			if (!CombatM.EnableAutoCombat || !ME.isInGame)
			{
				return;
			}
			if (Scene.IsScenePlaying())
			{
				return;
			}
			if (!ME.user.status.CheckStatus("COMBAT"))
			{
				return;
			}
			List<Property> autoCombatFighters = CombatM.GetAutoCombatFighters();
			if (autoCombatFighters.Count == 0)
			{
				return;
			}
			foreach (Property fighter in autoCombatFighters)
			{
				if (fighter != null)
				{
					CombatM.DoInputCommand(fighter.GetRid(), fighter.GetRid(), ActionType.ACTION_AUTO_INPUT, string.Empty);
				}
			}
		}

		public static Property GetSkillTarget(int skillID)
		{
			return null;
		}

		/// <summary>
		/// The fighter is removed before "leave_battlefield" is raised, so that listener no longer
		/// finds it in the fighter list.
		/// </summary>
		public static void LeaveBattlefield(Property fighter)
		{
			App.log.Print("对象({0}/{1})离开了战场", new object[]
			{
				fighter.GetName(),
				fighter.GetRid()
			});
			CombatM.RemoveFighter(fighter.GetRid());
			if (CombatM.eventAction != null)
			{
				CombatM.eventAction("leave_battlefield", fighter);
			}
		}

		/// <summary>
		/// The fighter is added first, so "add_fighter" (raised only for a new rid) comes before
		/// "enter_battlefield".
		/// </summary>
		public static void EnterBattlefield(Property fighter)
		{
			CombatM.AddFighter(fighter);
			App.log.Print("对象({0}/{1})进入了战场", new object[]
			{
				fighter.GetName(),
				fighter.GetRid()
			});
			if (CombatM.eventAction != null)
			{
				CombatM.eventAction("enter_battlefield", fighter);
			}
		}

		public static void NotifyCombatResult(LPCValue args)
		{
			CombatM.dbase.Set("combat_result", args.AsMapping["result"]);
		}

		/// <summary>
		/// Returns the first fighter whose side differs from the user's, in dictionary order, or
		/// null if every fighter is on the user's side.
		/// </summary>
		public static Property SelectOpp()
		{
			int myActorType = ME.user.Query("actor_type", false).AsInt;
			foreach (Property fighter in CombatM.GetAllCombatFighters().Values)
			{
				if (fighter.Query("actor_type", false).AsInt != myActorType)
				{
					return fighter;
				}
			}
			return null;
		}

		public static bool IsAlly(Property source, Property target)
		{
			return source.Query<int>("actor_type", false) == target.Query<int>("actor_type", false);
		}

		/// <summary>
		/// The order matters. The reset clears dbase, so extra_data must be stored after it, and
		/// JudgeImAttacker reads extra_data, so it must come after the Set.
		/// </summary>
		public static void Start(LPCValue args)
		{
			App.log.Trace("CombatM.cs", "战斗开始了", new object[0]);
			CombatM.ResetBattlefield();
			CombatM.Type = args.AsMapping["type"].AsInt;
			CombatM.rid = args.AsMapping["rid"].AsString;
			CombatM.dbase.Set("extra_data", args.AsMapping["extra_data"]);
			CombatM.dbase.Set("start_combat", 1);
			CombatM.JudgeImAttacker();
			CombatM.OnStartCombat(args);
			if (CombatM.eventAction != null)
			{
				CombatM.eventAction("start", null);
			}
		}

		/// <summary>
		/// "end" is raised before the reset, while fighters and dbase are still filled.
		/// </summary>
		public static void End()
		{
			App.log.Trace("CombatM.cs", "战斗结束了", new object[0]);
			if (CombatM.eventAction != null)
			{
				CombatM.eventAction("end", null);
			}
			CombatM.ResetBattlefield();
			CombatM.OnEndCombat();
		}

		public static void StartNewRound()
		{
			if (CombatM.eventAction != null)
			{
				CombatM.eventAction("new_round", null);
			}
		}

		public static void EndCurrentRound()
		{
			if (CombatM.eventAction != null)
			{
				CombatM.eventAction("end_round", null);
			}
		}

		/// <summary>
		/// Returns null when not in game, in battle type 23, or while LOOK_ON. Otherwise it returns
		/// the user only while wait_input is set.
		/// </summary>
		public static Property GetInputFor()
		{
			if (!ME.isInGame || CombatM.Type == 23 || ME.user.status.CheckStatus("LOOK_ON"))
			{
				return null;
			}
			if (ME.user.Query("wait_input", true) != null)
			{
				return ME.user;
			}
			return null;
		}

		public static string Stage
		{
			get
			{
				return CombatM.dbase.Query("stage", string.Empty);
			}
		}

		public static string PreStage
		{
			get
			{
				return CombatM.dbase.Query("preStage", string.Empty);
			}
		}

		public static int AnimateCookie
		{
			get
			{
				return CombatM.animateCookie;
			}
			set
			{
				CombatM.animateCookie = value;
			}
		}

		public static int CurrRound
		{
			get
			{
				return CombatM.currRound;
			}
			set
			{
				CombatM.currRound = value;
			}
		}

		public static string GetRid()
		{
			return CombatM.rid;
		}

		/// <summary>
		/// Remaining seconds equals wait_time minus the time elapsed since the wait_input stamp.
		/// Example: wait_time 30, stamp 1000 and Tick 1012000 ms give 30 - (1012 - 1000) = 18. If
		/// the user is not waiting, the first owned monster that is waiting is used instead, and
		/// the result falls back to 0.
		/// </summary>
		public static int GetCountDown()
		{
			if (!ME.isInGame)
			{
				return 0;
			}
			LPCValue waitInput = ME.user.Query("wait_input", true);
			if (waitInput != null && waitInput.IsInt)
			{
				return ME.user.Query("wait_time", true).AsInt - (GameUtil.Tick / 1000 - waitInput.AsInt);
			}
			foreach (Property fighter in CombatM.GetAllCombatFighters().Values)
			{
				if (fighter is Monster)
				{
					if (fighter.Query<string>("owner", true) == ME.GetRid())
					{
						waitInput = fighter.Query("wait_input", true);
						if (waitInput != null)
						{
							return fighter.Query("wait_time", true).AsInt - (GameUtil.Tick / 1000 - waitInput.AsInt);
						}
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// The cookie is zeroed after sending, so a second call sends nothing until a new cookie is
		/// set.
		/// </summary>
		public static void EndAnimation()
		{
			if (CombatM.animateCookie != 0)
			{
				Operation.CmdAnimateEnd.Go(CombatM.animateCookie, 777, 0);
				CombatM.animateCookie = 0;
			}
		}

		/// <summary>
		/// Flee stays allowed unless extra_data holds enable_flee with the value 0; a missing
		/// mapping or key counts as allowed.
		/// </summary>
		public static bool IsFleeEnable()
		{
			LPCValue extraData = CombatM.dbase.Query("extra_data", false);
			if (extraData == null || !extraData.IsMapping)
			{
				return true;
			}
			return !extraData.AsMapping.ContainsKey("enable_flee") || extraData.AsMapping["enable_flee"].AsInt != 0;
		}

		/// <summary>
		/// Wraps para as the camp's dbase and stores the camp by side, replacing any earlier camp
		/// of that side.
		/// </summary>
		public static void CreateCamp(string rid, int actorType, LPCValue para)
		{
			App.log.Trace("CombatM.cs", "创建{0}方阵营对象({1})", new object[]
			{
				actorType,
				rid
			});
			LPCValue campData = LPCValueFactory.CreateMapping();
			campData.AsMapping["dbase"] = para;
			Camp camp = new Camp(campData.AsMapping);
			camp.rid.SetRid(rid);
			CombatM.combatCamps[actorType] = camp;
		}

		/// <summary>
		/// A known fighter maps to its side's camp. Otherwise the rid is looked up directly, and
		/// the object is returned only if it is itself a Camp.
		/// </summary>
		public static Camp GetCamp(string rid)
		{
			Property fighter = CombatM.GetFighter(rid);
			if (fighter != null)
			{
				int actorType = fighter.Query("actor_type").AsInt;
				return CombatM.combatCamps[actorType];
			}
			Property property = Rid.FindObjectByRid(rid);
			if (property == null)
			{
				App.log.Trace("CombatM.cs", "获取目标对象失败", new object[0]);
				return null;
			}
			Camp result;
			if ((result = (property as Camp)) != null)
			{
				return result;
			}
			return null;
		}

		/// <summary>
		/// A rid that is already present is overwritten silently, without raising "add_fighter".
		/// </summary>
		private static void AddFighter(Property fighter)
		{
			if (CombatM.combatFighters.ContainsKey(fighter.GetRid()))
			{
				CombatM.combatFighters[fighter.GetRid()] = fighter;
				return;
			}
			CombatM.combatFighters[fighter.GetRid()] = fighter;
			if (CombatM.eventAction != null)
			{
				CombatM.eventAction("add_fighter", fighter);
			}
		}

		public static Dictionary<string, Property> GetAllCombatFighters()
		{
			return CombatM.combatFighters;
		}

		/// <summary>
		/// Falls back to a global rid lookup, so the result may be an object that is not in the
		/// battle's fighter list. A null rid throws in TryGetValue.
		/// </summary>
		public static Property GetFighter(string rid)
		{
			Property result = null;
			CombatM.combatFighters.TryGetValue(rid, out result);
			if (result != null)
			{
				return result;
			}
			return Rid.FindObjectByRid(rid);
		}

		/// <summary>
		/// Returns the first fighter in dictionary order at that side and slot, or null when none
		/// matches or the match is not a Char.
		/// </summary>
		public static Char GetFighter(int actorType, int at)
		{
			foreach (Property fighter in CombatM.combatFighters.Values)
			{
				if (fighter.Query<int>("actor_type", false) == actorType && fighter.Query<int>("at", false) == at)
				{
					return fighter as Char;
				}
			}
			return null;
		}

		private static void RemoveFighter(string rid)
		{
			if (!CombatM.combatFighters.ContainsKey(rid))
			{
				return;
			}
			Property fighter = CombatM.combatFighters[rid];
			CombatM.combatFighters.Remove(rid);
			if (CombatM.eventAction != null)
			{
				CombatM.eventAction("remove_fighter", fighter);
			}
		}

		public static bool IsDefenser(Char fighter)
		{
			int actorType = fighter.Query<int>("actor_type", false);
			return actorType == 2;
		}

		public static bool IsAttacker(Char fighter)
		{
			int actorType = fighter.Query<int>("actor_type", false);
			return actorType == 1;
		}

		private static void ResetBattlefield()
		{
			CombatM.dbase.Clear();
			CombatM.currRound = 0;
			// The keys are copied because RemoveFighter changes the dictionary during the loop.
			// Each removal raises "remove_fighter".
			foreach (string fighterRid in new List<string>(CombatM.combatFighters.Keys))
			{
				CombatM.RemoveFighter(fighterRid);
			}
			// Camps without actor_type are not destroyed here, but the Clear below drops them from
			// the map anyway.
			foreach (Camp camp in new List<Camp>(CombatM.combatCamps.Values))
			{
				if (camp != null && !(camp.Query("actor_type") == null))
				{
					CombatM.combatCamps.Remove(camp.Query("actor_type").AsInt);
					camp.Destroy();
				}
			}
			CombatM.combatCamps.Clear();
		}

		public static int Type
		{
			get
			{
				return CombatM.type;
			}
			set
			{
				CombatM.type = value;
			}
		}

		/// <summary>
		/// Copies the current dbase of each known fighter into item/&lt;rid&gt;, so the done hook
		/// can restore it. A fighter not found at this point gets no snapshot.
		/// </summary>
		private static void WhenReceivePropertyLoaded(string cmd, LPCValue para)
		{
			LPCValue propertyInfo = para.AsMapping["property_info"];
			foreach (LPCValue entry in propertyInfo.AsArray.Values)
			{
				LPCMapping info = entry.AsMapping;
				string fighterRid;
				if (info.ContainsKey("rid"))
				{
					fighterRid = info["rid"].AsString;
				}
				else
				{
					// Entries without a rid give their domain address, which is converted to a
					// rid.
					fighterRid = DomainAddress.GetRidByDomain(info["domain_address"].AsString);
				}
				Property fighter = CombatM.GetFighter(fighterRid);
				if (fighter != null)
				{
					LPCValue itemData = LPCValueFactory.CreateMapping();
					itemData.AsMapping["dbase"] = LPCValueFactory.CreateMapping();
					itemData.AsMapping["dbase"].AsMapping = fighter.dbase.QueryEntireDbase();
					CombatM.dbase.Set("item/" + fighterRid, itemData);
				}
			}
		}

		/// <summary>
		/// Acts only where the receive hook stored a snapshot. It replaces the fighter's dbase with
		/// that copy, re-registers the fighter, and deletes the snapshot so it is used once.
		/// </summary>
		private static void WhenPropertyLoaded(string cmd, LPCValue para)
		{
			LPCValue propertyInfo = para.AsMapping["property_info"];
			foreach (LPCValue entry in propertyInfo.AsArray.Values)
			{
				LPCMapping info = entry.AsMapping;
				string fighterRid;
				if (info.ContainsKey("rid"))
				{
					fighterRid = info["rid"].AsString;
				}
				else
				{
					fighterRid = DomainAddress.GetRidByDomain(info["domain_address"].AsString);
				}
				Property fighter = CombatM.GetFighter(fighterRid);
				if (fighter != null && CombatM.dbase.Query("item/" + fighterRid, false) != null)
				{
					fighter.dbase.ReplaceEntireDbase(CombatM.dbase.Query("item/" + fighterRid + "/dbase", false).AsMapping);
					CombatM.AddFighter(fighter);
					CombatM.dbase.Delete("item/" + fighterRid);
				}
			}
		}

		/// <summary>
		/// Picks the user and the user's owned fighters that have wait_input set and have waited at
		/// least minElapsed seconds. With 0, any wait stamp not in the future qualifies.
		/// </summary>
		private static List<Property> GetAutoCombatFighters()
		{
			int minElapsed = 0;
			List<Property> list = new List<Property>();
			foreach (Property fighter in CombatM.GetAllCombatFighters().Values)
			{
				if (fighter.GetRid() == ME.GetRid() || fighter.Query<string>("owner", true) == ME.GetRid())
				{
					LPCValue waitInput = fighter.Query("wait_input", true);
					if (waitInput != null)
					{
						if (GameUtil.Tick / 1000 - waitInput.AsInt >= minElapsed)
						{
							list.Add(fighter);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Auto combat is switched on below newbie step 380 and switched off only when extra_data
		/// has enable_auto_combat as int 0. In every other case the flag keeps its value from
		/// before.
		/// </summary>
		private static void OnStartCombat(LPCValue args)
		{
			CombatM.dbase.Set("stage", string.Empty);
			if (NewBie.Step < 380)
			{
				CombatM.EnableAutoCombat = true;
			}
			LPCValue extraData = args.AsMapping["extra_data"];
			LPCValue enableAutoCombat = (extraData != null && extraData.IsMapping) ? extraData.AsMapping["enable_auto_combat"] : null;
			if (enableAutoCombat != null && enableAutoCombat.IsInt && enableAutoCombat.AsInt == 0)
			{
				CombatM.EnableAutoCombat = false;
			}
		}

		private static void OnEndCombat()
		{
		}

		/// <summary>
		/// Returns the status_icon column of the matching row, or an empty string when there is no
		/// row.
		/// </summary>
		public static string GetStatusName(int statusId)
		{
			IRow row = GameConfig_combat_status.instance.FindByKey("status_id", statusId);
			if (row != null)
			{
				return row.Query<string>("status_icon", false);
			}
			return string.Empty;
		}

		public static bool EnableAutoCombat
		{
			get
			{
				return CombatM.enableAutoCombat;
			}
			// Each change also records the current battle rid in autoCombatChangeCookie.
			set
			{
				CombatM.enableAutoCombat = value;
				CombatM.autoCombatChangeCookie = CombatM.GetRid();
			}
		}
	}
}
