/*
 * Handlers for combat-related server messages, each pairing a message name from GetName with a Go
 * method that takes the message's LPC payload. Most of them pass the payload to CombatM or GroupM,
 * or change fighter state stored in each object's dbase. Fighters share a "wait_input" entry:
 * MsgWaitInput sets it for the listed fighters, MsgCommandInputed clears it for one fighter, and
 * MsgFinishInput clears it for all of them. MsgEnterBattlefield creates or refreshes fighter
 * objects and the properties they carry before registering each one with CombatM.
 */
namespace Logic{
	public class MsgCombatPropertiesBonus : MsgHandler{
		public string GetName(){
			return "msg_combat_properties_bonus";
		}
		public void Go(Logic.LPC.LPCValue para){
		}
	}
	
	public class MsgCombatRound : MsgHandler{
		public string GetName(){
			return "msg_combat_round";
		}
		public void Go(Logic.LPC.LPCValue para){
		}
	}
	
	public class MsgCombatStage : MsgHandler{
		public string GetName(){
			return "msg_combat_stage";
		}
		public void Go(Logic.LPC.LPCValue para){
			App.log.Print("当前战斗场景为：{0}", para.AsMapping["stage"].AsString);
			// Stores what CombatM.Stage returns before this message under "preStage", then writes
			// the payload's stage name under "stage"; the two calls must stay in this order.
			CombatM.dbase.Set("preStage", CombatM.Stage);
			CombatM.dbase.Set("stage", para.AsMapping["stage"].AsString);
		}
	}
	
	public class MsgCombatToBeEnd : MsgHandler{
		public string GetName(){
			return "msg_combat_to_be_end";
		}
		public void Go(Logic.LPC.LPCValue para){
		}
	}
	
	public class MsgCommandInputed : MsgHandler{
		public string GetName(){
			return "msg_command_inputed";
		}
		
		public void Go(Logic.LPC.LPCValue para){
			Logic.LPC.LPCMapping map = para.AsMapping;
			// The rid is looked up only among combat fighters; for an unknown rid a trace is
			// logged and nothing changes.
			string rid = map["rid"].AsString;
			Property ob = CombatM.GetFighter(rid);
			if (ob == null){
				App.log.Trace("MsgCommandInputed.cs", "对象({0})不存在", rid);
				return;
			}
			
			App.log.Print("对象({0}/{1})已经输入了指令。", ob.GetRid(), ob.GetName());
			// Deleting "wait_input" marks this fighter as no longer waiting for a command.
			ob.dbase.Delete("wait_input");
		}
	}
	
	public class MsgCrossCombatEnd : MsgHandler{
		public string GetName(){
			return "msg_cross_combat_end";
		}
		public void Go(Logic.LPC.LPCValue para){
		}
	}

	public class MsgEndCombat : MsgHandler{
		public string GetName(){
			return "msg_end_combat";
		}
		public void Go(Logic.LPC.LPCValue para){
			CombatM.End();
		}
	}
	
