/*
 * Keeps track of loaded containers by type, records which 30-slot blocks of a container are
 * activated, finds free or stackable positions, and sends store, take, split and arrange commands
 * through Operation. ContainerLoaded must run for a type before GetContainerByType can return that
 * container. It puts type→rid into a static table, and ContainerClosed removes the entry.
 * Activation state lives in the container's dbase under activate_flags, keyed by the position of
 * each block's first slot. ActivateSlot sets these flags, MarkUnactivateSlot deletes them and
 * IsSlotActivated reads them. AutoArrangeBaggage plans merge and move steps and sends them as one
 * batch.
 */
using System;
using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
	// 容器系统
	public class ContainerM
	{
		/// <summary>
		/// Width of one activation block. An index belongs to block index / PAGE_SIZE, so indexes
		/// 0–29 share the flag at index 0 and indexes 30–59 share the flag at index 30.
		/// </summary>
		public const int PAGE_SIZE = 30;
		
		/// <summary>
		/// Maps a container type to the rid of its loaded container. It is static, so every caller
		/// shares it; ContainerLoaded replaces entries and ContainerClosed removes them.
		/// </summary>
		static Dictionary<int, string> containerTable;
		static ContainerM()
		{
			containerTable = new Dictionary<int, string>();
		}

		// 获得指定类型的容器对象
		public static Container GetContainerByType(int type)
		{
			string rid;
			// Returns null when no container of this type was loaded and also when the stored rid
			// no longer resolves to a Container.
			if (containerTable.TryGetValue(type, out rid))
				return Rid.FindObjectByRid(rid) as Container;
			return null;
		}
		
		// 激活从begin开始的count个物品栏位
		public static bool ActivateSlot(Container container, string begin, int count)
		{
			// 如果容器上全部位置都已激活
			// 则不需要这里的处理
			if (container.baggage.IsAllSlotsActivated())
				return true;

			int r = 0;
			int i = 0;
			
			// begin is parsed into row r and index i. A parse failure is the only way this method
			// returns false.
			if (! GameUtil.ReadPos(begin, ref r, ref i)) return false;
			
			// Row 999 needs no activation and counts as success.
			if (r == 999)
				return true;

			// Flag keys always use column 0, whatever column begin holds.
			string basePos = string.Format("{0}-{1}-", r, 0);
			
			// Example: index 25 with count 10 gives blocks 0 through (25+9)/30 = 1, so the flags
			// at indexes 0 and 30 are checked.
			int beginNotAligned = i / PAGE_SIZE;	// 可能未对齐部分的起始位置
			int endNotAligned = (i + count - 1) / PAGE_SIZE;	// 可能未对齐部分的结束位置
			
			for (int n = beginNotAligned; n <= endNotAligned; n++)
			{
				int s = n * PAGE_SIZE;
				string pos = string.Format("{0}{1}", basePos, s);
				string key = string.Format("activate_flags/{0}", pos);
				// Blocks that are already flagged are skipped, so calling again over the same
				// range sends no second command.
				if (container.Query<int>(key, true) != 0)
					continue;

				// The flag is set locally before the command goes out. Each newly activated block
				// sends exactly one command covering PAGE_SIZE slots.
				container.dbase.Set(key, 1);
				Operation.CmdActivateSlot.Go(container.baggage.ContainerType, pos, PAGE_SIZE);
			}
			
			return true;
		}
		
		// 因网络断线造成的容器关闭
		public static void ContainerClosed(string rid)
		{
			Container ob = Rid.FindObjectByRid(rid) as Container;
			// An unknown rid returns without changing the table.
			if (ob == null)
				return;

			// The table entry is removed by the container's own type before the object is
			// destroyed.
			containerTable.Remove(ob.baggage.ContainerType);
			ob.Destroy();
		}

		// dbase[sys][containters][type][rid] =
		// {
		//		activate_flags = {0: 1}		// 是否激活列表		至少得有0标志位
		// }
		public static void ContainerLoaded(int type, LPCValue dbase)
		{
			// 把容器数据保存起来

			string rid = Dbase.ExpressQuery("rid", dbase.AsMapping, string.Empty);

			// 数据库里保存的信息不完整，报错
			if (rid == string.Empty)
				throw new Exception("bad container dbase, missing rid.");

			// An existing object with this rid is reused, so references to it held elsewhere stay
			// valid.
			Container container = Rid.FindObjectByRid(rid) as Container;
			
			// 如果系统中已经存在此容器
			// 则直接将数据设置给此容器，而不是创建一个新的对象
			if (container != null) {
				// Old activate_flags are deleted before the new mapping is absorbed.
				container.Delete("activate_flags");	// 删掉缓存信息
				container.dbase.Aborb(dbase.AsMapping);
			}
			else {
				container = new Container(dbase.AsMapping);
				container.dbase.Aborb(dbase.AsMapping);
			}
			
			// 设置容器类型
			container.baggage.ContainerType = type;
			
			// Loading a second container of the same type overwrites the entry, and
			// GetContainerByType then returns the newer container.
			containerTable[type] = rid;
		}

		// 标记为未激活
		public static void MarkUnactivateSlot(Container container, string start, int count)
		{
			// 如果容器上全部位置都已激活
			// 则不需要这里的处理
			if (container.baggage.IsAllSlotsActivated())
				return ;

			int r = 0;
			int i = 0;
			
			if (! GameUtil.ReadPos(start, ref r, ref i)) return;

			if (r == 999)
				return;
			
			string basePos = string.Format("{0}-{1}-", r, 0);
			
			// Uses the same block arithmetic as ActivateSlot, but only deletes local flags and
			// sends no command.
			int beginNotAligned = i / PAGE_SIZE;	// 可能未对齐部分的起始位置
			int endNotAligned = (i + count - 1) / PAGE_SIZE;	// 可能未对齐部分的结束位置
			
			for (int n = beginNotAligned; n <= endNotAligned; n++)
			{
				int s = n * PAGE_SIZE;
				string pos = string.Format("activate_flags/{0}{1}", basePos, s);
				container.Delete(pos);
			}
		}
		
		// 检查是否已经激活
		public static bool IsSlotActivated(Container container, string pos)
		{
			int r = 0;
			int i = 0;
			if (! GameUtil.ReadPos(pos, ref r, ref i)) return false;
			// Rounds the index down to the start of its block; for example, 47 / 30 * 30 = 30.
			string pos1 = string.Format("activate_flags/{0}", GameUtil.MakePos(r, i / PAGE_SIZE * PAGE_SIZE));
			return container.Query<bool>(pos1, true);
		}

		// 获得一个空的位置
		public static string GetFreePos(Container container, int page)
		{
			int page_size = container.baggage.GetPageSize(page);
			// Scans in index order and returns the first empty position, or string.Empty when the
			// page is full.
			for (int i = 0; i < page_size; i++)
			{
				string pos = GameUtil.MakePos(page, i);
				if (container.baggage.GetCarryByPos(pos) == null)
					return pos;
			}
			return string.Empty;
		}

		// 获得页中空闲的数量
		public static int GetFreePosCount(Container container, int page)
		{
			int page_size = container.baggage.GetPageSize(page);
			int result = 0;
			for (int i = 0; i < page_size; i++)
			{
				string pos = GameUtil.MakePos(page, i);
				if (container.baggage.GetCarryByPos(pos) == null)
					result++;
			}
			return result;
		}

		// 获得一个空的位置（但不返回指定的位置）
		public static string GetFreePos(Container container, int page, List<string> unexpectedPosList)
		{
			int page_size = container.baggage.GetPageSize(page);
			for (int i = 0; i < page_size; i++)
			{
				string pos = GameUtil.MakePos(page, i);
				// Positions listed in unexpectedPosList are treated as occupied.
				if (container.baggage.GetCarryByPos(pos) == null && ! unexpectedPosList.Contains(pos))
					return pos;
			}
			return string.Empty;
		}

		static public string GetFreePos(Container container, Property property)
		{
			int type = property.Query<int>("type");
			// Looks up the arrange config row for the item's type. A missing row, an unparsable
			// page value or a missing script all give string.Empty.
			IRow ob = GameConfig_container_arrange.instance.FindByKey("type", type);
			if (ob == null)
				return string.Empty;
			
			LPCValue page = LPCRestoreString.RestoreFromString(ob.Query<string>("page"));
			if (page == null)
				return string.Empty;
			
			// A positive int is taken as a script id. The script is called with the type and the
			// property and must return the page list.
			if (page.IsInt && page.AsInt > 0)
			{
				int r = page.AsInt;
				if (! ScriptM.ContainsScript(r))
					return string.Empty;
				page = (LPCValue)ScriptM.Invoke(r, type, property);
				if (page == null)
					return string.Empty;
			}
			
			// Pages are tried in array order, and the first page with an empty slot wins. Any
			// other value shape ends in string.Empty.
			if (page.IsArray)
			{
				foreach (LPCValue v in page.AsArray.Values)
				{
					string s = GetFreePos(container, v.AsInt);
					if (s == string.Empty)
						continue;
					
					return s;
				}
			}
			
			return string.Empty;
		}
		
		// 获得指定物品应该放于哪一页
		static public int GetPageByItem(Item ob)
		{
			if (ob == null)
				return - 1;

			// Any non-null item is placed on page 1.
			return 1;
		}
		
		// 获得可用的位置
		static public Dbase FindUsablePos(Container container, int class_id, int page)
		{
			// Builds a mapping from position to the amount that can still be added there. Returns
			// null when the page has no positive size.
			LPCMapping size = container.baggage.ContainerSize;
			if (size == null)
				return null;
			
			LPCValue v = size[page];
			if (v == null || v.AsInt < 1)
				return null;
			
			Dbase p = PropertyM.QueryItemBase(class_id);
			int max_amount;
			
			// Items that cannot be combined fit one per slot. Otherwise max_amount falls back to
			// 99.
			if (p.Query("combined", 0) < 1)
			{
				max_amount = 1;
			}
			else
			{
				max_amount = p.Query("max_amount", 99);
			}
			
			Dbase result = new Dbase(LPCValueFactory.CreateMapping());
			int page_size = v.AsInt;
			for (int i = 0; i < page_size; ++i)
			{
				string pos = GameUtil.MakePos(page, i);
				Property carry = container.baggage.GetCarryByPos(pos);
				if (carry == null)
				{
					// Example with a maximum of 99: an empty slot gets amount 99, and a slot
					// holding 40 of the same class_id gets 59 along with the stack's rid.
					result.Set(pos + "/amount", max_amount);
					continue;
				}
				
				if (p.Query("combined", 0) < 1 || carry.Query<int>("class_id") != class_id || carry.Query<int>("amount", true) >= max_amount)
					continue;
				
				result.Set(pos + "/amount", max_amount - carry.Query<int>("amount", true));
				result.Set(pos + "/rid", carry.Query<string>("rid"));
			}
			
			return result;
		}
		
		static public void Store(Container to_container_ob, Property property_ob, string to_pos)
		{
			string dest_pos = to_pos;
			// An empty to_pos lets the target container's baggage choose a position for the item.
			if (dest_pos == string.Empty)
				dest_pos = to_container_ob.baggage.GetFreePos(property_ob);
			
			int to = to_container_ob.baggage.ContainerType;
			string rid = property_ob.Query<string>("rid");
			
			// Type 101 uses the dedicated normal-store command, which is sent without the type.
			if (to == 101)
			{
				Operation.CmdNormalStore.Go(rid, dest_pos);
				return;
			}
			
			Operation.CmdStore.Go(to, rid, dest_pos);
		}
		
		static public void Take(Container from_container_ob, Property property_ob, string to_pos)
		{
			string dest_pos = to_pos;
			// The destination is chosen in the user's own baggage, not in the source container.
			if (dest_pos == string.Empty)
				dest_pos = ME.user.baggage.GetFreePos(property_ob);
			
			int from = from_container_ob.baggage.ContainerType;
			string rid = property_ob.Query<string>("rid", true);
			
			if (from == 101)
			{
				Operation.CmdNormalTake.Go(rid, dest_pos);
				return;
			}
			
			Operation.CmdTake.Go(from, rid, dest_pos);
		}

		static public void StoreDivide(Container to_container_ob, Property property_ob, int amount, string to_pos)
		{
			string dest_pos = to_pos;
			if (dest_pos == string.Empty)
				dest_pos = to_container_ob.baggage.GetFreePos(property_ob);

			int to = to_container_ob.baggage.ContainerType;
			string rid = property_ob.Query<string>("rid");
			Operation.CmdDivideStore.Go(to, rid, amount, dest_pos);
		}

		static public void TakeDivide(Container from_container_ob, Property property_ob, int amount, string to_pos)
		{
			string dest_pos = to_pos;
			if (dest_pos == string.Empty)
				dest_pos = ME.user.baggage.GetFreePos(property_ob);

			int from = from_container_ob.baggage.ContainerType;
			string rid = property_ob.Query<string>("rid", true);
			Operation.CmdDivideStore.Go(from, rid, amount, dest_pos);
		}
		
		static private int CmpItem(Property ob1, Property ob2)
		{
			LPCValue h1 = ob1.Query("ksort");
			LPCValue h2 = ob2.Query("ksort");
			// A missing or zero ksort becomes 100000000, so those items sort after items with a
			// smaller ksort. Ties are broken by class_id and then by rid. Items of the same class
			// become adjacent, and the merge loop below depends on that.
			int k1 = (h1 == null || h1.AsInt == 0) ? 100000000 : h1.AsInt;
			int k2 = (h2 == null || h2.AsInt == 0) ? 100000000 : h2.AsInt;

			if (k1 > k2)
				return 1;

			if (k1 < k2)
				return - 1;

			int c1 = ob1.dbase.Query("class_id", 0);
			int c2 = ob2.dbase.Query("class_id", 0);

			if (c1 > c2)
				return 1;

			if (c1 < c2)
				return - 1;

			return string.Compare(ob1.GetRid(), ob2.GetRid());
		}
		
		static public bool AutoArrangeBaggage(Container owner, int page)
		{
			if (owner == null)
				return false;
			
			Dictionary<string, Property> item_table = owner.baggage.GetPageCarry(page);
			if (item_table.Count == 0)
				return false;

			// amount_table holds simulated counts, so merges are planned without changing any
			// item.
			Dictionary<string, int> amount_table = new Dictionary<string, int>();
			List<Property> ob_list = new List<Property>();
			LPCValue order = LPCValueFactory.CreateArray();
			LPCArray result = order.AsArray;
			int max_amount;

			// 把可转移物品放到物品列表里
			foreach (Property ob in item_table.Values)
			{
				string rid = ob.GetRid();
				// 缓存物品数量
				amount_table[rid] = ob.GetAmount();
				ob_list.Add(ob);
			}

			// 物品依图签排序
			ob_list.Sort(CmpItem);

			// 处理物品重叠
			for (int i = 0; i < ob_list.Count - 1; i++)
			{
				Property ob1 = ob_list[i];
				int class_id1 = ob1.dbase.Query("class_id", 0);
				string rid = ob1.GetRid();
				
				// A max_amount below 1 is treated as 1. Items that are already full, or that have
				// no count, cannot take more.
				max_amount = ob1.Query<int>("max_amount");
				if (max_amount < 1)
					max_amount = 1;

				// 没有数量，或满叠了
				if (! amount_table.ContainsKey(rid) || amount_table[rid] <= 0 || amount_table[rid] >= max_amount)
					continue;

				for (int j = i + 1; j < ob_list.Count; j++)
				{
					Property ob2 = ob_list[j];
					// 不是同一类物品退出循环
					if (ob2.dbase.Query("class_id", 0) != class_id1)
						break;

					// 绑定状态必须一样
					if (ob1.dbase.Query("bind/rid", string.Empty) != ob2.dbase.Query("bind/rid", string.Empty))
						continue;

					// 合并物品
					int amount1 = amount_table[ob1.GetRid()];
					int amount2 = amount_table[ob2.GetRid()];

					// 重叠后超出ob1物品数
					if (amount1 + amount2 > max_amount)
					{
						amount_table[ob2.GetRid()] = amount1 + amount2 - max_amount;
						amount_table[ob1.GetRid()] = max_amount;
						LPCValue hecheng = LPCValueFactory.CreateArray();
						hecheng.AsArray.Add(LPCValueFactory.Create("C"));
						hecheng.AsArray.Add(LPCValueFactory.Create(ob2.domain.GetDomainAddress()));
						hecheng.AsArray.Add(LPCValueFactory.Create(ob1.domain.GetDomainAddress()));
						result.Add(hecheng);
						break;
					}
					
					// 重叠后未超出ob1物品数
					amount_table[ob2.GetRid()] = 0;
					amount_table[ob1.GetRid()] = amount1 + amount2;
					LPCValue v = LPCValueFactory.CreateArray();
					v.AsArray.Add(LPCValueFactory.Create("C"));
					v.AsArray.Add(LPCValueFactory.Create(ob2.domain.GetDomainAddress()));
					v.AsArray.Add(LPCValueFactory.Create(ob1.domain.GetDomainAddress()));
					result.Add(v);
				}
			}

			
			Dictionary<string, string> item_pos_table = new Dictionary<string, string>();
			// 剔除已重叠的物品
			for (int i = 0; i < ob_list.Count;)
			{
				Property ob = ob_list[i];
				// 重叠完的物品拿掉
				if (ob == null || amount_table[ob.GetRid()] == 0)
				{
					ob_list.RemoveAt(i);
					continue;
				}
				// 否则缓存物品原始位置
				item_pos_table[ob.GetRid()] = ob.dbase.Query("pos", string.Empty);
				i++;
			}

			// 物品依图签排序
			ob_list.Sort(CmpItem);
			
			int obIndex = 0;
			// Slots are filled from index 0 in sorted order. A move step ["S", address, new_pos]
			// is recorded only when an item's recorded position differs from its target slot.
			for (int i = 0; i < owner.baggage.GetPageSize(page); i++)
			{
				string new_pos = POS.Make(page, 0, i);
				Property ob = ob_list[obIndex];
				
				// 如果新位置与旧位置不同
				if (ob != null && item_pos_table[ob.GetRid()] != new_pos)
				{
					// 记录换位顺序
					LPCValue swapOrder = LPCValueFactory.CreateArray();
					swapOrder.AsArray.Add(LPCValueFactory.Create("S"));
					swapOrder.AsArray.Add(LPCValueFactory.Create(ob.domain.GetDomainAddress()));
					swapOrder.AsArray.Add(LPCValueFactory.Create(new_pos));
					result.Add(swapOrder);
					
					// 更新对应位置物品缓存
					foreach (Property item_in_swap in ob_list)
					{
						if (item_in_swap == null)
							continue;
						string o_rid = item_in_swap.GetRid();
						if (item_pos_table[o_rid] == new_pos)
						{
							item_pos_table[o_rid] = item_pos_table[ob.GetRid()];
						}
					}
				}
				
				obIndex++;
				
				// The walk stops once every remaining item has been placed.
				if (obIndex >= ob_list.Count)
					break;
			}

			// 没有要执行的操作
			if (result.Count == 0)
				return false;

			// 执行整理操作
			if (owner == ME.user)
				Operation.CmdBatchArrangeBaggage.Go(order);
			else
				Operation.CmdBatchArrangeStore.Go(order);
			
			return true;
		}
	}
}
