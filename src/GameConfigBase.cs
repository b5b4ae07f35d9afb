/*
 * Serves a configuration table whose rows are packed into one base64-encoded resource and decoded
 * on demand. The desc string of comma-separated "type name" pairs yields the column and type
 * arrays. startIndex gives each row's byte offset, and intKeys or strKeys hold the sort keys used
 * for lookup. The indexer, Values and the find methods all decode rows through NewRow and
 * RestoreFromBuffer2, caching them by index when enableCache is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

/// <summary>
/// 配置数据表基基类。
/// </summary>
public abstract class GameConfigBase : MonoBehaviour
{
	/// <summary>
	/// When false, decoded rows are not kept in datas and are rebuilt on each access; Values logs
	/// an error for such tables.
	/// </summary>
	public virtual bool enableCache
	{
		get
		{
			return true;
		}
	}
	
	/// <summary>
	/// 每次保存数据后都会运行此方法
	/// </summary>
	public virtual void DoAfterSave(GameObject root)
	{
    }
	
	/// <summary>
	/// 数据转换。把外部数据转为表数据
	/// </summary>
	public virtual LPCValue ConvertField(string column, LPCValue v)
	{
		return v;
	}

	public string csv;
	public string sortColumn;
	public string sortType;
	
	public abstract IRow NewRow();
	
	public abstract string desc
	{
		get;
	}
	
	private Dictionary<int, IRow> datas = new Dictionary<int, IRow>();
	
	private string[] _columns;
	/// <summary>
	/// Parsed once from desc and cached: "int id, string name" gives {id, name}. A pair that does
	/// not split into exactly two words is logged as a description error.
	/// </summary>
	public string[] columns
	{
		get
		{
			if (_columns != null)
			{
				return _columns;
			}
			
			List<string> cs = new List<string>();
			string[] tokens = GameUtil.Explode(desc, ",");
			foreach (string type_column in tokens)
			{
				string[] tokens_column = GameUtil.Explode(type_column.Trim(), " ");
				if (tokens_column.Length != 2)
				{
					Debug.LogError("描述错误：" + desc);
				}
				cs.Add(tokens_column[1].Trim());
			}			
			_columns = cs.ToArray();
			return _columns;
		}
	}
	
	private string[] _types;
	/// <summary>
	/// Uses the same parse but keeps the first word of each pair, so types[i] belongs to
	/// columns[i].
	/// </summary>
	public string[] types
	{
		get
		{
			if (_types != null)
			{
				return _types;
			}

			List<string> ts = new List<string>();
			string[] tokens = GameUtil.Explode(desc, ",");
			foreach (string type_column in tokens)
			{
				string[] tokens_column = GameUtil.Explode(type_column.Trim(), " ");
				if (tokens_column.Length != 2)
				{
					Debug.LogError("描述错误：" + desc);
				}
				ts.Add(tokens_column[0].Trim());
			}			
			_types = ts.ToArray();
			return _types;
		}
	}
	
	private byte[] _rows;
	/// <summary>
	/// Decoded once and cached; a null or empty buffer is reloaded. Backslashes in csv become
	/// forward slashes before the file name is taken. The setter ignores its value.
	/// </summary>
	public byte[] rows
	{
		get
		{
			if (_rows != null && _rows.Length > 0)
			{
				return _rows;
			}
			
			csv = csv.Replace("\\", "/");
			string str = FileUtil2.ReadResourceFile("etc/game/temp/" + System.IO.Path.GetFileNameWithoutExtension(csv));
			_rows = Convert.FromBase64String(str);
			return _rows;
		}
		set { }
	}
	/// <summary>
	/// Row offsets into rows; the array holds one entry more than Count, which is why Count
	/// subtracts one.
	/// </summary>
	public int[] startIndex;
	/// <summary>
	/// Sort keys for each row, which must be ascending for the binary searches below.
	/// </summary>
	public string[] strKeys;
	public int[] intKeys;
	
	public IRow this[int idx]
	{
		get
		{
			if (idx >= Count)
			{
				return null;
			}
			
			if (datas.ContainsKey(idx))
			{
				return datas[idx];
			}
			
			byte[] data = this.rows;
			
			IRow row = NewRow();
			row.RestoreFromBuffer2(columns, types, data, startIndex[idx]);
            if (enableCache)
	            datas[idx] = row;
			return row;
		}
	}
	
	public IEnumerable<IRow> Values
	{
		get
		{
			if (!enableCache)
			{
				Debug.LogError(string.Format("表{0}没有缓存，不能遍历(会导致严重掉帧)；设置为缓存时需要注意内存使用", this));
			}
		
			byte[] data = this.rows;

			for (int i = 0; i < Count; i++)
			{
				if (datas.ContainsKey(i))
				{
					yield return datas[i];
				}
				else
				{
					IRow row = NewRow();
					row.RestoreFromBuffer2(columns, types, data, startIndex[i]);
	                if (enableCache)
        				datas[i] = row;
					yield return row;
				}
			}
		}
	}
	
	public int Count
	{
		get
		{
			return startIndex.Length - 1;
		}
	}
	
	/// <summary>
	/// Binary search over intKeys. With {3, 5, 9} and v = 9, middle 1 holds 5, so begin becomes 2;
	/// middle 2 then matches and row 2 is returned. Returns null when v is absent or the table is
	/// empty.
	/// </summary>
	public IRow FindByKey(string key, int v)
	{
		int begin = 0;
		int end = Count - 1;
		while (begin <= end)
		{
			int middle = (begin + end) / 2;
			int cv = intKeys[middle];
			if (cv == v)
			{
				return this[middle];
			}
			else if (cv > v)
			{
				end = middle - 1;
			}
			else
			{
				begin = middle + 1;
			}
		}
		return null;
	}
	
	/// <summary>
	/// StringCompare returning 1 means the stored key sorts after v; any other nonzero result moves
	/// the search right.
	/// </summary>
	public IRow FindByKey(string key, string v)
	{
		int begin = 0;
		int end = Count - 1;
		while (begin <= end)
		{
			int middle = (begin + end) / 2;
			string cv = strKeys[middle];
			int sc = GameUtil.StringCompare(cv, v);
			if (sc == 0)
			{
				return this[middle];
			}
			else if (sc == 1)
			{
				end = middle - 1;
			}
			else
			{
				begin = middle + 1;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Finds any index holding v, then collects the run of equal keys around it. Each pass checks
	/// both ends first: a first key above v or a last key below v returns null rather than an empty
	/// array.
	/// </summary>
	public IRow[] FindAllByKey(string key, int v)
	{
		List<IRow> res = new List<IRow>();
		int begin = 0;
		int end = Count - 1;
		int found_index = -1;
		while (end >= begin)
		{
			int cv = intKeys[begin];
			if (cv > v)
			{
				return null;
			}
			else if (cv == v)
			{
				found_index = begin;
				break;
			}
			
			cv = intKeys[end];
			if (cv < v)
			{
				return null;
			}
			else if (cv == v)
			{
				found_index = end;
				break;
			}
			
			int middle = (begin + end)/2;
			cv = intKeys[middle];
			if (cv == v)
			{
				found_index = middle;
				break;
			}
			else if (cv > v)
			{
				begin = begin + 1;
				end = middle - 1;
			}
			else
			{
				begin = middle + 1;
				end = end - 1;
			}
		}
		
		if (found_index == -1)
		{
			return null;
		}
		
		// Walks down from the hit, then the next loop walks up. For keys {2, 5, 5, 5, 8} with a
		// hit at 2, rows 2, 1 and 3 are returned in that order.
		for (int j = found_index; j >= 0; --j)
		{
			if (intKeys[j] != v)
			{
				break;
			}
			res.Add(this[j]);
		}
		
		for (int j = found_index+1; j < Count; ++j)
		{
			if (intKeys[j] != v)
			{
				break;
			}
			res.Add(this[j]);
		}
		
		return res.ToArray();
	}
	
	public IRow[] FindAllByKey(string key, string v)
	{
		List<IRow> res = new List<IRow>();
		int begin = 0;
		int end = Count - 1;
		int found_index = -1;
		while (end >= begin)
		{
			string cv = strKeys[begin];
			
			if (GameUtil.StringCompare(cv, v) == 1)
			{
				return null;
			}
			
			if (cv == v)
			{
				found_index = begin;
				break;
			}
			
			cv = strKeys[end];
			
			if (GameUtil.StringCompare(cv, v) == -1)
			{
				return null;
			}
			if (cv == v)
			{
				found_index = end;
				break;
			}
			
			int middle = (begin + end)/2;
			cv = strKeys[middle];
			if (cv == v)
			{
				found_index = middle;
				break;
			}
			
			if (GameUtil.StringCompare(cv, v) == 1)
			{
				begin = begin + 1;
				end = middle - 1;
			}
			else
			{
				begin = middle + 1;
				end = end - 1;
			}
		}
		
		if (found_index == -1)
		{
			return null;
		}
		
		for (int j = found_index; j >= 0; --j)
		{
			if (strKeys[j] != v)
			{
				break;
			}
			res.Add(this[j]);
		}
		
		for (int j = found_index+1; j < Count; ++j)
		{
			if (strKeys[j] != v)
			{
				break;
			}
			res.Add(this[j]);
		}
		
		return res.ToArray();
	}
}