	public class MsgEnterBattlefield : MsgHandler{
		public string GetName(){
			return "msg_enter_battlefield";
		}
		/// <summary>
		/// For each entry in "fighters_info" this normalises the domain address, then refreshes the
		/// existing object or creates a new one and registers it with CombatM. An unknown object
		/// type throws, and the entries after it are not processed.
		/// </summary>
		public void Go(Logic.LPC.LPCValue para){
			Logic.LPC.LPCMapping map = para.AsMapping;
			
			foreach(Logic.LPC.LPCValue v_info in map["fighters_info"].AsArray.Values){
				Logic.LPC.LPCMapping info = v_info.AsMapping;
				info["domain_address"] = Logic.LPC.LPCValueFactory.Create(ConvertDomain(info["domain_address"].AsString));
				Logic.LPC.LPCValue properties = info["properties"];
				// "properties" and "property_pattern" are removed before the entry reaches Aborb
				// or the create calls, so the nested property list does not go into the fighter's
				// dbase.
				info.Remove("properties");
				info.Remove("property_pattern");
				Property ob = Rid.FindObjectByRid(info["rid"].AsString);
				if (ob != null){
					// Only objects that existed before this message get "in_world_before_combat"
					// set to 1.
					ob.dbase.Set("in_world_before_combat", 1);
					Logic.LPC.LPCValue improvement = info["improvement"];
					// "improvement" is removed so Aborb does not get it whole. Its keys are then
					// written one by one under "improvement/<key>".
					info.Remove("improvement");
					ob.dbase.Aborb(info);
					// When the entry has no "cooldown", the object's stored cooldown is deleted
					// rather than kept.
					if (!info.ContainsKey("cooldown"))
						ob.dbase.Delete("cooldown");
					if (improvement != null && improvement.IsMapping){
						foreach(string key in improvement.AsMapping.Keys){
							ob.dbase.Set("improvement/" + key, improvement.AsMapping[key]);
						}
					}
				}else{
					// Users are built with UserM.CreateUser. NPCs, pets and items are built with
					// PropertyM.CreateProperty. Any other type code throws.
					switch(info["type"].AsInt){
					case (int)ClientConsts.TYPE_USER:
						ob = UserM.CreateUser(info["rid"].AsString, info);
						break;
					case (int)ClientConsts.TYPE_NPC:
					case (int)ClientConsts.TYPE_PET:
					case (int)ClientConsts.TYPE_ITEM:
						ob = PropertyM.CreateProperty(info["rid"].AsString, info);
						break;
					default:
						throw new System.Exception("未知的物件类型：" + info["type"].AsInt);
					}
				}
				App.log.Print("作战成员({0}/{1})进入了战场({2}-{3})", ob.GetRid(), ob.GetName(), ob.Query("actor_type").AsInt, ob.Query("at").AsInt);
				
				// The local user (ME.user), and any fighter without a properties array, are
				// registered at once and their sub-properties are skipped.
				if (properties == null || !properties.IsArray || ob == ME.user){
					CombatM.EnterBattlefield(ob);
					continue;
				}
				
				foreach(Logic.LPC.LPCValue v_sub in properties.AsArray.Values){
					Logic.LPC.LPCMapping sub = v_sub.AsMapping;
					// When a sub-property has no "rid", the rid is derived from its domain address
					// before that address is converted below.
					string rid = sub.ContainsKey("rid") ? sub["rid"].AsString : null;
					if (rid == null)
						rid = DomainAddress.GetRidByDomain(sub["domain_address"].AsString);
					
					sub["domain_address"] = Logic.LPC.LPCValueFactory.Create(ConvertDomain(sub["domain_address"].AsString));
					Logic.LPC.LPCValue improvement = sub["improvement"];
					sub.Remove("improvement");
					
					// An existing sub-property is updated in place and its improvement keys are
					// merged one by one. A new one gets the whole improvement mapping and is
					// loaded into the fighter at sub["pos"], which requires the fighter to be a
					// Container.
					Property p = Rid.FindObjectByRid(rid);
					if (p != null){
						p.dbase.Aborb(sub);
						if (improvement != null && improvement.IsMapping){
							foreach(string key in improvement.AsMapping.Keys){
								p.dbase.Set("improvement/" + key, improvement.AsMapping[key]);
							}
						}
					}else{
						p = PropertyM.CreateProperty(rid, sub);
						if (improvement != null && improvement.IsMapping)
							p.dbase.Set("improvement", improvement);
						((Container)ob).LoadProperty(p, sub["pos"].AsString);
					}
				}
				// The fighter is registered only after all of its sub-properties have been
				// processed.
				CombatM.EnterBattlefield(ob);
			}
		}
		
		// 将client特制的domain地址转化成正常的domain地址
		private string ConvertDomain(string domain)
		{
			// Only the first ".c" is changed, by dropping its "c": "x.cy" gives start 1, then "x."
			// + "y" = "x.y". A domain without ".c" is returned as it is.
			int start = domain.IndexOf(".c");
			if (start == -1)
			{
				return domain;
			}
			return domain.Substring(0, start + 1) + domain.Substring(start + 2);
		}
	}
	
