/*
 * Scripts a test battle from combatview.txt: SetFighters creates fighters from the lines before
 * the first [round], Build parses each [round] section into action dictionaries in the static
 * rounds list, and PlayRound turns one parsed round into ActionFactory actions. Build must run
 * before PlayRound. Scene flags such as critical hits, combo, statuses and joint attacks sit in an
 * info dictionary that all actions parsed under it share by reference.
 */
using UnityEngine;
using Logic;
using LPC = Logic.LPC;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class CombatView_Config
{
	const string FILE = "combatview.txt";
	/// <summary>
	/// One list per [round] in file order; each action in it has the keys attacker, effectID,
	/// targets, damages and info.
	/// </summary>
	static List<List<Dictionary<string,object>>> rounds;

	/// <summary>
	/// Each line is "at=classId"; lines under [attacker], or before any header, use actor type 1
	/// and lines under [defenser] use type 2, so "3=1001" under [defenser] creates type 2 at 3 with
	/// class 1001.
	/// </summary>
	public static void SetFighters() {
		string[] lines = FileUtil2.ReadLines(FILE);
		
		int actorType = 1;
		
		foreach(string line in lines) {
			if(line.StartsWith("#") || line.Trim() == String.Empty) continue;
			if(line.StartsWith("[round]")) break;
			if(line.StartsWith("[attacker]")) {
				actorType = 1;
				continue;
			}
			if(line.StartsWith("[defenser]")) {
				actorType = 2;
				continue;
			}
			
			string[] arr = GameUtil.Explode(line.Trim(), "=");
			int at = Convert.ToInt32( arr[0].Trim() );
			int classId = Convert.ToInt32( arr[1].Trim() );
			Logic.Char ch = CombatView_Simulation.CreateFighter(actorType , at , classId );

			//如果是user，直接将其设为main user
			if (actorType == 1 && ch is User)
				ME.user = (ch as User);
		}
	}
	
	/// <summary>
	/// Returns true only if at least one action line was parsed. Lines before the first [round] are
	/// skipped because round is still null, and each call replaces rounds.
	/// </summary>
	public static bool Build() {

		string[] lines = FileUtil2.ReadLines(FILE);
		
		rounds = new List<List<Dictionary<string, object>>>();
		List<Dictionary<string, object>> round = null;
		bool isBack = false;
		
		// info is replaced only by a 幕开始 line, so consecutive actions share the same flags,
		// including keys set after an action was parsed.
		Dictionary<string,object> info = new Dictionary<string, object>();
		bool isJoint = false;
		List<string> sources = new List<string>();
		
		foreach(string line in lines) {
			if(line.StartsWith("#") || line.Trim() == String.Empty) continue;
			
			if(line.StartsWith("[round]")) {
				round = new List<Dictionary<string,object>>();
				rounds.Add(round);
			}
			else if(round != null) {
			
				if(line.StartsWith("幕开始")) {
					info = new Dictionary<string, object>();
				}
				else if(line.StartsWith("是否暴击")) {
					info["deadly"] = GameUtil.Explode(line, "=")[1].Trim() == "1";
				}
				else if(line.StartsWith("技能连击数")) {
					info["combo"] = Convert.ToInt32( GameUtil.Explode(line, "=")[1] );
				}
				else if(line.StartsWith("加状态")) {
					if(!info.ContainsKey("addStatus"))
						info["addStatus"] = new List<int>();
					(info["addStatus"] as List<int>).Add( Convert.ToInt32( GameUtil.Explode(line, "=")[1] ) );
				}
				else if(line.StartsWith("减状态")) {
					if(!info.ContainsKey("deleteStatus"))
						info["deleteStatus"] = new List<int>();
					(info["deleteStatus"] as List<int>).Add( Convert.ToInt32( GameUtil.Explode(line, "=")[1] ) );
				}
				else if(line.StartsWith("总连击数")) {
					info["doublehit"] = Convert.ToInt32( GameUtil.Explode(line, "=")[1] );
				}
				else if(line.StartsWith("连击结束")) {
					info["doublehitEnd"] = Convert.ToInt32( GameUtil.Explode(line, "=")[1] );
				}
				else if(line.StartsWith("幕结束")) {
					continue;
				}
				else if(line.StartsWith("合击开始")) {
					// A joint block gets a fresh sources list; every action line until 合击结束 adds
					// its attacker rid to it.
					isJoint = true;
					info["joint"] = true;
					sources = new List<string>();
					info["sources"] = sources;
				}
				else if(line.StartsWith("合击结束")) {
					isJoint = false;
				}
				else {
					//标记存在一次回合数据
					isBack = true;
					
					Dictionary<string, object> action = new Dictionary<string,object>();
					round.Add( action );
					
					//发起技能的战斗人物的rid
					string rest = line.Trim();
					// For the line "1_2 X(101) 2_3(500->300)+2_4(400->400)", this match takes
					// attacker 1_2, the next one reads effect 101 from " X(101", and the third
					// strips the ") " left after it, leaving "2_3(500->300)+2_4(400->400)" for the
					// target loop.
					Match m = Regex.Match(rest, "[0-9|_]+");
					List<string> attacker = new List<string>();
					attacker.Add( m.ToString() );
					action["attacker"] = attacker;
					rest = rest.Replace(m.ToString(), String.Empty);
					
					//技能的ID
					m = Regex.Match(rest, "[^(]+\\(([0-9]+)");
					action["effectID"] = Convert.ToInt32(m.Groups[1].ToString());
					rest = rest.Replace(m.ToString(), String.Empty);
					
					//攻击的目标有哪些
					m = Regex.Match(rest, "[^0-9]+");
					rest = rest.Replace(m.ToString(), String.Empty);
					List<Dictionary<string, object>> damages = new List<Dictionary<string,object>>();
					List<string> targets = new List<string>();
					// Each "+"-separated "rid(from->to)" yields a target and a damage entry; in
					// the example, 2_3 goes from 500 to 300 and 2_4 from 400 to 400.
					foreach(string targetInfo in GameUtil.Explode(rest, "+")) {
						string[] arr = GameUtil.Explode(targetInfo, "(");
						string rid = arr[0].Trim();
						targets.Add(rid);
						
						string damageInfo = arr[1].Trim();
						// Drops the ")" left after splitting on "(".
						damageInfo = damageInfo.Substring(0, damageInfo.Length -1);
						arr = GameUtil.Explode(damageInfo, "->");
						Dictionary<string, object> damage = new Dictionary<string, object>();
						damage["rid"] = rid;
						damage["from"] = Convert.ToInt32( arr[0].Trim() );
						damage["to"] = Convert.ToInt32( arr[1].Trim() );
						damages.Add(damage);
					}
					action["damages"] = damages;
					//技能的目标
					action["targets"] = targets;
					action["info"] = info;
					
					if(isJoint) {
						info["joint"] = true;
						sources.Add(attacker[0]);
					}
				}
			}
		}

		return isBack;
	} 
	
	/// <summary>
	/// Emits round index (zero-based) through ActionFactory and ends with StartScene; it returns
	/// false and emits nothing when Build has not run or index is past the last round.
	/// </summary>
	public static bool PlayRound(int index) {
		
		if(rounds == null || rounds.Count <= index)
			return false;
		
		foreach(Dictionary<string,object> action in rounds[index] ) {
			
			Dictionary<string,object> info = (action["info"] as Dictionary<string,object>);
			
			// For each action of a joint block, StartScene and a joint_count action with actor
			// type 1 and every source rid come first; non-joint actions only start a scene.
			if(info.ContainsKey("joint") && info.ContainsKey("sources")) {
				ActionFactory.StartScene();

				LPC.LPCValue sourceRids = LPC.LPCValueFactory.CreateArray();
				foreach(string str in (info["sources"] as List<string>) ) {
					sourceRids.AsArray.Add(LPC.LPCValueFactory.Create(str));
				}
				ActionFactory.AddAction("joint_count", 
				                    	Operation.PackArgs(new object[]{"actor_type", 1, "source_rids", sourceRids}));
			}

			if(!info.ContainsKey("joint")) {
				ActionFactory.StartScene();
			}

			//rc_action
			LPC.LPCValue para = LPC.LPCValueFactory.CreateMapping();
			para.AsMapping["action"] = LPC.LPCValueFactory.Create(23);
			para.AsMapping["effect_id"] = LPC.LPCValueFactory.Create((int)action["effectID"]);
			para.AsMapping["source_rid"] = LPC.LPCValueFactory.Create((action["attacker"] as List<string>)[0]);
			
			//目标		
			LPC.LPCValue targets = LPC.LPCValueFactory.CreateArray();		
			if(action.ContainsKey("targets")) {
				foreach(string rid in action["targets"] as List<string>) {
					targets.AsArray.Add(LPC.LPCValueFactory.Create(rid));
					
				}
			}
			para.AsMapping["target_rids"] = targets;
			ActionFactory.AddAction("rc_action", para);
			
			// Per target, in order: damage or dodge, status 10 at 0 HP, the scene's added then
			// removed statuses, then the double-hit record if set.
			if(action.ContainsKey("damages")) {
				foreach(Dictionary<string,object> damage in action["damages"] as List<Dictionary<string,object>>) {
					//rid
					para = LPC.LPCValueFactory.CreateMapping();
					para.AsMapping["target_rid"] = LPC.LPCValueFactory.Create(damage["rid"] as string);
					
					//DOUBLE HIT
					para.AsMapping["combo"] = LPC.LPCValueFactory.Create( info.ContainsKey("combo") ? (int)info["combo"] : 1 );
					if(info.ContainsKey("deadly") && (bool)info["deadly"]) {
						para.AsMapping["damage_type"] = LPC.LPCValueFactory.Create((int)DamageValue.eDAMAGE_TYPE.SPELL_DEADLY);
					}
					else {
						para.AsMapping["damage_type"] = LPC.LPCValueFactory.Create((int)DamageValue.eDAMAGE_TYPE.PHYSIC);
					}
						
					// Boxed ints compare by value; equal from and to, as in 2_4(400->400), counts
					// as a dodge and emits rc_dodge.
					if( !damage["from"].Equals(damage["to"]) ) {
						//伤害点数
						LPC.LPCValue points = LPC.LPCValueFactory.CreateMapping();
						// 500->300 gives points hp 200 and new hp 300.
						points.AsMapping["hp"] = LPC.LPCValueFactory.Create( (int)damage["from"] - (int)damage["to"] );
						para.AsMapping["points"] = points;
							
						//New value
						LPC.LPCValue newValue = LPC.LPCValueFactory.CreateMapping();
						newValue.AsMapping["hp"] = LPC.LPCValueFactory.Create( (int)damage["to"] );
						para.AsMapping["new_value"] = newValue;
						ActionFactory.AddAction("rc_receive_damage", para);
					}
					else {
						para = LPC.LPCValueFactory.CreateMapping();
						para.AsMapping["source_rid"] = LPC.LPCValueFactory.Create( damage["rid"] as string );
						ActionFactory.AddAction("rc_dodge", para);
					}

					if((int)damage["to"] == 0)
					{
						//死亡图标
						AddStatus(damage["rid"] as string, 10);
					}
					
					//Status
					if( info.ContainsKey("addStatus")) {
						foreach(int status in info["addStatus"] as List<int>) {
							AddStatus(damage["rid"] as string, status);
						}
					}
					if(info.ContainsKey("deleteStatus")) {
						foreach(int status in info["deleteStatus"] as List<int>) {
							ClearStatus(damage["rid"] as string, status);
						}
					}
					
					//打断
					if(info.ContainsKey("doublehit")) {
						// Without 连击结束, point and is_end are 0; with it, point is that value and
						// is_end is 1.
						para = LPC.LPCValueFactory.CreateMapping();
						para.AsMapping["count"] = LPC.LPCValueFactory.Create( (int)info["doublehit"] );
						if(info.ContainsKey("doublehitEnd")) {
							para.AsMapping["point"] = LPC.LPCValueFactory.Create((int)info["doublehitEnd"]);
							para.AsMapping["is_end"] = LPC.LPCValueFactory.Create(1);
						}
						else {
							para.AsMapping["point"] = LPC.LPCValueFactory.Create(0);
							para.AsMapping["is_end"] = LPC.LPCValueFactory.Create(0);
						}
						
						ActionFactory.AddAction("rc_doublehit", para);
					}
				}
			}
		}
		ActionFactory.StartScene ();
		return true;
	}
	
	/// <summary>
	/// The new status list is the fighter's current statuses minus status, with status appended:
	/// current [3,5] plus 5 gives [3,5], and plus 7 gives [3,5,7]. The fighter must exist in
	/// CombatM, since ch is dereferenced.
	/// </summary>
	public static void AddStatus(string rid, int status) {
		LPC.LPCValue para = LPC.LPCValueFactory.CreateMapping();
		para.AsMapping["rid"] = LPC.LPCValueFactory.Create(rid);
		para.AsMapping["status"] = LPC.LPCValueFactory.Create(status);
		para.AsMapping["dimension"] = LPC.LPCValueFactory.Create((int) Status.eDIMENSION.COMBAT);
		para.AsMapping["status_oper"] = LPC.LPCValueFactory.Create((int) Status.eOPER.ADD);
		
		Logic.Char ch = CombatM.GetFighter(rid) as Logic.Char;
		LPC.LPCValue statusArray = LPC.LPCValueFactory.CreateArray();
		foreach(LPC.LPCValue i in ch.status.GetAllStatus().AsArray.Values) {
			if(i.AsInt != status)
				statusArray.AsArray.Add(i);
		}
		statusArray.AsArray.Add(LPC.LPCValueFactory.Create(status));
		para.AsMapping["new_status"] = statusArray;
		ActionFactory.AddAction("status_updated", para);
	}
	
	/// <summary>
	/// Same list without the append, so [3,5] cleared of 5 gives [3]; the change goes out as the
	/// status_updated action.
	/// </summary>
	public static void ClearStatus(string rid, int status) {
		LPC.LPCValue para = LPC.LPCValueFactory.CreateMapping();
		para.AsMapping["rid"] = LPC.LPCValueFactory.Create(rid);
		para.AsMapping["status"] = LPC.LPCValueFactory.Create(status);
		para.AsMapping["dimension"] = LPC.LPCValueFactory.Create((int) Status.eDIMENSION.COMBAT);
		para.AsMapping["status_oper"] = LPC.LPCValueFactory.Create((int) Status.eOPER.REMOVE);
		
		Logic.Char ch = CombatM.GetFighter(rid) as Logic.Char;
		LPC.LPCValue statusArray = LPC.LPCValueFactory.CreateArray();
		foreach(LPC.LPCValue i in ch.status.GetAllStatus().AsArray.Values) {
			if(i.AsInt != status)
				statusArray.AsArray.Add(i);
		}
		para.AsMapping["new_status"] = statusArray;
		ActionFactory.AddAction("status_updated", para);
	}
}
