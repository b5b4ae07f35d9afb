using System;
using System.Globalization;
using System.Text;
using Logic.LPC;
using UnityEngine;

/// <summary>
/// One row of a config table: a cell per column of the table's desc.
/// In the table's buffer a row is one line of UTF-8 text ending in "\n": its cells in desc order,
/// separated by tabs. An int or float cell is a number, a string cell is the text itself (no tab
/// or line break), a cell of any other type is an LPC value in the text form of LPCSaveString.
/// Cells missing at the end of the line are empty: querying them gives the type's default.
/// </summary>
public class IRow
{
	private string[] columns;
	private string[] types;
	private LPCValue[] cells;

	public IRow(string[] columns, string[] types)
	{
		this.columns = columns;
		this.types = types;
		cells = new LPCValue[columns.Length];
	}

	/// <summary>
	/// Reads the row that starts at byte start of data.
	/// </summary>
	public void RestoreFromBuffer2(string[] columns, string[] types, byte[] data, int start)
	{
		this.columns = columns;
		this.types = types;
		cells = new LPCValue[columns.Length];
		int end = Array.IndexOf(data, (byte)'\n', start);
		if (end < 0)
		{
			end = data.Length;
		}
		string[] texts = Encoding.UTF8.GetString(data, start, end - start).TrimEnd('\r').Split('\t');
		for (int i = 0; i < cells.Length && i < texts.Length; i++)
		{
			cells[i] = Parse(types[i], texts[i]);
		}
	}

	private static LPCValue Parse(string type, string text)
	{
		switch (type)
		{
		case "int":
			return LPCValueFactory.Create(text.Length == 0 ? 0 : int.Parse(text, CultureInfo.InvariantCulture));
		case "float":
			return LPCValueFactory.Create(text.Length == 0 ? 0f : float.Parse(text, CultureInfo.InvariantCulture));
		case "string":
			return LPCValueFactory.Create(text);
		default:
			return LPCRestoreString.RestoreFromString(text);
		}
	}

	public bool Contains(string column)
	{
		return Array.IndexOf(columns, column) >= 0;
	}

	/// <summary>
	/// The cell by its column's type: int, float, string, or the LPCValue itself for other types;
	/// null for a column the table does not have or an empty cell.
	/// </summary>
	public object Query(string column)
	{
		return Cell(Array.IndexOf(columns, column));
	}

	private object Cell(int i)
	{
		if (i < 0 || cells[i] == null)
		{
			return null;
		}
		switch (types[i])
		{
		case "int":
			return cells[i].AsInt;
		case "float":
			return cells[i].AsFloat;
		case "string":
			return cells[i].AsString;
		default:
			return cells[i];
		}
	}

	/// <summary>
	/// Query&lt;LPCValue&gt; gives the cell as it is, any other T the cell by its column's type.
	/// </summary>
	public T Query<T>(string column)
	{
		return Query<T>(column, true);
	}

	/// <summary>
	/// As Query&lt;T&gt;(column); a column the table lacks is logged as a warning unless warnMissing
	/// is false.
	/// </summary>
	public T Query<T>(string column, bool warnMissing)
	{
		int i = Array.IndexOf(columns, column);
		if (warnMissing && i < 0)
		{
			Debug.LogWarning("IRow: no column " + column);
		}
		if (typeof(T) == typeof(LPCValue))
		{
			return i < 0 ? default(T) : (T)(object)cells[i];
		}
		object v = Cell(i);
		return v == null ? default(T) : (T)v;
	}

	/// <summary>
	/// Sets the cell of column index i.
	/// </summary>
	public void Set(int i, LPCValue v)
	{
		cells[i] = v;
	}
}