	public class MsgFadeoutCombat : MsgHandler{
		public string GetName(){
			return "msg_fadeout_combat";
		}
		public void Go(Logic.LPC.LPCValue para){
		}
	}
	
	public class MsgFinishInput : MsgHandler{
		public string GetName(){
			return "msg_finish_input";
		}
		public void Go(Logic.LPC.LPCValue para) {
			App.log.Print("本回合命令输入结束");
			// Clears "wait_input" on every combat fighter, not only those named in an earlier
			// MsgWaitInput.
			foreach (Property fighter in CombatM.GetAllCombatFighters().Values)
				fighter.dbase.Delete("wait_input");
		}
	}
	
	public class MsgLeaveBattlefield : MsgHandler{
		public string GetName(){
			return "msg_leave_battlefield";
		}
		public void Go(Logic.LPC.LPCValue para){
			// Unknown rids are logged and skipped, so the remaining rids in the list still leave
			// the battlefield.
			foreach(Logic.LPC.LPCValue v_rid in para.AsMapping["rids"].AsArray.Values){
				string rid = v_rid.AsString;
				Property ob = CombatM.GetFighter(rid);
				if (ob == null){
					App.log.Trace("MsgLeaveBattlefield.cs", "对象({0})不存在，离开战场指令无效", rid);
					continue;
				}
				
				CombatM. LeaveBattlefield(ob);
			}
		}
	}
	
	public class MsgNotifyCampInfo : MsgHandler{
		public string GetName(){
			return "msg_notify_camp_info";
		}
		public void Go(Logic.LPC.LPCValue para){
			Logic.LPC.LPCValue camps = para.AsMapping["camps_info"];
			// If "camps_info" is missing or is not an array, a trace is logged and no camps are
			// created.
			if (camps == null || !camps.IsArray){
				App.log.Trace("MsgNotifyCampInfo.cs", "未能取得阵营对象信息");
				return;
			}
			
			foreach(Logic.LPC.LPCValue v_camp in camps.AsArray.Values){
				// Each camp is created from its rid and actor_type and also gets its whole
				// mapping.
				CombatM.CreateCamp(v_camp.AsMapping["rid"].AsString, v_camp.AsMapping["actor_type"].AsInt, v_camp);
			}
		}
	}
	
	public class MsgNotifyCombatResult : MsgHandler{
		public string GetName(){
			return "msg_notify_combat_result";
		}
		public void Go(Logic.LPC.LPCValue para){
			// Only the three known result codes are logged. Any other value logs nothing, but
			// CombatM.NotifyCombatResult is still called.
			switch(para.AsMapping["result"].AsInt){
			case (int)ClientConsts.COMBAT_OFFENSE_RESULT_WIN:
				App.log.Print("战斗结束，攻击方获胜");
				break;
			case (int)ClientConsts.COMBAT_DEFENSE_RESULT_WIN:
				App.log.Print("战斗结束，防守方获胜");
				break;
			case (int)ClientConsts.COMBAT_RESULT_DRAW:
				App.log.Print("战斗结束，平局");
				break;
			}
			
			CombatM.NotifyCombatResult(para);
		}
	}
	
	public class MsgNotifyGroupMemberList : MsgHandler{
		public string GetName(){
			return "msg_notify_group_member_list";
		}
		public void Go(Logic.LPC.LPCValue para){
			GroupM.SetGroupMemberData(para);
		}
	}
	
	public class MsgNotifyGroupRequest : MsgHandler{
		public string GetName(){
			return "msg_notify_group_request";
		}
		public void Go(Logic.LPC.LPCValue para){
			GroupM.SetGroupRequestList(para);
		}
	}
	
	public class MsgPropertyValidate : MsgHandler{
		public string GetName(){
			return "msg_property_validate";
		}
		public void Go(Logic.LPC.LPCValue para){
			App.log.Print("msg_property_validate消息带处理。");
		}
	}
	
