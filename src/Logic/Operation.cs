/*
 * Builds requests to the game server (GS) and, for account login, to the AAA server. Most nested
 * classes wrap one request: they pack their arguments into an LPC mapping through PackArgs and
 * hand it to Communicate.Send2GS or Send2AAA. PackArgs takes alternating keys and values and wraps
 * ints, strings and floats, so callers can pass plain values or ready-made LPCValues. The two
 * login classes chain asynchronous steps. CmdLoginAAA runs an optional HTTP status check,
 * connects, authenticates and asks for the server list, working on Communicate.AccountInfo;
 * CmdLogin reads auth_key, seed and the GS address from that same AccountInfo. Those steps
 * continue in WaitMsgArrival callbacks with timeouts, so their Go returning true only means the
 * chain has started. A few commands also change local state, such as baggage positions, shortcuts
 * or a fighter's wait_input flag, around the send.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

using Logic.LPC;

namespace Logic
{
	// 这个类最后会生成巨多代码(约1200行)，之前在统一的Operation类里，占大概一半的空间
	public class Operation
	{
		/// <summary>
		/// Reads args as key/value pairs: index 0 is a key, 1 its value, 2 the next key, and so on.
		/// Keys are taken with an as-string cast. An int, string or float value is wrapped by
		/// LPCValueFactory.Create. Any other value is cast to LPCValue, which gives null for a
		/// bool, long or double, so callers turn bools into 1 or 0 before passing them. An odd
		/// argument count makes args[i + 1] throw IndexOutOfRangeException. With no arguments the
		/// result is an empty mapping, which many commands send as is.
		/// </summary>
		public static LPCValue PackArgs(params object[] args)
		{
			LPCValue ret = LPCValueFactory.CreateMapping();
			// The step of two keeps i on keys. For example, PackArgs("id", 5, "only_attrib", 0)
			// visits i = 0 and i = 2 and yields a mapping with two entries.
			for (int i = 0; i < args.Length; i += 2)
			{
				string key = args[i] as string;
				object value = args[i + 1];
				// The type tests run on the boxed value in this order, so only an exact int,
				// string or float is converted here; everything else reaches the LPCValue cast
				// below.
				if (value is int)
				{
					ret.AsMapping.Add(key, LPCValueFactory.Create((int)value));
				}
				else if (value is string)
				{
					ret.AsMapping.Add(key, LPCValueFactory.Create(value as string));
				}
				else if (value is float)
				{
					ret.AsMapping.Add(key, LPCValueFactory.Create((float)value));
				}
				else
				{
					// Nested mappings and arrays built by callers arrive here and are added
					// through the cast instead of being re-created.
					ret.AsMapping.Add(key, value as LPCValue);
				}
			}
			return ret;
		}
		
		#region 战斗相关指令，如从战斗中离开、逃跑、初始化宠物等
		/** 
		 * @brief 初始化宠物
		 * @param id 要初始化的宠物的Id
		 * @param only_attrib 是否是只初始化属性
		 * @return true if succ, false othrewise
		 */
		public class CmdInitPet
		{
			/// <summary>
			/// only_attrib is an int flag rather than a bool, so PackArgs wraps it directly. Go
			/// returns whatever Send2GS reports.
			/// </summary>
			public static bool Go(int id, int only_attrib)
			{
				LPCValue para = Operation.PackArgs("id", id, "only_attrib", only_attrib);
				return Communicate.Send2GS("CMD_INIT_PET", para);
			}
		}
		
		/** 
		 * @brief 三管修习
		 * @param four_attrib 要修习的属性
		 * @param target 要修习的目标
		 * @return true if succ, false othrewise
		 */
		public class CmdFourStudy
		{
			/// <summary>
			/// This class uses Do instead of Go. four_attrib must already be an LPCValue, which
			/// PackArgs adds through its cast, while target is wrapped as a string.
			/// </summary>
			public static bool Do(LPCValue four_attrib, string target)
			{
				LPCValue para = Operation.PackArgs("four_attrib",four_attrib, "target", target);
				return Communicate.Send2GS("CMD_FOUR_STUDY", para);
			}
		}

		/** 
		 * @brief 从战斗中离开
		 * @return true if succ, false othrewise
		 */
		public class CmdLeaveArena
		{
			/// <summary>
			/// Sends an empty mapping and returns true without looking at the Send2GS result.
			/// </summary>
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				Communicate.Send2GS("CMD_LEAVE_ARENA", para);
				return true;
			}
		}
		#endregion
		

		#region 人物状态相关，如登录、创建角色、发送聊天等
		/** 
		 * @brief 创建新的角色
		 * @param name 角色名称
		 * @param gender 角色性别
		 * @param extraInfo 额外的信息
		 * @return true if succ, false othrewise
		 */
		public class CmdCreateNewChar
		{
			/// <summary>
			/// The name goes out under char_name and extraInfo under extra_info. extraInfo must
			/// already be an LPCValue. The method returns true whether or not the send succeeded.
			/// </summary>
			public static bool Go(string name, int gender, LPCValue extraInfo)
			{
				Communicate.Send2GS("CMD_CREATE_NEW_CHAR", Operation.PackArgs(
					"char_name", name,
					"gender", gender,
					"extra_info", extraInfo
					));
				return true;
			}
		}

		/** 
		 * @brief 删除角色
		 * @param ridOrName 角色的RID
		 * @param password 角色额外保护密码
		 * @return true if succ, false othrewise
		 */
		public class CmdDeleteExistedChar
		{
			public static bool Go(string ridOrName, string password)
			{
				return 	false;
			}
		}

		/** 
		 * @brief 载入已经存在的角色
		 * @param rid 角色的RID
		 * @param extraInfo 额外信息，如MD5验证
		 * @return true if succ, false othrewise
		 */
		public class CmdLoadExistedChar
		{
			/// <summary>
			/// Changes the caller's extraInfo in place, so after this call the caller's mapping
			/// holds the DES form of client_os. The whole mapping, including that replacement, is
			/// nested under extra_info.
			/// </summary>
			public static bool Go(string rid, LPCValue extraInfo)
			{
				// IsUndefined is tested first so AsString is read only from a defined entry. An
				// empty client_os string is left as it is and sent unencrypted.
				if (!extraInfo.AsMapping["client_os"].IsUndefined && extraInfo.AsMapping["client_os"].AsString.Length > 0)
				{
					extraInfo.AsMapping["client_os"] = LPCValueFactory.Create( Encrypt.Des(extraInfo.AsMapping["client_os"].AsString ) ) ;
				}
				Communicate.Send2GS("CMD_LOAD_EXISTED_CHAR", Operation.PackArgs(
					"char_rid", rid,
					"extra_info", extraInfo
					));
				return true;
			}
		}

		/** 
		 * @brief 登录到GS
		 * @param account 帐号
		 * @return true if succ, false othrewise
		 */
		public class CmdLogin
		{
			/// <summary>
			/// auth_key in AccountInfo selects the path. With 0, the ip and port arguments are used
			/// and seed is 0. With any other value, seed, gs_ip and gs_port come from AccountInfo
			/// and the arguments are discarded. Either path ends by registering OnConnect and
			/// starting the connection; the login request itself is sent from OnConnect.
			/// </summary>
			public static bool Go(string account, string ip, int port)
			{
				Dbase loginInfo = Communicate.AccountInfo;
				// dist and server feed only the trace line below; "unknow" is the default when
				// AccountInfo lacks them.
				string dist = loginInfo.Query("dist", "unknow");
				string server = loginInfo.Query("server", "unknow");
				int auth_key = loginInfo.Query<int>("auth_key", 0);
				int seed;
				if (auth_key == 0) { // 从登录界面直接登录
					auth_key = 0;
					seed = 0;
				} else {
					// 登录验证方式为，如果是从界面登录，则auth_key为0，以供服务器自己验证
					// 否则，为BB登录，则生成auth_key以验证
					auth_key = loginInfo.Query<int>("auth_key", 0);
					seed = loginInfo.Query<int>("seed", 0);
					if (auth_key == 0)
						{
						//成功载入了BB地址，但没有取得auth_key，不允许登录！
						App.log.Trace("CmdLogin.cs", "没有取得 auth_key不能登录" );
						return false;
					}
					// 没有指定主机地址则什么都不做
					ip = loginInfo.Query<string>("gs_ip", string.Empty);
					port = loginInfo.Query<int>("gs_port", 0);
					if (ip == string.Empty || port == 0)
					{
						App.log.Trace("CmdLogin.cs", "aaa服务器没有返回gs服务器的ip 和 port 不能登录");
						return false;
					}
				}
				App.log.Trace("CmdLogin.cs", "帐号({0})登录进入游戏：区组({1})/服务器({2})", account, dist, server);
				#region TD统计
				// The statistics call sits in an empty catch, so an exception from it cannot stop
				// the login.
				try
				{
					App.account = TDGAAccount.SetAccount(account);
				}
				catch { }
				#endregion
				// This check runs after the AccountInfo checks. Those earlier failures only write
				// a trace and return false, while an open GS connection also shows an alert.
				if (Communicate.IsConnectedGS())
				{
					App.alart.Show(L.CmdLogin_1);
					return false;
				}
				// 重新登录的时候再把ME设置为null
				ME.user = null;
				// The credentials are captured in a mapping and handed to OnConnect as its
				// loginInfo argument, because the callback runs later without access to these
				// locals.
				LPCValue info = Operation.PackArgs(
					"account", account,
					"auth_key", auth_key,
					"seed",seed);
				// The same OnConnect task is registered for arrival and for the 10-second timeout,
				// so OnConnect must tell success from timeout itself by checking IsConnectedGS.
				// The wait is registered before Connect2GS is called, so the callback is in place
				// when connect_to_gs arrives.
				Communicate.GSConnector.WaitMsgArrival("connect_to_gs", 10f, new Task(OnConnect, info), new Task(OnConnect, info));
				Communicate.Connect2GS(ip, port);
				return true;
			}
			
			/// <summary>
			/// Runs on connect or on timeout. On a live connection it sends CMD_INTERNAL_AUTH first
			/// and CMD_LOGIN second, then waits 15 seconds for MSG_LOGIN. The success task is null,
			/// so nothing here reacts when MSG_LOGIN arrives; only the timeout path calls
			/// OnLoginTimeout.
			/// </summary>
			private static void OnConnect(object loginInfo, object[] para)
			{
				LPCMapping mapping = (loginInfo as LPCValue).AsMapping;
				if (Communicate.IsConnectedGS())
				{
					App.log.To("CmdLogin.cs", "连接到GS成功了。");
					// The cookie is a random value from 1 to 9999, because Random.Next excludes
					// its upper bound. A new Random is created on each connect.
					LPCValue info = Operation.PackArgs(
											"server_type", 6,
											"server_name", "unknown",
											"request_service", "gs",
											"cookie", new System.Random().Next(1, 10000)
										);
							
					// 由于下面的MSG_LOGIN消息拥堵而超时，所以inner_auth在这里发送
					Communicate.Send2GS("CMD_INTERNAL_AUTH", info);
					App.log.To("CmdLogin.cs", string.Format("发送登录消息：{0}", info.ToString()));
					
					Communicate.GSConnector.RemoveWaitMsg("MSG_LOGIN");
					// These values come from the mapping built in Go, so they are already
					// LPCValues and PackArgs adds them through its cast without re-wrapping.
					info = Operation.PackArgs(
						"account", mapping["account"],
						"auth_key", mapping["auth_key"],
						"seed", mapping["seed"]
						);
					Communicate.Send2GS("CMD_LOGIN", info);
					// Drops any MSG_LOGIN wait still registered, so at most the one registered on
					// the next line remains.
					Communicate.GSConnector.RemoveWaitMsg("MSG_LOGIN");
					Communicate.GSConnector.WaitMsgArrival("MSG_LOGIN", 15f, null, new Task(OnLoginTimeout));
				}
				else
				{
					App.alart.Show(L.CmdLogin_2);
				}
			}

			/// <summary>
			/// Runs when MSG_LOGIN has not arrived within 15 seconds: it alerts and then
			/// disconnects. Neither argument is read.
			/// </summary>
			private static void OnLoginTimeout(object data, object[] para)
			{
				App.alart.Show(L.CmdLogin_3);
				Communicate.Disconnect();
			}
		}

		/** 
		 * @brief 登录到AAA
		 * @param account 帐号
		 * @return true if succ, false othrewise
		 */
		public class CmdLoginAAA
		{
			/// <summary>
			/// Starts _Login as a coroutine and returns true at once. The result therefore says
			/// nothing about whether the status check, the connection or the authentication
			/// succeeds.
			/// </summary>
			public static bool Go(string account, string password,  string ip, int port, string version, LPCValue extra)
			{
				Coroutine.DispatchService(_Login(account, password, ip, port, version, extra), null, null);
				return true;
			}
			
			/// <summary>
			/// First runs an optional HTTP status check built from the CheckServerStatusURL config
			/// value. A JSON reply with a non-empty msg field shows that message and ends the
			/// login. A request error, an empty body, a parse failure or a missing or empty msg
			/// lets the login continue. It then adds the device model to extra, refuses if AAA is
			/// already connected, clears AccountInfo and connects.
			/// </summary>
			private static IEnumerator _Login(string account, string password,  string ip, int port, string version, LPCValue extra) 
			{
				string checkUrl = LocalConfigM.GetConfigValue("CheckServerStatusURL");
				if (!string.IsNullOrEmpty(checkUrl))
				{
					// The template receives ip as {0} and port as {1}. &ret_type=json is appended
					// after formatting, so it adds a parameter to whatever query the template's
					// URL already has.
					string url = string.Format(checkUrl, ip, port.ToString()) + "&ret_type=json";
					using (UnityEngine.WWW www = new UnityEngine.WWW(url))
					{
						// Yields one frame at a time until the request is done, so the wait does
						// not block the frame loop.
						while (!www.isDone)
						{
							yield return null;
						}
						// Only an error-free response is inspected. When the request fails, the
						// login carries on just as if no check URL were configured.
						if (string.IsNullOrEmpty(www.error))
						{
							UnityEngine.Debug.Log("获取服务器状态成功：" + www.text);
							
							// Parsing sits in this try, so a body that is not JSON is swallowed by
							// the empty catch and the login proceeds.
							try
							{
								if (!string.IsNullOrEmpty(www.text))
								{
									JsonReader jr = new JsonReader(www.text.Trim());
									JsonData data = JsonMapper.ToObject(jr);
									// The JsonData is cast to IDictionary to test for the key
									// before data["msg"] is read. A present but empty msg does not
									// stop the login.
									if (((IDictionary)data).Contains("msg") && !string.IsNullOrEmpty(data["msg"].ToString())) 
									{
										App.alart.Show(data["msg"].ToString());
										yield break;
									}
								}
							}
							catch (Exception)
							{}
						}
					}
				}
				
				string device = UnityEngine.SystemInfo.deviceModel;
				// Spaces become underscores; for example a model reported as "Phone X 2" is sent
				// as "Phone_X_2".
				device = device.Replace(" ", "_");
				// Writes into the caller's extra mapping. That mapping is stored below as extra
				// and later sent to AAA as extra_para.
				extra.AsMapping["device"] = LPCValueFactory.Create(device);
				UnityEngine.Debug.Log(string.Format("帐号({0})登录AAA服务器({1}:{2})，额外信息：{3}", account, ip, port, extra.ToString()));
				// An existing AAA connection stops the login with an alert instead of
				// reconnecting.
				if (Communicate.IsConnectedAAA())
				{
					App.alart.Show(L.CmdLoginAAA_1);
					yield break;
				}
				App.alart.Show(L.CmdLoginAAA_2);

				ME.user = null;
				// AccountInfo is emptied before connecting, so auth_key, seed, gs_ip or gs_port
				// left from an earlier account cannot reach CmdLogin.
				Communicate.AccountInfo.Clear();
				// Keeps everything OnConnect and OnAuthSucc need. The ip and port are stored so
				// that OnAuthSucc can copy them as aaa_ip and aaa_port.
				LPCValue loginInfo = Operation.PackArgs(
					"account", account,
					"password", password,
					"version", version,
					"extra", extra,
					"ip", ip,
					"port", port
					);
				// As in CmdLogin, one OnConnect task serves both the connect event and the
				// 10-second timeout.
				Communicate.AAAConnector.WaitMsgArrival("connect_to_aaa", 10f, new Task(OnConnect, loginInfo), new Task(OnConnect, loginInfo));
				Communicate.Connect2AAA(ip, port);
			}
			
			/// <summary>
			/// On a live AAA connection, sends CMD_INTERNAL_AUTH, then CMD_AUTH_ACCOUNT with the
			/// stored credentials, then waits 10 seconds for MSG_AUTH_ACCOUNT_RESULT. Arrival runs
			/// OnAuthSucc and timeout runs OnAuthFail, and both receive the same loginInfo. Without
			/// a connection it only shows an alert.
			/// </summary>
			private static void OnConnect(object loginInfo, object[] para)
			{
				LPCMapping mapping = (loginInfo as LPCValue).AsMapping;
				if (Communicate.IsConnectedAAA())
				{
					App.log.To("CmdLoginAAA.cs", "连接到AAA成功了。");
					// Unlike the GS handshake, server_name carries the account value, and
					// request_service is aaa_login.
					LPCValue info = Operation.PackArgs(
											"server_type", 6,
											"server_name",  mapping["account"],
											"request_service", "aaa_login",
											"cookie", new System.Random().Next(1, 10000)
										);
					Communicate.Send2AAA("CMD_INTERNAL_AUTH", info);
					App.log.To("CmdLoginAAA.cs", string.Format("发送登录消息：{0}", info.ToString()));
					
					// Clears any earlier wait for the auth result before sending, so the
					// registration after the send is the only one.
					Communicate.AAAConnector.RemoveWaitMsg("MSG_AUTH_ACCOUNT_RESULT");
					
					info = Operation.PackArgs(
					"account", mapping["account"],
					"password", mapping["password"],
					"version", mapping["version"],
					"extra_para", mapping["extra"],
					"client_data", string.Empty		// 密保登录不再使用此验证方式
					);
					Communicate.Send2AAA("CMD_AUTH_ACCOUNT", info);
					Communicate.AAAConnector.WaitMsgArrival("MSG_AUTH_ACCOUNT_RESULT", 10f, new Task(OnAuthSucc, loginInfo), new Task(OnAuthFail, loginInfo));
				}
				else
				{
					App.alart.Show(L.CmdLoginAAA_3);
				}
			}
			
			/// <summary>
			/// The arrival of the result message is not enough on its own: account_result in
			/// AccountInfo must equal 1, or the connection is dropped without an alert. On success
			/// it merges the account, AAA address and password into AccountInfo and asks AAA for
			/// the server list.
			/// </summary>
			private static void OnAuthSucc(object loginInfo, object[] para)
			{
				Dbase d = Communicate.AccountInfo;
				// A missing account_result short-circuits before AsInt is read. Any value other
				// than 1, for example 0 or 2, disconnects.
				if (d.Query("account_result") == null || d.Query("account_result").AsInt != 1)
				{
					Communicate.Disconnect();
					return;
				}
				LPCMapping ori_info = (loginInfo as LPCValue).AsMapping;
				LPCValue update_info = Operation.PackArgs(
					"account", ori_info["account"],
					"aaa_ip", ori_info["ip"],
					"aaa_port", ori_info["port"],
					"password", ori_info["password"]
					);
				d.Aborb(update_info.AsMapping);
				
				// Runs after the merge on purpose, so "account" ends up as VellaNo.uid rather than
				// the name typed by the user.
				d.Set("account", VellaNo.uid);			
				App.log.To("CmdLoginAAA.cs", "请求服务器列表。");
				Communicate.Send2AAA("CMD_L_GET_SERVER_LIST", Operation.PackArgs());
			}
			
			/// <summary>
			/// Runs when no auth result arrives within 10 seconds. It disconnects first and then
			/// shows the alert.
			/// </summary>
			private static void OnAuthFail(object loginInfo, object[] para)
			{
				Communicate.Disconnect();
				App.alart.Show(L.CmdLoginAAA_4);
			}
			
			private static bool CheckServerStatus(string ip, int port)
			{
				try
				{	
					
					Scheduler.Add("开始获取服务器状态");
					string checkUrl = LocalConfigM.GetConfigValue("CheckServerStatusURL");
					if (string.IsNullOrEmpty(checkUrl))
					{
						return true;
					}
					string url = string.Format(checkUrl, ip, port.ToString());
					UnityEngine.WWW www = new UnityEngine.WWW(url);
					while (!www.isDone)
					{
						System.Threading.Thread.Sleep(10);
					}
					if (string.IsNullOrEmpty(www.error))
					{
						UnityEngine.Debug.Log("获取服务器状态成功：" + www.text);
						if (!string.IsNullOrEmpty(www.text))
						{
							App.alart.Show(www.text);
							return false;
						}
					}
				}
				catch (Exception error)
				{
					UnityEngine.Debug.LogException(error);
				}
				return true;
			}
		}

		/** 
		 * @brief 登出GS
		 * @return true if succ, false othrewise
		 */
		public class CmdLogout
		{
			/// <summary>
			/// Sends an empty mapping. The true result does not reflect whether the send worked.
			/// </summary>
			public static bool Go()
			{
				Communicate.Send2GS("CMD_LOGOUT", Operation.PackArgs());
				return true;
			}
		}
		
		/** 
		 * @brief 重新登录GS
		 * @return true if succ, false othrewise
		 */
		public class CmdRelogin
		{
			/// <summary>
			/// Like CmdLogout: an empty mapping, and true whatever Send2GS reports.
			/// </summary>
			public static bool Go()
			{
				Communicate.Send2GS("CMD_RELOGIN", Operation.PackArgs());
				return true;
			}
		}

		/** 
		 * @brief 选择登录线程
		 * @param thread 登录线程
		 * @return true if succ, false othrewise
		 */
		public class CmdSelectLoginThread
		{
			/// <summary>
			/// Stores the thread in Communicate.CurrInfo before sending, so the local record holds
			/// the choice even if the server later refuses it.
			/// </summary>
			public static bool Go(int thread)
			{
				Communicate.CurrInfo["thread"] = thread;
				Communicate.Send2GS("CMD_SELECT_LOGIN_THREAD", Operation.PackArgs("thread", thread));
				return true;
			}
		}

		/** 
		 * @brief 请求角色列表
		 * @return true if succ, false othrewise
		 */
		public class CmdShowCharList
		{
			/// <summary>
			/// Logs and sends an empty mapping, then returns true whatever Send2GS reports.
			/// </summary>
			public static bool Go()
			{
				App.log.Trace("CmdShowCharList.cs", "登录成功，取得帐号下的角色列表。");
				Communicate.Send2GS("CMD_SHOW_CHAR_LIST", Operation.PackArgs());
				return true;
			}
		}
		#endregion

		#region GM指令
		public class DebugExecuteScript
		{
			/// <summary>
			/// The cookie is sent as the fixed value 1 next to the script text, which PackArgs
			/// wraps as a string.
			/// </summary>
			public static bool Go(string script)
			{
				Communicate.Send2GS("CMD_DEBUG_EXECUTE_SCRIPT", Operation.PackArgs("cookie", 1, "script", script));
				return true;
			}
		}
		
		#endregion
		
		#region 360相关
		/** 
		 * @brief 360 刷新Token
		 * @return true if succ, false othrewise
		 */
		public class Cmd360RefreshToken
		{
			/// <summary>
			/// Sends an empty mapping and always returns true.
			/// </summary>
			public static bool Go()
			{
				Communicate.Send2GS("CMD_360_REFRESH_TOKEN", Operation.PackArgs());
				return true;
			}
		}
		#endregion
		#region 91google
		public class Cmd91Charge
		{
			/// <summary>
			/// Each call creates a fresh GUID string as detail_id and writes it to the Unity log.
			/// Go returns only true, not the GUID.
			/// </summary>
			public static bool Go()
			{
				string uuid = Guid.NewGuid().ToString();
				LPCValue info = Operation.PackArgs(
					"detail_id", uuid
					);
				UnityEngine.Debug.Log("玩家请求充值，流水号：" + uuid);
				Communicate.Send2GS("CMD_91_CHARGE", info);
				return true;
			}
		}
		public class Cmd91ChargeVerify
		{
			/// <summary>
			/// Sends the given uuid under the same detail_id key that Cmd91Charge uses.
			/// </summary>
			public static bool Go(string uuid)
			{
				LPCValue info = Operation.PackArgs(
					"detail_id",uuid
					);
				UnityEngine.Debug.Log("玩家请求验证充值，流水号：" + uuid);
				Communicate.Send2GS("CMD_91_CHARGE_VERIFY", info);
				return true;
			}
		}
		#endregion	

		#region 其他指令
		public class CmdAcceptGroupJoinRequest
		{
			/// <summary>
			/// Returns the Send2GS result directly, unlike the commands that return true whatever
			/// happens.
			/// </summary>
			public static bool Go(string target_address)
			{
				LPCValue para = Operation.PackArgs("target_address", target_address);
				return Communicate.Send2GS("CMD_ACCEPT_GROUP_JOIN_REQUEST", para);
			}
		}

		public class CmdActivateMoorPet
		{
			/// <summary>
			/// Returns nothing. petID goes out under the key pet_id.
			/// </summary>
			public static void Go(int petID)
			{
				LPCValue para = Operation.PackArgs("pet_id", petID);
				Communicate.Send2GS("CMD_ACTIVATE_MOOR_PET", para);
			}
		}

		public class CmdActivatePet
		{
			/// <summary>
			/// Checks locally that pet_rid resolves to an object that PropertyM reports as a
			/// monster, and returns false without sending if it does not. It then swaps baggage
			/// positions before sending, and turns activate_type into 1 or 0.
			/// </summary>
			public static bool Go(string pet_rid, bool activate_type, string pos)
			{
				Property pet = Rid.FindObjectByRid(pet_rid);
				if (pet == null || !PropertyM.IsMonster(pet))
				{
					return false;
				}
				// The local switch runs before Send2GS, moving whatever is at the pet's current
				// position to pos and back. Nothing in this method undoes it if the send fails.
				ME.user.baggage.SwitchProperty(pet.move.GetPos(), pos);
				LPCValue para = Operation.PackArgs(
					"pet_rid", pet_rid,
					"activate_type", activate_type ? 1 : 0,
					"pos", pos);
				Communicate.Send2GS("CMD_ACTIVATE_PET", para);
				return true;
			}
		}

		public class CmdActivateSlot
		{
			/// <summary>
			/// begin_pos is a position string, while type and count are ints. All three are sent
			/// without range checks.
			/// </summary>
			public static bool Go(int type, string begin_pos, int count)
			{
				LPCValue para = Operation.PackArgs("type", type, "begin_pos", begin_pos, "count", count);
				Communicate.Send2GS("CMD_ACTIVATE_SLOT", para);
				return true;
			}
		}

		public class CmdActivityInstanceMopUp
		{
			/// <summary>
			/// The name goes out as instance_name, the same key that CmdEnterInstance and
			/// CmdInstanceMopUp use.
			/// </summary>
			public static bool Go(string name)
			{
				LPCValue para = Operation.PackArgs("instance_name", name);
				Communicate.Send2GS("CMD_ACTIVITY_INSTANCE_MOP_UP", para);
				return true;
			}
		}

		public class CmdAddPetExSkill
		{
			/// <summary>
			/// Three separate values go into one mapping; second_ex_skill_id is an int and both
			/// rids are strings. Returns true regardless of the send.
			/// </summary>
			public static bool Go(string pet_rid, string item_rid, int second_ex_skill_id)
			{
				Communicate.Send2GS("CMD_ADD_PET_EX_SKILL", Operation.PackArgs(
					"pet_rid", pet_rid,
					"item_rid", item_rid,
					"second_ex_skill_id", second_ex_skill_id));
				return true;
			}
		}

		public class CmdAdminForbidSay
		{
			/// <summary>
			/// Targets the player by name, not by rid. duration is forwarded unchecked.
			/// </summary>
			public static bool Go(string name, int duration)
			{
				LPCValue para = Operation.PackArgs("name", name, "duration", duration);
				Communicate.Send2GS("CMD_ADMIN_FORBID_SAY", para);
				return true;
			}
		}

		public class CmdAdminKickout
		{
			/// <summary>
			/// Identifies the target by an address string rather than a rid.
			/// </summary>
			public static bool Go(string target_address)
			{
				LPCValue para = Operation.PackArgs("target_address", target_address);
				Communicate.Send2GS("CMD_ADMIN_KICKOUT", para);
				return true;
			}
		}

		public class CmdAnimateEnd
		{
			/// <summary>
			/// Forwards cookie, checksum and exception exactly as received; nothing is computed
			/// here.
			/// </summary>
			public static bool Go(int cookie, int checksum, int exception)
			{
				LPCValue para = Operation.PackArgs("cookie", cookie, "checksum", checksum, "exception", exception);
				Communicate.Send2GS("CMD_ANIMATE_END", para);
				return true;
			}
		}

		public class CmdApply
		{
			/// <summary>
			/// No local check is made that item_rid exists before the request goes out.
			/// </summary>
			public static bool Go(string item_rid, string target_address)
			{
				LPCValue para = Operation.PackArgs("item_rid", item_rid, "target_address", target_address);
				Communicate.Send2GS("CMD_APPLY", para);
				return true;
			}
		}

		public class CmdApplyTournament
		{
			/// <summary>
			/// is_auto is an int flag, not a bool, and the method returns nothing.
			/// </summary>
			public static void Go(int is_auto)
			{
				LPCValue para = Operation.PackArgs("is_auto", is_auto);
				Communicate.Send2GS("CMD_APPLY_TOURNAMENT", para);
			}
		}

		public class CmdAppointDeputyLeader
		{
			/// <summary>
			/// status is an int. The result is the Send2GS result.
			/// </summary>
			public static bool Go(string target_rid, int status)
			{
				LPCValue para = Operation.PackArgs("target_rid", target_rid, "status", status);
				return Communicate.Send2GS("CMD_APPOINT_DEPUTY_LEADER", para);
			}
		}

		public class CmdArenaChallenge
		{
			/// <summary>
			/// The target rid travels under the key rid, not target_rid.
			/// </summary>
			public static void Go(string target_rid)
			{
				LPCValue para = Operation.PackArgs("rid", target_rid);
				Communicate.Send2GS("CMD_ARENA_CHALLENGE", para);
			}
		}

		public class CmdArenaChop
		{
			/// <summary>
			/// Sends an empty mapping and returns nothing, as do the other parameterless arena
			/// commands below.
			/// </summary>
			public static void Go()
			{
				LPCValue para = Operation.PackArgs();
				Communicate.Send2GS("CMD_ARENA_CHOP", para);
			}
		}

		public class CmdArenaChopGiveup
		{
			public static void Go()
			{
				LPCValue para = Operation.PackArgs();
				Communicate.Send2GS("CMD_ARENA_CHOP_GIVEUP", para);
			}
		}

		public class CmdArenaOpenBox
		{
			/// <summary>
			/// The level is sent as an int and true is returned regardless of the send.
			/// </summary>
			public static bool Go(int level)
			{
				LPCValue para = Operation.PackArgs("level", level);
				Communicate.Send2GS("CMD_ARENA_OPEN_BOX", para);
				return true;
			}
		}

		public class CmdArenaRefreshChopTarget
		{
			public static void Go()
			{
				LPCValue para = Operation.PackArgs();
				Communicate.Send2GS("CMD_ARENA_REFRESH_CHOP_TARGET", para);
			}
		}

		public class CmdArenaRefreshTarget
		{
			public static void Go()
			{
				LPCValue para = Operation.PackArgs();
				Communicate.Send2GS("CMD_ARENA_REFRESH_TARGET", para);
			}
		}

		public class CmdArenaResetChallengeTimes
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				Communicate.Send2GS("CMD_ARENA_RESET_CHALLENGE_TIMES", para);
				return true;
			}
		}

		public class CmdArenaResetChopTimes
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				Communicate.Send2GS("CMD_ARENA_RESET_CHOP_TIMES", para);
				return true;
			}
		}

		/// <summary>
		/// Like CmdArenaChallenge, this sends the target under the key rid.
		/// </summary>
		public class CmdArenaRevenge
		{
			public static void Go(string target_rid)
			{
				LPCValue para = Operation.PackArgs("rid", target_rid);
				Communicate.Send2GS("CMD_ARENA_REVENGE", para);
			}
		}

		public class CmdArenaRevengeTarget
		{
			/// <summary>
			/// Names the target by name, unlike CmdArenaRevenge, which uses a rid.
			/// </summary>
			public static void Go(string target_name)
			{
				LPCValue para = Operation.PackArgs("name", target_name);
				Communicate.Send2GS("CMD_ARENA_REVENGE_TARGET", para);
			}
		}

		public class CmdArenaSkills
		{
			/// <summary>
			/// Reads the rid from the Char object, so a null ob throws before anything is sent.
			/// skills must already be an LPCValue.
			/// </summary>
			public static bool Go(Char ob, LPCValue skills)
			{
				string rid = ob.GetRid();
				LPCValue para = Operation.PackArgs("rid", rid, "skills", skills);
				Communicate.Send2GS("CMD_ARENA_SKILLS", para);
				return true;
			}
		}

		public class CmdArrangeMiracleSkill
		{
			public static bool Go(int rank, int pos)
			{
				Communicate.Send2GS("CMD_ARRANGE_MIRACLE_SKILL", Operation.PackArgs("rank", rank, "pos", pos));
				return true;
			}
		}

		public class CmdAuctionAddProperty
		{
			/// <summary>
			/// The parameters come in the order rid, amount, start_price, while the keys are built
			/// as rid, start_price, amount. Callers must therefore pass amount second, even though
			/// it is listed after start_price in the mapping.
			/// </summary>
			public static bool Go(string item_rid, int amount, int start_price, int buy_it_now, int duration)
			{
				LPCValue para = Operation.PackArgs(
					"rid", item_rid,
					"start_price", start_price,
					"amount", amount,
					"buy_it_now", buy_it_now,
					"duration", duration);
				Communicate.Send2GS("CMD_AUCTION_ADD_PROPERTY", para);
				return true;
			}
		}

		public class CmdAuctionBidProperty
		{
			/// <summary>
			/// auction_rid is sent under the key rid.
			/// </summary>
			public static bool Go(string auction_rid, int price)
			{
				Communicate.Send2GS("CMD_AUCTION_BID_PROPERTY", Operation.PackArgs("rid", auction_rid, "price", price));
				return true;
			}
		}

		public class CmdAuctionGetList
		{
			/// <summary>
			/// The cookie is the LPC save string of conditions followed by that of order_condition,
			/// stored with AuctionM.SetCookie before sending. Identical filter and order values
			/// therefore produce an identical cookie.
			/// </summary>
			public static bool Go(int start, int count, LPCValue conditions, LPCValue order_condition)
			{
				string cookie = LPCSaveString.SaveToString(conditions) + LPCSaveString.SaveToString(order_condition);
				AuctionM.SetCookie(cookie);
				LPCValue para = Operation.PackArgs(
					"cookie", cookie,
					"start", start,
					"count", count,
					"conditions", conditions,
					"order_condition", order_condition);
				Communicate.Send2GS("CMD_AUCTION_GET_LIST", para);
				return true;
			}
		}

		public class CmdAuctionRemoveProperty
		{
			/// <summary>
			/// The item is sent as rid and its destination as to_pos.
			/// </summary>
			public static bool Go(string item_rid, string to_pos)
			{
				LPCValue para = Operation.PackArgs("rid", item_rid, "to_pos", to_pos);
				Communicate.Send2GS("CMD_AUCTION_REMOVE_PROPERTY", para);
				return true;
			}
		}

		public class CmdBackTown
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_BACK_TOWN", Operation.PackArgs());
				return true;
			}
		}

		public class CmdBankExchange
		{
			/// <summary>
			/// times is sent as is; there is no lower or upper bound here.
			/// </summary>
			public static bool Go(int times)
			{
				LPCValue para = Operation.PackArgs("times", times);
				Communicate.Send2GS("CMD_BANK_EXCHANGE", para);
				return true;
			}
		}

		public class CmdBatchArrangeBaggage
		{
			/// <summary>
			/// oper must be an array value, because AsArray is read first. An empty array sends
			/// nothing, yet the method still returns true.
			/// </summary>
			public static bool Go(LPCValue oper)
			{
				if (oper.AsArray.Count > 0)
				{
					Communicate.Send2GS("CMD_BATCH_ARRANGE_BAGGAGE", Operation.PackArgs("oper", oper));
				}
				return true;
			}
		}

		public class CmdBatchArrangeStore
		{
			/// <summary>
			/// Same rule as CmdBatchArrangeBaggage, applied to the store: an empty oper sends
			/// nothing and returns true.
			/// </summary>
			public static bool Go(LPCValue oper)
			{
				if (oper.AsArray.Count > 0)
				{
					Communicate.Send2GS("CMD_BATCH_ARRANGE_STORE", Operation.PackArgs("oper", oper));
				}
				return true;
			}
		}

		public class CmdBlackSmithAction
		{
			/// <summary>
			/// The string type is sent as cmd_name and its payload v as para, both inside one
			/// CMD_BLACKSMITH_ACTION request.
			/// </summary>
			public static bool Go(string type, LPCValue v)
			{
				Communicate.Send2GS("CMD_BLACKSMITH_ACTION", Operation.PackArgs("cmd_name", type, "para", v));
				return true;
			}
		}

		public class CmdBless
		{
			public static bool Go(int rank)
			{
				Communicate.Send2GS("CMD_BLESS", Operation.PackArgs("rank", rank));
				return true;
			}
		}

		public class CmdBuyActivityShopItem
		{
			/// <summary>
			/// id goes out under the key item_id, next to the shop type string.
			/// </summary>
			public static bool Go(int id, string type)
			{
				Communicate.Send2GS("CMD_BUY_ACTIVITY_SHOP_ITEM", Operation.PackArgs("item_id", id, "type", type));
				return true;
			}
		}

		public class CmdBuyAttributed
		{
			public static bool Go(int id)
			{
				Communicate.Send2GS("CMD_BUY_ATTRIBUTED", Operation.PackArgs("id", id));
				return true;
			}
		}

		public class CmdBuyChargeProperty
		{
			/// <summary>
			/// expect_price is the caller's expected price, sent with the amount and the
			/// destination pos.
			/// </summary>
			public static bool Go(string rid, int amount, int expect_price, string pos)
			{
				LPCValue para = Operation.PackArgs(
					"rid", rid,
					"amount", amount,
					"expect_price", expect_price,
					"pos", pos);
				Communicate.Send2GS("CMD_BUY_CHARGE_PROPERTY", para);
				return true;
			}
		}

		public class CmdBuyEnchantMaterial
		{
			public static bool Go(int num)
			{
				Communicate.Send2GS("CMD_BUY_ENCHANT_MATERIAL", Operation.PackArgs("num", num));
				return true;
			}
		}

		public class CmdBuyItem
		{
			/// <summary>
			/// Returns the Send2GS result rather than true.
			/// </summary>
			public static bool Go(int cookie, string type, int index)
			{
				LPCValue para = Operation.PackArgs("cookie", cookie, "type", type, "index", index);
				return Communicate.Send2GS("CMD_BUY_ITEM", para);
			}
		}

		public class CmdBuyPortrait
		{
			public static bool Go(int id)
			{
				LPCValue para = Operation.PackArgs("id", id);
				return Communicate.Send2GS("CMD_BUY_PORTRAIT", para);
			}
		}

		public class CmdBuyProperty
		{
			/// <summary>
			/// The caller's para mapping is nested under the key para of the outer mapping, named
			/// info here.
			/// </summary>
			public static bool Go(string rid, LPCValue para)
			{
				LPCValue info = Operation.PackArgs("rid", rid, "para", para);
				Communicate.Send2GS("CMD_BUY_PROPERTY", info);
				return true;
			}
		}

		public class CmdBuySkillBook
		{
			public static bool Go(string group_name)
			{
				LPCValue para = Operation.PackArgs("group_name", group_name);
				return Communicate.Send2GS("CMD_BUY_SKILL_BOOK", para);
			}
		}

		public class CmdBuySpesialTournamentStatus
		{
			/// <summary>
			/// status_id and is_auto are both ints. The method returns nothing.
			/// </summary>
			public static void Go(int status_id, int is_auto)
			{
				LPCValue para = Operation.PackArgs("status_id", status_id, "is_auto", is_auto);
				Communicate.Send2GS("CMD_BUY_SPECIAL_TOURNAMENT_STATUS", para);
			}
		}

		public class CmdBuyVigor
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_BUY_VIGOR", Operation.PackArgs());
				return true;
			}
		}

		public class CmdChangeSkillTactics
		{
			/// <summary>
			/// The tactics value goes out under the short key stac.
			/// </summary>
			public static bool Go(string rid, LPCValue stac)
			{
				Communicate.Send2GS("CMD_CHANGE_SKILL_TACTICS", Operation.PackArgs("rid", rid, "stac", stac));
				return true;
			}
		}

		public class CmdChangeTournamentFocusStatus
		{
			public static void Go(int focus)
			{
				LPCValue para = Operation.PackArgs("focus", focus);
				Communicate.Send2GS("CMD_CHANGE_TOURNAMENT_FOCUS_STATUS", para);
			}
		}

		public class CmdCharLineageExtract
		{
			public static bool Go(string target_rid, int lineage_id)
			{
				Communicate.Send2GS("CMD_CHAR_LINEAGE_EXTRACT", Operation.PackArgs("target_rid", target_rid, "lineage_id", lineage_id));
				return true;
			}
		}

		public class CmdCheckMobileAuth
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_CHECK_MOBILE_AUTH", Operation.PackArgs());
				return true;
			}
		}

		public class CmdChoiceGodRank
		{
			/// <summary>
			/// godRank is a string and is sent under god_rank.
			/// </summary>
			public static bool Go(string godRank)
			{
				LPCValue para = Operation.PackArgs("god_rank", godRank);
				return Communicate.Send2GS("CMD_CHOICE_GOD_RANK", para);
			}
		}

		public class CmdCombineLineage
		{
			public static bool Go(int lineage_id)
			{
				LPCValue para = Operation.PackArgs("lineage_id", lineage_id);
				return Communicate.Send2GS("CMD_COMBINE_LINEAGE", para);
			}
		}

		public class CmdComposeFruit
		{
			/// <summary>
			/// Takes a Rid object and sends only its GetRid string as fruit_rid, so rid must not be
			/// null.
			/// </summary>
			public static bool Go(Rid rid)
			{
				LPCValue para = Operation.PackArgs("fruit_rid", rid.GetRid());
				Communicate.Send2GS("CMD_COMPOSE_FRUIT", para);
				return true;
			}
		}

		public class CmdComposePet
		{
			/// <summary>
			/// classID is sent under the plain key id.
			/// </summary>
			public static bool Go(int classID)
			{
				LPCValue para = Operation.PackArgs("id", classID);
				Communicate.Send2GS("CMD_COMPOSE_PET", para);
				return true;
			}
		}

		public class CmdComposeSoulStone
		{
			public static bool Go(string rid)
			{
				return Communicate.Send2GS("CMD_COMPOSE_SOUL_STONE", Operation.PackArgs("rid", rid));
			}
		}

		public class CmdCorpsDonate
		{
			public static bool Go(int donate_type)
			{
				Communicate.Send2GS("CMD_CORPS_DONATE", Operation.PackArgs("donate_type", donate_type));
				return true;
			}
		}

		public class CmdCreateGang
		{
			public static bool Go(string name)
			{
				Communicate.Send2GS("CMD_CREATE_GANG", Operation.PackArgs("name", name));
				return true;
			}
		}

		public class CmdCrossArrangeTeam
		{
			public static bool Go(LPCValue arrange)
			{
				Communicate.Send2GS("CMD_CROSS_ARRANGE_TEAM", Operation.PackArgs("arrange", arrange));
				return true;
			}
		}

		public class CmdCrossBetOn
		{
			/// <summary>
			/// dist is a string, matching the dist value that CmdLogin reads from AccountInfo.
			/// </summary>
			public static bool Go(string dist)
			{
				Communicate.Send2GS("CMD_CROSS_BET_ON", Operation.PackArgs("dist", dist));
				return true;
			}
		}

		public class CmdCrossCancleLookOn
		{
			/// <summary>
			/// Sends an empty mapping, as do the other parameterless cross commands around it, and
			/// returns true whatever the send result.
			/// </summary>
			public static bool Go()
			{
				Communicate.Send2GS("CMD_CROSS_CANCLE_LOOK_ON", Operation.PackArgs());
				return true;
			}
		}

		public class CmdCrossCloseScene
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_CROSS_CLOSE_SCENE", Operation.PackArgs());
				return true;
			}
		}

		public class CmdCrossCombatLookOn
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_CROSS_COMBAT_LOOK_ON", Operation.PackArgs());
				return true;
			}
		}

		public class CmdCrossFetchBonus
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_CROSS_FETCH_BONUS", Operation.PackArgs());
				return true;
			}
		}

		public class CmdCrossGetBonusInfo
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_CROSS_GET_BONUS_INFO", Operation.PackArgs());
				return true;
			}
		}

		public class CmdCrossMarkLookOnDist
		{
			public static bool Go(string dist)
			{
				Communicate.Send2GS("CMD_CROSS_MARK_LOOK_ON_DIST", Operation.PackArgs("dist", dist));
				return true;
			}
		}

		public class CmdCrossOpenScene
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_CROSS_OPEN_SCENE", Operation.PackArgs());
				return true;
			}
		}

		public class CmdDecomposeSoulStone
		{
			/// <summary>
			/// amount defaults to 1 when the caller omits it. The Send2GS result is returned.
			/// </summary>
			public static bool Go(string rid, int amount = 1)
			{
				return Communicate.Send2GS("CMD_DECOMPOSE_SOUL_STONE", Operation.PackArgs("rid", rid, "amount", amount));
			}
		}

		public class CmdDeepenFaith
		{
			/// <summary>
			/// onekey becomes onekey_mode 1 or 0, because PackArgs does not convert bools.
			/// </summary>
			public static bool Go(int rank, bool onekey)
			{
				Communicate.Send2GS("CMD_DEEPEN_FAITH", Operation.PackArgs("rank", rank, "onekey_mode", onekey ? 1 : 0));
				return true;
			}
		}

		public class CmdDegradeBookLevel
		{
			public static bool Go(string book_rid)
			{
				Communicate.Send2GS("CMD_DEGRADE_BOOK_LEVEL", Operation.PackArgs("book_rid", book_rid));
				return true;
			}
		}

		public class CmdDegradeDevilLevel
		{
			/// <summary>
			/// The equipment rid is sent under equip_rid for the devil equipment degrade command.
			/// </summary>
			public static bool Go(string equip_rid)
			{
				Communicate.Send2GS("CMD_DEGRADE_DEVIL_EQUIP", Operation.PackArgs("equip_rid", equip_rid));
				return true;
			}
		}

		public class CmdDismissGang
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_DISMISS_GANG", Operation.PackArgs());
				return true;
			}
		}

		public class CmdDoComment
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_DO_COMMENT", Operation.PackArgs());
				return true;
			}
		}

		public class Cmd_do_evocation
		{
			/// <summary>
			/// Sends CMD_DO_EVOCATION with only attrib. CmdDoEvocationNew sends a separate command
			/// that also carries fast_mode and returns the send result.
			/// </summary>
			public static bool Go(string attrib)
			{
				LPCValue para = Operation.PackArgs("attrib", attrib);
				Communicate.Send2GS("CMD_DO_EVOCATION", para);
				return true;
			}
		}

		public class CmdDoEvocationNew
		{
			public static bool Go(string attrib, int fast_mode)
			{
				return Communicate.Send2GS("CMD_DO_EVOCATION_NEW", Operation.PackArgs("attrib", attrib, "fast_mode", fast_mode));
			}
		}

		public class CmdDoImmolate
		{
			public static bool Go(int rank)
			{
				Communicate.Send2GS("CMD_DO_IMMOLATE", Operation.PackArgs("rank", rank));
				return true;
			}
		}

		public class CmdDoJigsawBonus
		{
			public static bool Go(int suit_id)
			{
				LPCValue para = Operation.PackArgs("suit_id", suit_id);
				Communicate.Send2GS("CMD_DO_JIGSAW_BONUS", para);
				return true;
			}
		}

		public class CmdDoMobileAuthBonus
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_DO_MOBILE_AUTH_BONUS", Operation.PackArgs());
				return true;
			}
		}

		public class CmdDoSignInBonus
		{
			/// <summary>
			/// The sign-in type string is the only argument. Nothing is returned.
			/// </summary>
			public static void Go(string type)
			{
				Communicate.Send2GS("CMD_DO_SIGN_IN_BONUS", Operation.PackArgs("type", type));
			}
		}

		public class CmdDowngradeGodEquip
		{
			/// <summary>
			/// Identifies the god equipment by an int id, unlike the rid-based equipment commands.
			/// </summary>
			public static bool Go(int god_equip_id)
			{
				Communicate.Send2GS("CMD_DEGRADE_GOD_EQUIP", Operation.PackArgs("god_equip_id", god_equip_id));
				return true;
			}
		}

		public class CmdDrop
		{
			public static bool Go(string rid, int amount)
			{
				LPCValue para = Operation.PackArgs("rid", rid, "amount", amount);
				Communicate.Send2GS("CMD_DROP", para);
				return true;
			}
		}

		public class CmdDuelEnter
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_DUEL_ENTER", Operation.PackArgs());
				return true;
			}
		}

		public class CmdDuelFetchBonus
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_DUEL_FETCH_BONUS", Operation.PackArgs());
				return true;
			}
		}

		public class CmdDuelFight
		{
			/// <summary>
			/// assure is an int flag sent with the duel request.
			/// </summary>
			public static bool Go(int assure)
			{
				Communicate.Send2GS("CMD_DUEL_FIGHT", Operation.PackArgs("assure", assure));
				return true;
			}
		}

		public class CmdDuelOpenBox
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_DUEL_OPEN_BOX", Operation.PackArgs());
				return true;
			}
		}

		public class CmdDuelQueryBonus
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_DUEL_QUERY_BONUS", Operation.PackArgs());
				return true;
			}
		}

		public class CmdDuelQuit
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_DUEL_QUIT", Operation.PackArgs());
				return true;
			}
		}

		public class CmdDuelTop
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_DUEL_TOP", Operation.PackArgs());
				return true;
			}
		}

		public class CmdEmbattle
		{
			public static bool Go(string target_rid, int pos)
			{
				LPCValue para = Operation.PackArgs("target_rid", target_rid, "pos", pos);
				Communicate.Send2GS("CMD_EMBATTLE", para);
				return true;
			}
		}

		public class CmdEnchantGamble
		{
			public static bool Go(string type)
			{
				Communicate.Send2GS("CMD_ENCHANT_GAMBLE", Operation.PackArgs("type", type));
				return true;
			}
		}

		public class CmdEnterInstance
		{
			public static bool Go(string name)
			{
				LPCValue para = Operation.PackArgs("instance_name", name);
				Communicate.Send2GS("CMD_ENTER_INSTANCE", para);
				return true;
			}
		}

		public class CmdEnterRoom
		{
			/// <summary>
			/// Sends first and then records the exit tag through NewBie.RecordNewbieOp, so the
			/// newbie record is made even if the send failed.
			/// </summary>
			public static bool Go(string exitTag)
			{
				App.log.Trace("CmdEnterRoom.cs", "请求进入房间：{0}", exitTag);
				Communicate.Send2GS("CMD_ENTER_ROOM", Operation.PackArgs("exit_tag", exitTag));
				NewBie.RecordNewbieOp("EnterRoom", exitTag);
				return true;
			}
		}

		public class CmdEnterTaskInstance
		{
			public static bool Go(string type, int step)
			{
				LPCValue para = Operation.PackArgs("type", type, "step", step);
				Communicate.Send2GS("CMD_ENTER_TASK_INSTANCE", para);
				return true;
			}
		}

		public class CmdEquip
		{
			public static bool Go(string item_rid, string target_rid, string pos)
			{
				LPCValue para = Operation.PackArgs("item_rid", item_rid, "target_rid", target_rid, "pos", pos);
				Communicate.Send2GS("CMD_EQUIP", para);
				return true;
			}
		}

		public class CmdErrorLog
		{
			/// <summary>
			/// Sends a client-side log text to the GS. No length limit is applied here.
			/// </summary>
			public static bool Go(string log)
			{
				LPCValue para = Operation.PackArgs("log", log);
				Communicate.Send2GS("CMD_ERROR_LOG", para);
				return true;
			}
		}

		public class CmdExSkillBookDecompose
		{
			public static bool Go(string book_rid)
			{
				LPCValue para = Operation.PackArgs("book_rid", book_rid);
				return Communicate.Send2GS("CMD_EX_SKILL_BOOK_DECOMPOSE", para);
			}
		}

		public class CmdExchangeCoin
		{
			public static bool Go(int amount)
			{
				Communicate.Send2GS("CMD_EXCHANGE_COIN", Operation.PackArgs("amount", amount));
				return true;
			}
		}

		public class CmdExplore
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_EXPLORE", Operation.PackArgs());
				return true;
			}
		}

		public class CmdExpressGetList
		{
			/// <summary>
			/// Builds a fixed sort order: an array holding one [send_time, desc] pair. The cookie
			/// is start and count written side by side without a separator; for example, start 0
			/// and count 20 give "020". It is stored with ExpressM.SetCookie before sending.
			/// </summary>
			public static bool Go(int start, int count, LPCValue cond)
			{
				LPCValue orderItem = LPCValueFactory.CreateArray();
				orderItem.AsArray.Add(LPCValueFactory.Create("send_time"));
				orderItem.AsArray.Add(LPCValueFactory.Create("desc"));
				LPCValue order = LPCValueFactory.CreateArray();
				order.AsArray.Add(orderItem);
				string cookie = string.Format("{0}{1}", start, count);
				ExpressM.SetCookie(cookie);
				Communicate.Send2GS("CMD_EXPRESS_GET_LIST", Operation.PackArgs(
					"cookie", cookie,
					"start", start,
					"count", count,
					"cond", cond,
					"order", order));
				return true;
			}
		}

		public class CmdExpressRead
		{
			public static bool Go(string express_rid)
			{
				Communicate.Send2GS("CMD_EXPRESS_READ", Operation.PackArgs("express_rid", express_rid));
				return true;
			}
		}

		public class CmdExpressRemove
		{
			/// <summary>
			/// Destroys the local express object first, if one is found, and sends the remove
			/// request even when no local object exists.
			/// </summary>
			public static bool Go(string express_rid)
			{
				Property express = Rid.FindObjectByRid(express_rid);
				if (express != null)
				{
					express.Destroy();
				}
				Communicate.Send2GS("CMD_EXPRESS_REMOVE", Operation.PackArgs("express_rid", express_rid));
				return true;
			}
		}

		public class CmdExpressTakeProperty
		{
			/// <summary>
			/// property_rid is sent under the key property, not property_rid.
			/// </summary>
			public static bool Go(string express_rid, string property_rid)
			{
				Communicate.Send2GS("CMD_EXPRESS_TAKE_PROPERTY", Operation.PackArgs("express_rid", express_rid, "property", property_rid));
				return true;
			}
		}

		public class CmdExtendLibrary
		{
			/// <summary>
			/// The style parameter is sent under the key type.
			/// </summary>
			public static bool Go(int floorNum, string style)
			{
				LPCValue para = Operation.PackArgs("floor_num", floorNum, "type", style);
				return Communicate.Send2GS("CMD_EXTEND_LIBRARY", para);
			}
		}

		public class CmdExtractSkillFromRecruitPanel
		{
			public static bool Go(int petId, int skillId)
			{
				LPCValue para = Operation.PackArgs("pet_id", petId, "skill_id", skillId);
				return Communicate.Send2GS("CMD_EXTRACT_SKILL_FROM_RECRUIT_PANEL", para);
			}
		}

		public class CmdFbInviteFriendBonus
		{
			/// <summary>
			/// The cookie is the current server time. encryption is the md5 of the player rid, the
			/// fb_invite attribute, the cookie and a fixed suffix joined in that order by string
			/// concatenation, so changing the order changes the digest. ME.user must be set. The
			/// cookie is sent in the clear next to the digest.
			/// </summary>
			public static bool Go()
			{
				int cookie = Communicate.ServerTime;
				string encryption = WebUrlM.md5(ME.GetRid() + ME.user.QueryAttrib("fb_invite") + cookie + "INVITE_FRIEND_BONUS_SALT");
				LPCValue para = Operation.PackArgs("cookie", cookie, "encryption", encryption);
				Communicate.Send2GS("CMD_FB_INVITE_FRIEND_BONUS", para);
				return true;
			}
		}

		public class CmdFbShareBonus
		{
			/// <summary>
			/// Same scheme as CmdFbInviteFriendBonus, but with the fb_share attribute and a
			/// different suffix. chapterName is sent but is not part of the digest.
			/// </summary>
			public static bool Go(string chapterName)
			{
				int cookie = Communicate.ServerTime;
				string encryption = WebUrlM.md5(ME.GetRid() + ME.user.QueryAttrib("fb_share") + cookie + "SHARE_BONUS_SALT");
				LPCValue para = Operation.PackArgs("chapter_name", chapterName, "cookie", cookie, "encryption", encryption);
				Communicate.Send2GS("CMD_FB_SHARE_BONUS", para);
				return true;
			}
		}

		public class CmdFetchAbyssFirstkillBonus
		{
			public static bool Go(int step)
			{
				LPCValue para = Operation.PackArgs("step", step);
				return Communicate.Send2GS("CMD_FETCH_ABYSS_FIRSTKILL_BONUS", para);
			}
		}

		public class CmdFetchChopBonus
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_FETCH_CHOP_BONUS", para);
			}
		}

		public class CmdFetchCrystalGift
		{
			public static bool Go(int id)
			{
				LPCValue para = Operation.PackArgs("id", id);
				return Communicate.Send2GS("CMD_FETCH_CRYSTAL_GIFT", para);
			}
		}

		public class CmdFetchDailyBonus
		{
			/// <summary>
			/// Sends the ONEKEY form of the daily bonus command with no arguments and returns the
			/// send result.
			/// </summary>
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_FETCH_DAILY_ONEKEY_BONUS", para);
			}
		}

		public class CmdFetchDailyChargeBonus
		{
			public static bool Go(int index)
			{
				LPCValue para = Operation.PackArgs("index", index);
				return Communicate.Send2GS("CMD_FETCH_DAILY_CHARGE_BONUS", para);
			}
		}

		public class CmdFetchDailyTaskBonus
		{
			public static bool Go(string type, int id)
			{
				LPCValue para = Operation.PackArgs("type", type, "id", id);
				return Communicate.Send2GS("CMD_FETCH_DAILY_TASK_BONUS", para);
			}
		}

		public class CmdFetchFirstChargeBonus
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_FETCH_FIRST_CHARGE_BONUS", Operation.PackArgs());
				return true;
			}
		}

		public class CmdFetchGemInvestmentDailyRebate
		{
			/// <summary>
			/// All three values are ints and are sent together under their own names.
			/// </summary>
			public static bool Go(int daily_rebate, int final_bonus, int step)
			{
				LPCValue para = Operation.PackArgs("daily_rebate", daily_rebate, "final_bonus", final_bonus, "step", step);
				return Communicate.Send2GS("CMD_FETCH_GEM_INVESTMENT_DAILY_REBATES", para);
			}
		}

		public class CmdFetchLadderBonus
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_FETCH_LADDER_BONUS", para);
			}
		}

		public class CmdFetchMidautumnBonus
		{
			// The step sent: 0 buys, 1 fetches the reward, as CmdFetchValentineBonus is used.
			public enum Type
			{
				Buy = 0,
				Reward = 1,
			}

			/// <summary>
			/// Go takes a plain int, so callers cast Type values; for example, (int)Type.Reward
			/// gives 1.
			/// </summary>
			public static bool Go(int step)
			{
				Communicate.Send2GS("CMD_FETCH_MIDAUTUMN_BONUS", Operation.PackArgs("step", step));
				return true;
			}
		}

		public class CmdFetchMoorBonus
		{
			public static bool Go(int index)
			{
				Communicate.Send2GS("CMD_FETCH_MOOR_BONUS", Operation.PackArgs("index", index));
				return true;
			}
		}

		public class CmdFetchNewCharBonus
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_FETCH_NEW_CHAR_BONUS", para);
			}
		}

		public class CmdFetchPetData
		{
			public static bool Go(int id)
			{
				LPCValue para = Operation.PackArgs("id", id);
				return Communicate.Send2GS("CMD_FETCH_PET_DATA", para);
			}
		}

		public class CmdFetchQQBonus
		{
			public static bool Go(string type)
			{
				Communicate.Send2GS("CMD_FETCH_QQ_BONUS", Operation.PackArgs("type", type));
				return true;
			}
		}

		public class CmdFetchRebateActivity
		{
			/// <summary>
			/// The request is CMD_FETCH_COST_REBATE_BONUS with an empty mapping.
			/// </summary>
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_FETCH_COST_REBATE_BONUS", para);
			}
		}

		public class CmdFetchShopList
		{
			public static bool Go(string type)
			{
				LPCValue para = Operation.PackArgs("type", type);
				return Communicate.Send2GS("CMD_FETCH_SHOP_LIST", para);
			}
		}

		public class CmdFetchTournamentBonus
		{
			public static void Go()
			{
				LPCValue para = Operation.PackArgs();
				Communicate.Send2GS("CMD_FETCH_TOURNAMENT_BONUS", para);
			}
		}

		public class CmdFetchValentineBonus
		{
			public static bool Go(int step)
			{
				Communicate.Send2GS("CMD_FETCH_VALENTINE_BONUS", Operation.PackArgs("step", step));
				return true;
			}
		}

		public class CmdFetchVipFeedback
		{
			public static bool Go(int id)
			{
				LPCValue para = Operation.PackArgs("id", id);
				return Communicate.Send2GS("CMD_FETCH_VIP_FEEDBACK", para);
			}
		}

		public class CmdFetchWantedBonus
		{
			public static bool Go(int id)
			{
				LPCValue para = Operation.PackArgs("id", id);
				return Communicate.Send2GS("CMD_FETCH_WANTED_BONUS", para);
			}
		}

		public class CmdFetchWeeklyReturnGift
		{
			/// <summary>
			/// pid is sent under the key id.
			/// </summary>
			public static bool Go(int pid)
			{
				return Communicate.Send2GS("CMD_FETCH_WEEKLY_RETURN_GIFT", Operation.PackArgs("id", pid));
			}
		}

		public class CmdFinishHumanInvade
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_FINISH_HUMAN_INVADE", Operation.PackArgs());
				return true;
			}
		}

		public class CmdFinishWorldBoss
		{
			public static void Go()
			{
				Communicate.Send2GS("CMD_FINISH_WORLD_BOSS", Operation.PackArgs());
			}
		}

		public class CmdFormationExchange
		{
			public static bool Go(string src_rid, string dst_rid)
			{
				LPCValue para = Operation.PackArgs("src_rid", src_rid, "dst_rid", dst_rid);
				Communicate.Send2GS("CMD_FORMATION_EXCHANGE", para);
				return true;
			}
		}

		/// <summary>
		/// Holds two requests. Do sends a gift type to a friend with CMD_GIFT_GIVING; Go sends
		/// CMD_GET_GIFT for a friend. Both identify the friend under friend_opp.
		/// </summary>
		public class CmdFriendFeedBack
		{
			public static bool Do(int type, string rid)
			{
				LPCValue para = Operation.PackArgs("gift_type", type, "friend_opp", rid);
				return Communicate.Send2GS("CMD_GIFT_GIVING", para);
			}

			public static bool Go(string rid)
			{
				LPCValue para = Operation.PackArgs("friend_opp", rid);
				return Communicate.Send2GS("CMD_GET_GIFT", para);
			}
		}

		/// <summary>
		/// These friend classes use Do rather than Go and return the Send2GS result.
		/// </summary>
		public class CmdFriendGetList
		{
			public static bool Do()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_FRIEND_GET_LIST", para);
			}
		}

		public class CmdFriendGetNearbyStranger
		{
			public static bool Do()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_FRIEND_GET_NEARBY_STRANGER", para);
			}
		}

		public class CmdFriendReject
		{
			public static bool Do(string rid)
			{
				LPCValue para = Operation.PackArgs("rid", rid);
				return Communicate.Send2GS("CMD_FRIEND_REJECT", para);
			}
		}

		public class CmdFriendRemove
		{
			public static bool Do(string rid)
			{
				LPCValue para = Operation.PackArgs("rid", rid);
				return Communicate.Send2GS("CMD_FRIEND_REMOVE", para);
			}
		}

		public class CmdFriendRequestAgree
		{
			public static bool Do(string rid)
			{
				LPCValue para = Operation.PackArgs("rid", rid);
				return Communicate.Send2GS("CMD_FRIEND_REQUEST_AGREE", para);
			}
		}

		public class CmdFriendSearchTarget
		{
			public static bool Do(string target)
			{
				LPCValue para = Operation.PackArgs("target", target);
				return Communicate.Send2GS("CMD_FRIEND_SEARCH_TARGET", para);
			}
		}

		public class CmdFriendSendMessage
		{
			public static bool Do(string rid, string content)
			{
				LPCValue para = Operation.PackArgs("rid", rid, "content", content);
				return Communicate.Send2GS("CMD_FRIEND_SEND_MESSAGE", para);
			}
		}

		public class CmdFriendSendRequest
		{
			public static bool Do(string rid)
			{
				LPCValue para = Operation.PackArgs("rid", rid);
				return Communicate.Send2GS("CMD_FRIEND_SEND_REQUEST", para);
			}
		}

		public class CmdGambleChoose
		{
			/// <summary>
			/// mode is sent under gem_mode.
			/// </summary>
			public static bool Do(int mode)
			{
				LPCValue para = Operation.PackArgs("gem_mode", mode);
				return Communicate.Send2GS("CMD_GAMBLE_CHOOSE", para);
			}
		}

		public class CmdGambleFinish
		{
			public static bool Do()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_GAMBLE_FINISH", para);
			}
		}

		public class CmdGangGamble
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_GANG_GAMBLE", Operation.PackArgs());
				return true;
			}
		}

		public class CmdGetActivityBoxBonus
		{
			/// <summary>
			/// The activity box id is sent under box_id, next to activity_name.
			/// </summary>
			public static bool Go(string activityName, int id)
			{
				Communicate.Send2GS("CMD_GET_ACTIVITY_BOX_BONUS", Operation.PackArgs("activity_name", activityName, "box_id", id));
				return true;
			}
		}

		public class CmdGetAllUserCompensate
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_GET_ALL_USER_COMPENSATE", Operation.PackArgs());
				return true;
			}
		}

		public class CmdGetComposePet
		{
			public static bool Go(int id)
			{
				Communicate.Send2GS("CMD_GET_COMPOSE_PET", Operation.PackArgs("id", id));
				return true;
			}
		}

		public class CmdGetCostTopBonus
		{
			public static bool Go(int bonus_id)
			{
				return Communicate.Send2GS("CMD_GET_COST_TOP_BONUS", Operation.PackArgs("bonus_id", bonus_id));
			}
		}

		public class CmdGetCostTopInfo
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_GET_COST_TOP_INFO", Operation.PackArgs());
				return true;
			}
		}

		public class CmdGetExitMenu
		{
			/// <summary>
			/// Uses Do. rno and exit_index identify the room exit whose menu is requested.
			/// </summary>
			public static bool Do(int rno, int exit_index)
			{
				LPCValue para = Operation.PackArgs("rno", rno, "exit_index", exit_index);
				return Communicate.Send2GS("CMD_GET_EXIT_MENU", para);
			}
		}

		public class CmdGetExtendLibraryBonus
		{
			public static bool Go(int index)
			{
				LPCValue para = Operation.PackArgs("index", index);
				return Communicate.Send2GS("CMD_GET_EXTEND_LIBRARY_BONUS", para);
			}
		}

		public class CmdGetGangLog
		{
			/// <summary>
			/// The cookie is the fixed number 131 here. start and amount are passed unchecked.
			/// </summary>
			public static bool Go(int start, int amount)
			{
				LPCValue para = Operation.PackArgs("cookie", 131, "start", start, "amount", amount);
				Communicate.Send2GS("CMD_GET_GANG_LOG", para);
				return true;
			}
		}

		public class CmdGetGemCompensate
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_GET_GEM_COMPENSATE", Operation.PackArgs());
				return true;
			}
		}

		public class CmdGetGemReturn
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_GET_GEM_RETURN", para);
			}
		}

		public class CmdGetGemReturnInfo
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_GET_GEM_RETURN_INFO", para);
			}
		}

		public class CmdGetGodKingdomLog
		{
			public static bool Go()
			{
				return Communicate.Send2GS("CMD_GET_GOD_KINGDOM_LOG", Operation.PackArgs());
			}
		}

		public class CmdGetGroupList
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_GET_GROUP_LIST", Operation.PackArgs());
				return true;
			}
		}

		public class CmdGetGroupMemberList
		{
			/// <summary>
			/// condition must already be an LPCValue. start and limit are ints forwarded as given.
			/// </summary>
			public static bool Go(LPCValue condition, int start, int limit)
			{
				LPCValue para = Operation.PackArgs("condition", condition, "start", start, "limit", limit);
				Communicate.Send2GS("CMD_GET_GROUP_MEMBER_LIST", para);
				return true;
			}
		}

		public class CmdGetGroupRequest
		{
			/// <summary>
			/// from_to is a single string argument, sent under the same key.
			/// </summary>
			public static bool Go(string from_to)
			{
				LPCValue para = Operation.PackArgs("from_to", from_to);
				return Communicate.Send2GS("CMD_GET_GROUP_REQUEST", para);
			}
		}

		public class CmdGetLoginBonus
		{
			public static bool Go()
			{
				return Communicate.Send2GS("CMD_GET_LOGIN_BONUS", Operation.PackArgs());
			}
		}

		public class CmdGetOnlineBonus
		{
			public static bool Go(int stepId)
			{
				LPCValue para = Operation.PackArgs("step", stepId);
				return Communicate.Send2GS("CMD_GET_ONLINE_BONUS", para);
			}
		}

		public class CmdGetOnsellActivityShopItems
		{
			public static void Go()
			{
				LPCValue para = Operation.PackArgs();
				Communicate.Send2GS("CMD_GET_ONSELL_ACTIVITY_SHOP_ITEMS", para);
			}
		}

		public class CmdGetResistHumanInvadeInfo
		{
			public static bool Go()
			{
				return Communicate.Send2GS("CMD_GET_RESIST_HUMAN_INVADE_INFO", Operation.PackArgs());
			}
		}

		public class CmdGetSevenDaysTaskBonus
		{
			public static bool Go()
			{
				return Communicate.Send2GS("CMD_GET_SEVEN_DAYS_TASK_BONUS", Operation.PackArgs());
			}
		}

		public class CmdGetShopPointBonus
		{
			public static bool Go(int bonus_id, int id)
			{
				return Communicate.Send2GS("CMD_GET_SHOP_POINT_BONUS", Operation.PackArgs("bonus_id", bonus_id, "id", id));
			}
		}

		public class CmdGetShopPointInfo
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_GET_SHOP_POINT_INFO", Operation.PackArgs());
				return true;
			}
		}

		public class CmdGetTagContent
		{
			public static void Go(string tag)
			{
				LPCValue para = Operation.PackArgs("tag", tag);
				Communicate.Send2GS("CMD_GET_TAG_CONTENT", para);
			}
		}

		public class CmdGetTop
		{
			/// <summary>
			/// The top-list type string is the only argument. Nothing is returned.
			/// </summary>
			public static void Go(string type)
			{
				LPCValue para = Operation.PackArgs("type", type);
				Communicate.Send2GS("CMD_GET_TOP", para);
			}
		}

		public class CmdGetTopTargetInfo
		{
			public static bool Go(string rid, string type)
			{
				LPCValue para = Operation.PackArgs("rid", rid, "type", type);
				return Communicate.Send2GS("CMD_GET_TOP_TARGET_INFO", para);
			}
		}

		public class CmdGetTotemBonus
		{
			/// <summary>
			/// The rid goes out as target_rid and pos names the totem position.
			/// </summary>
			public static bool Go(string rid, string pos)
			{
				LPCValue para = Operation.PackArgs("target_rid", rid, "pos", pos);
				Communicate.Send2GS("CMD_GET_TOTEM_BONUS", para);
				return true;
			}
		}

		public class CmdGetUserCompensate
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_GET_USER_COMPENSATE", Operation.PackArgs());
				return true;
			}
		}

		public class CmdGetVipBonus
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_GET_VIP_BONUS", para);
			}
		}

		public class CmdGetWorldBossBonus
		{
			/// <summary>
			/// bossId is sent under boss_id. Nothing is returned.
			/// </summary>
			public static void Go(int bossId)
			{
				Communicate.Send2GS("CMD_GET_WORLD_BOSS_BONUS", Operation.PackArgs("boss_id", bossId));
			}
		}

		public class CmdGetWorldBossInfo
		{
			public static void Go()
			{
				Communicate.Send2GS("CMD_GET_WORLD_BOSS_INFO", Operation.PackArgs());
			}
		}

		public class CmdGetWorldCupBonus
		{
			public static void Go()
			{
				LPCValue para = Operation.PackArgs();
				Communicate.Send2GS("CMD_GET_WORLD_CUP_BONUS", para);
			}
		}

		public class CmdGetWorldCupInfo
		{
			public static void Go()
			{
				Communicate.Send2GS("CMD_GET_WORLD_CUP_INFO", Operation.PackArgs());
			}
		}

		public class CmdGiftOracle
		{
			public static bool Go()
			{
				return Communicate.Send2GS("CMD_GIFT_ORACLE", Operation.PackArgs());
			}
		}

		public class CmdGiveupCombat
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_GIVEUP_COMBAT", Operation.PackArgs());
				return true;
			}
		}

		public class CmdGodEquip
		{
			public static bool Go(string equip_rid)
			{
				Communicate.Send2GS("CMD_GOD_EQUIP", Operation.PackArgs("equip_rid", equip_rid));
				return true;
			}
		}

		public class CmdGroupInfo
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_GET_GROUP_INFO", para);
			}
		}

		public class CmdGroupShop
		{
			/// <summary>
			/// The request is CMD_BUY_GANG_STALL_PROPERTY, keyed by property_type.
			/// </summary>
			public static bool Go(string property_type)
			{
				LPCValue para = Operation.PackArgs("property_type", property_type);
				return Communicate.Send2GS("CMD_BUY_GANG_STALL_PROPERTY", para);
			}
		}

		public class CmdHearten
		{
			public static void Go()
			{
				Communicate.Send2GS("CMD_HEARTEN", Operation.PackArgs());
			}
		}

		public class CmdInputBillingCard
		{
			public static bool Go(string card_no, int card_type)
			{
				LPCValue para = Operation.PackArgs("card_no", card_no, "card_type", card_type);
				return Communicate.Send2GS("CMD_INPUT_BILLING_CARD", para);
			}
		}

		public class CmdInputCommand
		{
			/// <summary>
			/// Requires a non-empty sourceRid and a fighter known to CombatM; either failure
			/// returns false without sending. On success it clears wait_input on the fighter and
			/// sends the current combat rid from CombatM with the source, target, action and para.
			/// </summary>
			public static bool Go(string sourceRid, string targetRid, int action, string para)
			{
				if (string.IsNullOrEmpty(sourceRid))
				{
					return false;
				}
				Property fighter = CombatM.GetFighter(sourceRid);
				if (fighter == null)
				{
					App.log.Print("没有找到控制对象，无法操作。");
					return false;
				}
				// wait_input is removed before the request goes out and stays removed even if the
				// send fails.
				fighter.dbase.Delete("wait_input");
				App.log.Print("你控制({0})对目标{1}进行({2}/{3})操作", fighter.GetName(), targetRid, action, para);
				LPCValue info = Operation.PackArgs(
					"combat_rid", CombatM.GetRid(),
					"source_rid", sourceRid,
					"target_rid", targetRid,
					"action", action,
					"para", para);
				Communicate.Send2GS("CMD_INPUT_COMMAND", info);
				return true;
			}
		}

		public class CmdInstaceBonus
		{
			/// <summary>
			/// step is a string here, not an int. The request is CMD_FETCH_INSTANCE_FINAL_BONUS.
			/// </summary>
			public static bool Go(string instanceName, string step)
			{
				Communicate.Send2GS("CMD_FETCH_INSTANCE_FINAL_BONUS", Operation.PackArgs("instance_name", instanceName, "step", step));
				return true;
			}
		}

		public class CmdInstanceGroupBonus
		{
			/// <summary>
			/// instanceName is sent under group_name for the group final bonus.
			/// </summary>
			public static bool Go(string instanceName, string step)
			{
				Communicate.Send2GS("CMD_FETCH_INSTANCE_GROUP_FINAL_BONUS", Operation.PackArgs("group_name", instanceName, "step", step));
				return true;
			}
		}

		public class CmdInstanceMopUp
		{
			public static bool Go(string name)
			{
				LPCValue para = Operation.PackArgs("instance_name", name);
				Communicate.Send2GS("CMD_INSTANCE_MOP_UP", para);
				return true;
			}
		}

		public class CmdInstancePlunder
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_INSTANCE_PLUNDER", Operation.PackArgs());
				return true;
			}
		}

		public class CmdInstanceTeleport
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_INSTANCE_TELEPORT", Operation.PackArgs());
				return true;
			}
		}

		public class CmdInvestGem
		{
			public static void Go(int step)
			{
				LPCValue para = Operation.PackArgs("step", step);
				Communicate.Send2GS("CMD_INVEST_GEM", para);
			}
		}

		public class CmdLadderFight
		{
			/// <summary>
			/// The target rid is sent under the key target.
			/// </summary>
			public static void Go(string target_rid)
			{
				LPCValue para = Operation.PackArgs("target", target_rid);
				Communicate.Send2GS("CMD_LADDER_FIGHT", para);
			}
		}

		public class CmdLeaveInstance
		{
			/// <summary>
			/// toCity defaults to false and is sent as to_city 0 or 1.
			/// </summary>
			public static bool Go(int rno, bool toCity = false)
			{
				Communicate.Send2GS("CMD_LEAVE_INSTANCE", Operation.PackArgs("rno", rno, "to_city", toCity ? 1 : 0));
				return true;
			}
		}

		public class CmdLeftGroup
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_LEFT_GROUP", para);
			}
		}

		public class CmdLightUserGodFire
		{
			public static bool Go()
			{
				return Communicate.Send2GS("CMD_LIGHT_USER_GOD_FIRE", Operation.PackArgs());
			}
		}

		public class CmdLineageExtract
		{
			/// <summary>
			/// The parameter named target_rid is an int and is sent under id.
			/// </summary>
			public static bool Go(int target_rid)
			{
				LPCValue para = Operation.PackArgs("id", target_rid);
				Communicate.Send2GS("CMD_LINEAGE_EXTRACT", para);
				return true;
			}
		}

		public class CmdMarkViewed
		{
			public static bool Go(LPCValue item_list)
			{
				Communicate.Send2GS("CMD_MARK_VIEWED", Operation.PackArgs("item_list", item_list));
				return true;
			}
		}

		public class CmdMiracleFaithBonus
		{
			public static bool Go(int rank)
			{
				Communicate.Send2GS("CMD_MIRACLE_FAITH_BONUS", Operation.PackArgs("rank", rank));
				return true;
			}
		}

		public class CmdMiracleImmolateBonus
		{
			public static bool Go(int rank)
			{
				Communicate.Send2GS("CMD_MIRACLE_IMMOLATE_BONUS", Operation.PackArgs("rank", rank));
				return true;
			}
		}

		/// <summary>
		/// The Mission classes send LOOP_TASK commands: commit sends FINISH, give-up GIVEUP,
		/// receive ASSIGN, recover RESET_TIMES and refresh REFRESH.
		/// </summary>
		public class CmdMissionCommit
		{
			public static void Go(int taskId)
			{
				LPCValue para = Operation.PackArgs("task_id", taskId);
				Communicate.Send2GS("CMD_LOOP_TASK_FINISH", para);
			}
		}

		public class CmdMissionGiveUp
		{
			public static void Go(int taskId)
			{
				LPCValue para = Operation.PackArgs("task_id", taskId);
				Communicate.Send2GS("CMD_LOOP_TASK_GIVEUP", para);
			}
		}

		public class CmdMissionReceive
		{
			public static void Go(int taskId)
			{
				LPCValue para = Operation.PackArgs("task_id", taskId);
				Communicate.Send2GS("CMD_LOOP_TASK_ASSIGN", para);
			}
		}

		public class CmdMissionRecover
		{
			public static void Go()
			{
				LPCValue para = Operation.PackArgs();
				Communicate.Send2GS("CMD_LOOP_TASK_RESET_TIMES", para);
			}
		}

		public class CmdMissionRefresh
		{
			public static void Go()
			{
				LPCValue para = Operation.PackArgs();
				Communicate.Send2GS("CMD_LOOP_TASK_REFRESH", para);
			}
		}

		public class CmdMoorExplore
		{
			public static void Go()
			{
				LPCValue para = Operation.PackArgs();
				Communicate.Send2GS("CMD_MOOR_EXPLORE", para);
			}
		}

		public class CmdMoveTo
		{
			/// <summary>
			/// steps and extra must be LPCValues. tick is an int passed as given, and extra goes
			/// out under extra_data.
			/// </summary>
			public static bool Go(LPCValue steps, int direction, int tick, LPCValue extra)
			{
				LPCValue para = Operation.PackArgs("steps", steps, "direction", direction, "tick", tick, "extra_data", extra);
				Communicate.Send2GS("CMD_MOVE_TO", para);
				return true;
			}
		}

		public class CmdNewbieChangeState
		{
			public static bool Go(int state)
			{
				LPCValue para = Operation.PackArgs("state", state);
				Communicate.Send2GS("CMD_NEWBIE_CHANGE_STATE", para);
				return true;
			}
		}

		public class CmdNormalStore
		{
			public static bool Go(string property_rid, string to_pos)
			{
				LPCValue para = Operation.PackArgs("property_rid", property_rid, "to_pos", to_pos);
				Communicate.Send2GS("CMD_NORMAL_STORE", para);
				return true;
			}
		}

		public class CmdNormalTake
		{
			public static bool Go(string property_rid, string to_pos)
			{
				LPCValue para = Operation.PackArgs("property_rid", property_rid, "to_pos", to_pos);
				Communicate.Send2GS("CMD_NORMAL_TAKE", para);
				return true;
			}
		}

		public class CmdNotifyEnterInstance
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_NOTIFY_ENTER_INSTANCE", para);
			}
		}

		public class CmdOpActivityFetchBonus
		{
			public static bool Go(int event_id, int detail_id)
			{
				LPCValue para = Operation.PackArgs("event_id", event_id, "detail_id", detail_id);
				Communicate.Send2GS("CMD_OP_ACTIVITY_FETCH_BONUS", para);
				return true;
			}
		}

		public class CmdOpenMarket
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_OPEN_MARKET", para);
			}
		}

		public class CmdOperPetSkill
		{
			/// <summary>
			/// upgrade is the operation type string and petId is a rid string; they are sent as
			/// oper_type and pet_rid.
			/// </summary>
			public static bool Go(string upgrade, string petId, int skillId)
			{
				LPCValue para = Operation.PackArgs("oper_type", upgrade, "pet_rid", petId, "skill_id", skillId);
				return Communicate.Send2GS("CMD_OPER_PET_SKILL", para);
			}
		}

		public class CmdOperTalentSkill
		{
			public static bool Go(int skill_id, string oper_type)
			{
				LPCValue para = Operation.PackArgs("skill_id", skill_id, "oper_type", oper_type);
				Communicate.Send2GS("CMD_OPER_TALENT_SKILL", para);
				return true;
			}
		}

		public class CmdPetEvaluate
		{
			public static bool Go(string petRid)
			{
				LPCValue para = Operation.PackArgs("pet_rid", petRid);
				return Communicate.Send2GS("CMD_PET_EVALUATE", para);
			}
		}

		public class CmdPetExtract
		{
			public static bool Go(string target_rid)
			{
				LPCValue para = Operation.PackArgs("target_rid", target_rid);
				Communicate.Send2GS("CMD_PET_EXTRACT", para);
				return true;
			}
		}

		public class CmdPetSublime
		{
			public static bool Go(string pet_rid)
			{
				LPCValue para = Operation.PackArgs("pet_rid", pet_rid);
				return Communicate.Send2GS("CMD_PET_SUBLIME", para);
			}
		}

		public class CmdPickJigsawChip
		{
			public static bool Go(int suit_id, int gem_mode)
			{
				LPCValue para = Operation.PackArgs("suit_id", suit_id, "gem_mode", gem_mode);
				Communicate.Send2GS("CMD_PICK_JIGSAW_CHIP", para);
				return true;
			}
		}

		public class CmdPrepareFightBoss
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_PREPARE_FIGHT_BOSS", Operation.PackArgs());
				return true;
			}
		}

		public class CmdQqBuyGoods
		{
			/// <summary>
			/// All six values are strings forwarded unchanged; nothing is validated here.
			/// </summary>
			public static bool Go(string pfkey, string payitem, string goodsmeta, string goodsurl, string zoneid, string cee_extend)
			{
				LPCValue para = Operation.PackArgs(
					"pfkey", pfkey,
					"payitem", payitem,
					"goodsmeta", goodsmeta,
					"goodsurl", goodsurl,
					"zoneid", zoneid,
					"cee_extend", cee_extend);
				Communicate.Send2GS("CMD_QQ_BUY_GOODS", para);
				return true;
			}
		}

		public class CmdQqGetInvBonus
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_QQ_GET_INV_BONUS", Operation.PackArgs());
				return true;
			}
		}

		public class CmdQqInvKey
		{
			/// <summary>
			/// Calls the host page's Log function through Application.ExternalCall with iopenid
			/// before sending; ExternalCall only reaches a browser page.
			/// </summary>
			public static bool Go(string invkey, string itime, string iopenid)
			{
				UnityEngine.Application.ExternalCall("Log", string.Format("邀请信息:iopenid={0}", iopenid));
				LPCValue para = Operation.PackArgs("invkey", invkey, "itime", itime, "iopenid", iopenid);
				Communicate.Send2GS("CMD_QQ_INV_KEY", para);
				return true;
			}
		}

		public class CmdQqIsLogin
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_QQ_IS_LOGIN", Operation.PackArgs());
				return true;
			}
		}

		public class CmdQqIsVip
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_QQ_IS_VIP", Operation.PackArgs());
				return true;
			}
		}

		public class CmdQueryCyCoin
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_QUERY_CY_COIN", Operation.PackArgs());
				return true;
			}
		}

		public class CmdQueryGambleInfo
		{
			public static void Go()
			{
				LPCValue para = Operation.PackArgs();
				Communicate.Send2GS("CMD_QUERY_GAMBLE_INFO", para);
			}
		}

		public class CmdQueryGodEquipInfo
		{
			public static bool Go(int god_equip_id, int level)
			{
				Communicate.Send2GS("CMD_QUERY_GOD_EQUIP_INFO", Operation.PackArgs("god_equip_id", god_equip_id, "level", level));
				return true;
			}
		}

		public class CmdQueryTournamentTop
		{
			public static void Go()
			{
				LPCValue para = Operation.PackArgs();
				Communicate.Send2GS("CMD_QUERY_TOURNAMENT_TOP", para);
			}
		}

		public class CmdReceiveSalary
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_RECEIVE_SALARY", para);
			}
		}

		public class CmdRecordNewbieOperStep
		{
			/// <summary>
			/// step, op and extra_info are all strings. Nothing is returned.
			/// </summary>
			public static void Go(string step, string op, string extra_info)
			{
				LPCValue para = Operation.PackArgs("step", step, "op", op, "extra_info", extra_info);
				Communicate.Send2GS("CMD_RECORD_NEWBIE_OPER_STEP", para);
			}
		}

		public class CmdRecruitAndUpgradePet
		{
			public static bool Go(string main_pet, int id)
			{
				Communicate.Send2GS("CMD_RECRUIT_AND_UPGRADE_PET", Operation.PackArgs("main_pet", main_pet, "id", id));
				return true;
			}
		}

		public class CmdRecruitPet
		{
			public static bool Go(int id)
			{
				LPCValue para = Operation.PackArgs("id", id);
				return Communicate.Send2GS("CMD_RECRUIT_PET", para);
			}
		}

		public class CmdRefreshRobLineageTargets
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_REFRESH_ROB_LINEAGE_TARGETS", para);
			}
		}

		public class CmdRefuseGroupJoinRequest
		{
			public static bool Go(string target_address)
			{
				LPCValue para = Operation.PackArgs("target_address", target_address);
				return Communicate.Send2GS("CMD_REFUSE_GROUP_JOIN_REQUEST", para);
			}
		}

		public class CmdRemoveGroupMember
		{
			public static bool Go(string target_rid)
			{
				LPCValue para = Operation.PackArgs("target_rid", target_rid);
				return Communicate.Send2GS("CMD_REMOVE_GROUP_MEMBER", para);
			}
		}

		public class CmdReplaceGroupLeader
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_REPLACE_GROUP_LEADER", para);
			}
		}

		public class CmdRequestEvocationInfo
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_REQUEST_EVOCATION_INFO", Operation.PackArgs());
				return true;
			}
		}

		public class CmdRequestJoinGroup
		{
			public static bool Go(string group_name)
			{
				LPCValue para = Operation.PackArgs("group_name", group_name);
				return Communicate.Send2GS("CMD_REQUEST_JOIN_GROUP", para);
			}
		}

		public class CmdResistHumanInvade
		{
			public static bool Go(int stepId)
			{
				LPCValue para = Operation.PackArgs("step", stepId);
				return Communicate.Send2GS("CMD_RESIST_HUMAN_INVADER", para);
			}
		}

		public class CmdReturnChargeProfit
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_RETURN_CHARGE_PROFIT", para);
			}
		}

		public class CmdRevive
		{
			public static bool Go(int choice)
			{
				LPCValue para = Operation.PackArgs("choice", choice);
				Communicate.Send2GS("CMD_REVIVE", para);
				return true;
			}
		}

		public class CmdRobLineage
		{
			public static bool Go(string target_rid)
			{
				LPCValue para = Operation.PackArgs("target_rid", target_rid);
				return Communicate.Send2GS("CMD_ROB_LINEAGE", para);
			}
		}

		public class CmdSay
		{
			/// <summary>
			/// type is an int and message the chat text, sent without local filtering.
			/// </summary>
			public static bool Go(int type, string message)
			{
				LPCValue para = Operation.PackArgs("type", type, "message", message);
				Communicate.Send2GS("CMD_SAY", para);
				return true;
			}
		}

		public class CmdSelectMenuItem
		{
			/// <summary>
			/// Sends and then records the item through NewBie.RecordNewbieMenuSelect. The item goes
			/// under the key para.
			/// </summary>
			public static bool Go(LPCValue item)
			{
				LPCValue para = Operation.PackArgs("para", item);
				Communicate.Send2GS("CMD_SELECT_MENU_ITEM", para);
				NewBie.RecordNewbieMenuSelect("SelectMenuItem", item);
				return true;
			}
		}

		public class CmdSellProperty
		{
			public static bool Go(string rid, int amount)
			{
				LPCValue para = Operation.PackArgs("rid", rid, "amount", amount);
				Communicate.Send2GS("CMD_SELL_PROPERTY", para);
				return true;
			}
		}

		public class CmdSetGodSkillId
		{
			public static bool Go(int skillId)
			{
				LPCValue para = Operation.PackArgs("skill_id", skillId);
				return Communicate.Send2GS("CMD_SET_GOD_SKILL_ID", para);
			}
		}

		public class CmdSetShortcuts
		{
			/// <summary>
			/// Returns false without sending when rid is not known locally. Otherwise it stores the
			/// LPCValue on the object and sends shortcuts serialized by LPCSaveString.SaveToString,
			/// so the server gets a string while the local object keeps the value.
			/// </summary>
			public static bool Go(string rid, LPCValue shortcuts)
			{
				Property ob = Rid.FindObjectByRid(rid);
				if (ob == null)
				{
					return false;
				}
				ob.Set("shortcuts", shortcuts);
				LPCValue para = Operation.PackArgs("rid", rid, "shortcuts", LPCSaveString.SaveToString(shortcuts));
				Communicate.Send2GS("CMD_SET_SHORTCUTS", para);
				return true;
			}
		}

		public class CmdSignIn
		{
			public static bool Go()
			{
				Communicate.Send2GS("CMD_SIGN_IN", Operation.PackArgs());
				return true;
			}
		}

		public class CmdSkillBookDecompose
		{
			/// <summary>
			/// book is typed object, so PackArgs decides its form: an int, string or float is
			/// wrapped, and an LPCValue goes through the cast.
			/// </summary>
			public static bool Go(object book)
			{
				LPCValue para = Operation.PackArgs("book", book);
				return Communicate.Send2GS("CMD_SKILL_BOOK_DECOMPOSE", para);
			}
		}

		public class CmdSkillBookGamble
		{
			public static bool Go(int gem_mode)
			{
				LPCValue para = Operation.PackArgs("gem_mode", gem_mode);
				return Communicate.Send2GS("CMD_SKILL_BOOK_GAMBLE", para);
			}
		}

		public class CmdSkillBookPickup
		{
			public static bool Go(int index)
			{
				LPCValue para = Operation.PackArgs("index", index);
				return Communicate.Send2GS("CMD_SKILL_BOOK_PICKUP", para);
			}
		}

		public class CmdSkillDegrade
		{
			public static bool Go(int skillId, int degrade_level)
			{
				LPCValue para = Operation.PackArgs("skill_id", skillId, "degrade_level", degrade_level);
				return Communicate.Send2GS("CMD_SKILL_DEGRADE", para);
			}
		}

		public class CmdSkillLearn
		{
			public static bool Go(int skillId, int upgradeLevel)
			{
				LPCValue para = Operation.PackArgs("skill_id", skillId, "upgrade_level", upgradeLevel);
				return Communicate.Send2GS("CMD_SKILL_LEARN", para);
			}
		}

		public class CmdSmeltLineage
		{
			public static bool Go(int lineage_id)
			{
				LPCValue para = Operation.PackArgs("lineage_id", lineage_id);
				return Communicate.Send2GS("CMD_SMELT_LINEAGE", para);
			}
		}

		public class Cmd_soul_init
		{
			/// <summary>
			/// fast_mode becomes 1 or 0 before packing.
			/// </summary>
			public static bool Go(string attrib, bool fast_mode)
			{
				LPCValue para = Operation.PackArgs("attrib", attrib, "fast_mode", fast_mode ? 1 : 0);
				Communicate.Send2GS("CMD_SOUL_INIT", para);
				return true;
			}
		}

		public class Cmd_soul_upgrade
		{
			/// <summary>
			/// gem_mode is converted from bool to 1 or 0 in the same way.
			/// </summary>
			public static bool Go(string attrib, bool gem_mode)
			{
				LPCValue para = Operation.PackArgs("attrib", attrib, "gem_mode", gem_mode ? 1 : 0);
				Communicate.Send2GS("CMD_SOUL_UPGRADE", para);
				return true;
			}
		}

		public class Cmd_sp_exchange
		{
			public static bool Go(string attrib, int times)
			{
				LPCValue para = Operation.PackArgs("attrib", attrib, "times", times);
				Communicate.Send2GS("CMD_SP_EXCHANGE", para);
				return true;
			}
		}

		public class CmdStartArena
		{
			public static void Go()
			{
				Communicate.Send2GS("CMD_START_ARENA", Operation.PackArgs());
			}
		}

		public class CmdStartGodCombat
		{
			public static bool Go()
			{
				return Communicate.Send2GS("CMD_START_GOD_COMBAT", Operation.PackArgs());
			}
		}

		public class CmdStartGodGrace
		{
			public static bool Go()
			{
				return Communicate.Send2GS("CMD_START_GOD_GRACE", Operation.PackArgs());
			}
		}

		public class CmdStartTalk
		{
			public static void Go(string target_address)
			{
				LPCValue para = Operation.PackArgs("target_address", target_address);
				Communicate.Send2GS("CMD_START_TALK", para);
			}
		}

		public class CmdStartWorldBossCombat
		{
			/// <summary>
			/// isCost is sent under is_cost_gem. Nothing is returned.
			/// </summary>
			public static void Go(int isCost)
			{
				Communicate.Send2GS("CMD_START_WORLD_BOSS_COMBAT", Operation.PackArgs("is_cost_gem", isCost));
			}
		}

		public class CmdStore
		{
			public static bool Go(int type, string property_rid, string to_pos)
			{
				LPCValue para = Operation.PackArgs("type", type, "property_rid", property_rid, "to_pos", to_pos);
				Communicate.Send2GS("CMD_STORE", para);
				return true;
			}
		}

		public class CmdDivideStore
		{
			/// <summary>
			/// Differs from CmdStore by carrying an amount, and sends CMD_STORE_DIVIDE with the
			/// item under item_rid.
			/// </summary>
			public static bool Go(int type, string item_rid, int amount, string pos)
			{
				LPCValue para = Operation.PackArgs("type", type, "item_rid", item_rid, "amount", amount, "pos", pos);
				Communicate.Send2GS("CMD_STORE_DIVIDE", para);
				return true;
			}
		}

		public class CmdStoreDrop
		{
			public static bool Go(int type, string rid, int amount)
			{
				LPCValue para = Operation.PackArgs("type", type, "rid", rid, "amount", amount);
				Communicate.Send2GS("CMD_STORE_DROP", para);
				return true;
			}
		}

		public class CmdSwitchProperty
		{
			/// <summary>
			/// Finds the item at fromPos in the player's baggage and sends its domain_address, not
			/// its rid. A missing item or an empty address logs an error and sends nothing.
			/// </summary>
			public static void Go(string fromPos, string toPos)
			{
				Property item = ME.user.baggage.GetCarryByPos(fromPos);
				if (item == null)
				{
					App.log.Error("CmdSwitchProperty.cs", "{0}位置物品不出存在", fromPos);
					return;
				}
				string address = item.Query<string>("domain_address");
				if (address == string.Empty)
				{
					App.log.Error("CmdSwitchProperty.cs", "物品{0}没有domain_address", item.GetRid());
					return;
				}
				LPCValue para = Operation.PackArgs("property_address", address, "to_pos", toPos);
				Communicate.Send2GS("CMD_SWITCH_PROPERTY", para);
				// The local switch runs after Send2GS, the reverse of CmdActivatePet, and happens
				// whether or not the send succeeded.
				ME.user.baggage.SwitchProperty(fromPos, toPos);
			}
		}

		public class CmdTake
		{
			public static bool Go(int type, string property_rid, string to_pos)
			{
				LPCValue para = Operation.PackArgs("type", type, "property_rid", property_rid, "to_pos", to_pos);
				Communicate.Send2GS("CMD_TAKE", para);
				return true;
			}
		}

		public class CmdTakeInstanceBonus
		{
			/// <summary>
			/// type is sent under take_type, and the send result is returned.
			/// </summary>
			public static bool Go(int type)
			{
				LPCValue para = Operation.PackArgs("take_type", type);
				return Communicate.Send2GS("CMD_TAKE_INSTANCE_BONUS", para);
			}
		}

		public class CmdTakeTalentFruit
		{
			public static bool Go(int index)
			{
				LPCValue para = Operation.PackArgs("index", index);
				return Communicate.Send2GS("CMD_TAKE_TALENT_FRUIT", para);
			}
		}

		public class CmdTaskInstanceFight
		{
			public static bool Go(int rno)
			{
				// && binds tighter than ||, so this is three separate guards: rno 710006 needs
				// Step 20 or 30, 710017 needs 130 and 710020 needs 180. For example, rno 710017 at
				// Step 130 passes, while at Step 20 it logs and returns false. Any other rno is
				// never blocked.
				if (rno == 710006 && NewBie.Step != 30 && NewBie.Step != 20 ||
					rno == 710017 && NewBie.Step != 130 ||
					rno == 710020 && NewBie.Step != 180)
				{
					UnityEngine.Debug.LogError(string.Format("step={0}, to rno={1}", NewBie.Step, rno));
					return false;
				}
				Communicate.Send2GS("CMD_TASKINSTANCE_FIGHT", Operation.PackArgs("rno", rno));
				return true;
			}
		}

		public class CmdUnequip
		{
			public static bool Go(string item_rid, string target_rid, string pos)
			{
				LPCValue para = Operation.PackArgs("item_rid", item_rid, "target_rid", target_rid, "pos", pos);
				Communicate.Send2GS("CMD_UNEQUIP", para);
				return true;
			}
		}

		public class CmdUpdateGangData
		{
			/// <summary>
			/// Only the affiche field is set through this class; msg is sent as its data.
			/// </summary>
			public static void Go(string msg)
			{
				LPCValue para = Operation.PackArgs("field", "affiche", "data", msg);
				Communicate.Send2GS("CMD_UPDATE_GANG_DATA", para);
			}
		}

		public class CmdUpdateSignature
		{
			public static void Go(string signature)
			{
				LPCValue para = Operation.PackArgs("signature", signature);
				Communicate.Send2GS("CMD_UPDATE_SIGNATURE", para);
			}
		}

		public class CmdUpgradeBookLevel
		{
			/// <summary>
			/// pay_type is a string chosen by the caller and sent with the book rid.
			/// </summary>
			public static bool Go(string book_rid, string pay_type)
			{
				Communicate.Send2GS("CMD_UPGRADE_BOOK_LEVEL", Operation.PackArgs("book_rid", book_rid, "pay_type", pay_type));
				return true;
			}
		}

		public class CmdUpgradeCampSkill
		{
			public static bool Go(int skillId)
			{
				LPCValue para = Operation.PackArgs("skill_id", skillId);
				return Communicate.Send2GS("CMD_UPGRADE_CAMP_SKILL", para);
			}
		}

		public class CmdUpgradeDevilEquip
		{
			/// <summary>
			/// sub is an int sent with the equipment rid.
			/// </summary>
			public static bool Go(string equip_rid, int sub)
			{
				Communicate.Send2GS("CMD_UPGRADE_DEVIL_EQUIP", Operation.PackArgs("equip_rid", equip_rid, "sub", sub));
				return true;
			}
		}

		public class CmdUpgradeGodEquip
		{
			public static bool Go(int god_equip_id, string type)
			{
				Communicate.Send2GS("CMD_UPGRADE_GOD_EQUIP", Operation.PackArgs("god_equip_id", god_equip_id, "type", type));
				return true;
			}
		}

		public class CmdUpgradeGodSkillRule
		{
			public static bool Go(int ruleType)
			{
				LPCValue para = Operation.PackArgs("rule_type", ruleType);
				return Communicate.Send2GS("CMD_UPGRADE_GOD_SKILL_RULE", para);
			}
		}

		public class CmdUpgradeLineage
		{
			public static void Go(string rid, int lineageId)
			{
				LPCValue para = Operation.PackArgs("target_rid", rid, "lineage_id", lineageId);
				Communicate.Send2GS("CMD_UPGRADE_LINEAGE", para);
			}
		}

		public class CmdUpgradePet
		{
			/// <summary>
			/// pet1 is sent as main_pet and pet2 as second_pet, so the argument order decides which
			/// pet is the main one.
			/// </summary>
			public static bool Go(string pet1, string pet2)
			{
				LPCValue para = Operation.PackArgs("main_pet", pet1, "second_pet", pet2);
				Communicate.Send2GS("CMD_UPGRADE_PET", para);
				return true;
			}
		}

		public class CmdUpgradePetExSkill
		{
			public static void Go(string pet_rid, int id)
			{
				LPCValue para = Operation.PackArgs("pet_rid", pet_rid, "id", id);
				Communicate.Send2GS("CMD_UPGRADE_PET_EX_SKILL", para);
			}
		}

		public class CmdUpgradeReputationLevel
		{
			public static bool Go()
			{
				LPCValue para = Operation.PackArgs();
				return Communicate.Send2GS("CMD_UPGRADE_REPUTATION_LEVEL", para);
			}
		}

		public class CmdUpgradeTalent
		{
			/// <summary>
			/// fast_mode is an int here rather than a bool, so callers pass 0 or 1 themselves.
			/// </summary>
			public static bool Go(int fast_mode)
			{
				LPCValue para = Operation.PackArgs("fast_mode", fast_mode);
				Communicate.Send2GS("CMD_UPGRADE_TALENT", para);
				return true;
			}
		}

		public class CmdUpgradeTotem
		{
			public static bool Go(string rid, string pos)
			{
				LPCValue para = Operation.PackArgs("target_rid", rid, "pos", pos);
				Communicate.Send2GS("CMD_UPGRADE_TOTEM", para);
				return true;
			}
		}

		public class CmdUserSureResult
		{
			/// <summary>
			/// result and eventId are sent as result and event_id, unchanged.
			/// </summary>
			public static bool Go(int result, int eventId)
			{
				LPCValue para = Operation.PackArgs("result", result, "event_id", eventId);
				Communicate.Send2GS("CMD_USER_SURE_RESULT", para);
				return true;
			}
		}

		public class CmdVipShopBuy
		{
			public static bool Go(int id)
			{
				Communicate.Send2GS("CMD_VIP_SHOP_BUY", Operation.PackArgs("id", id));
				return true;
			}
		}

		public class CmdVisitOracle
		{
			public static bool Go()
			{
				return Communicate.Send2GS("CMD_VISIT_ORACLE", Operation.PackArgs());
			}
		}

		public class CmdWorldCupBet
		{
			/// <summary>
			/// Returns the Send2GS result; schedule_id and team_id are sent as ints.
			/// </summary>
			public static bool Go(int schedule_id, int team_id)
			{
				return Communicate.Send2GS("CMD_WORLD_CUP_BET", Operation.PackArgs("schedule_id", schedule_id, "team_id", team_id));
			}
		}

		public class CmdWorship
		{
			/// <summary>
			/// Sends an empty mapping and returns nothing.
			/// </summary>
			public static void Go()
			{
				Communicate.Send2GS("CMD_WORSHIP", Operation.PackArgs());
			}
		}
		#endregion
	}
}