	public class MsgRcAction : MsgHandler{
		public string GetName(){
			return "msg_rc_action";
		}
		public void Go(Logic.LPC.LPCValue para){
		}
	}
	
	public class MsgRcDodge : MsgHandler{
		public string GetName(){
			return "msg_rc_dodge";
		}
		public void Go(Logic.LPC.LPCValue para){
			Property ob = Rid.FindObjectByRid(para.AsMapping["source_rid"].AsString);
			// For an unknown source rid the dodge is not logged.
			if (ob == null)
				return;
			App.log.Print("({0}/{1})闪避", ob.GetName(), ob.GetRid());
		}
	}
	
	public class MsgRcDoubleHit : MsgHandler{
		public string GetName(){
			return "msg_rc_double_hit";
		}
		public void Go(Logic.LPC.LPCValue para){
		}
	}
	
	public class MsgRcJointCount : MsgHandler{
		public string GetName(){
			return "msg_rc_joint_count";
		}
		public void Go(Logic.LPC.LPCValue para){
			App.log.Trace("MsgRcJointCount.cs", "通知合击列表：{0}", para.AsMapping["source_rids"].ToString());
		}
	}
	
	public class MsgRcNextScene : MsgHandler{
		public string GetName(){
			return "msg_rc_next_scene";
		}
		public void Go(Logic.LPC.LPCValue para){
		}
	}
	
	public class MsgRcReceiveCure : MsgHandler{
		public string GetName(){
			return "msg_rc_receive_cure";
		}
		public void Go(Logic.LPC.LPCValue para){
		}
	}
	
	public class MsgRcReceiveDamage : MsgHandler{
		public string GetName(){
			return "msg_rc_receive_damage";
		}
		public void Go(Logic.LPC.LPCValue para){
		}
	}
	
	public class MsgRequestEndResponse : MsgHandler{
		public string GetName(){
			return "msg_request_end_response";
		}
		public void Go(Logic.LPC.LPCValue para){
		}
	}
	
	public class MsgRequestStartResponse : MsgHandler{
		public string GetName(){
			return "msg_request_start_response";
		}
		public void Go(Logic.LPC.LPCValue para){
		}
	}
	
	public class MsgStartCombat : MsgHandler{
		public string GetName(){
			return "msg_start_combat";
		}
		public void Go(Logic.LPC.LPCValue para){
			CombatM.Start(para);
		}
	}
	
	public class MsgStartNewRound : MsgHandler{
		public string GetName(){
			return "msg_start_new_round";
		}
		public void Go(Logic.LPC.LPCValue para){
			CombatM.StartNewRound();
		}
	}
	
	public class MsgWaitAnimateEnd : MsgHandler{
		public string GetName(){
			return "msg_wait_animate_end";
		}
		
		public void Go(Logic.LPC.LPCValue para){
			// The cookie from the payload replaces whatever CombatM.AnimateCookie held before.
			CombatM.AnimateCookie = para.AsMapping["cookie"].AsInt;
		}
	}
	
	public class MsgWaitInput : MsgHandler{
		public string GetName(){
			return "msg_wait_input";
		}
		public void Go(Logic.LPC.LPCValue para){
			Logic.LPC.LPCMapping map = para.AsMapping;
			App.log.Print("您应于({0})秒内输入战斗操作指令", map["wait_time"].AsInt);
			foreach(Logic.LPC.LPCValue v_rid in map["rids"].AsArray.Values){
				Property ob = CombatM.GetFighter(v_rid.AsString);
				if (ob != null){
					// GameUtil.Tick is divided by 1000 with integer division, so a tick of 12345
					// is stored as 12.
					ob.dbase.Set("wait_input", GameUtil.Tick / 1000);
					ob.dbase.Set("wait_time", map["wait_time"].AsInt);
				}else{
					App.log.Print("错误：参战者{0}不存在", v_rid.AsString);
				}
			}
			// Auto combat runs after all listed fighters have been flagged, even when some rids
			// were not found.
			CombatM.DoAutoCombat();
		}
	}
}
