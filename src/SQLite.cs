/*
 * Holds SQLite schema and row data in memory. SQLiteTable keeps column names in insertion order
 * alongside their field details and builds a CREATE TABLE statement from them. SQLiteRow maps
 * column names to values and can turn them into an LPC mapping, a string dictionary or a shallow
 * copy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;


using Logic;
using Logic.LPC;

public class SQLiteField {
	public string name;
	public string type;
	public int columnID;
	
	public SQLiteField(string name, string type, int columnID) {
		this.name = name;
		this.type = type;
		this.columnID = columnID;
	}
}

public class SQLiteTable {
	public string name;
	
	public SQLiteTable() {}
	
	/// <summary>
	/// The list fixes column order for Fields and SqlCreate; the dictionary gives lookup by name.
	/// </summary>
	private List<string> columns = new List<string>();
	private Dictionary<string,SQLiteField> columnsInfo = new Dictionary<string, SQLiteField>();
	
	public string[] Fields {
		get {
			return columns.ToArray();
		}
	}
	
	public void Add(SQLiteField data) {
		columns.Add(data.name);
		// A repeated column name makes Dictionary.Add throw.
		columnsInfo.Add(data.name, data);
	}
	
	public SQLiteField GetField(string column) {
		// Throws KeyNotFoundException for an unknown column; ExistColumn checks first.
		return columnsInfo[column];
	}
	
	public string SqlCreate() {
		string sql = string.Format("CREATE TABLE `{0}` (", name);
		
		int length = columns.Count;
		if(length < 1) throw new Exception("bad field list, count less than 1");
		
		sql += string.Format("{0} {1}", columns[0], GetField(columns[0]).type);
		
		for(int i=1;i<length;i++) {
			string colomn = columns[i];
			string type = GetField(colomn).type;
			sql += string.Format(", {0} {1}", colomn, type);
		}
		// For table user with columns id INTEGER and nick TEXT this yields CREATE TABLE `user` (id
		// INTEGER, nick TEXT  COLLATE NOCASE ), so the collation clause follows the last column
		// definition.
		sql += string.Format("  COLLATE NOCASE )");
		return sql;
	}
	
	public bool ExistColumn(string column) {
		return columnsInfo.ContainsKey(column);
	}
	
	public override string ToString() {
		return SqlCreate();
	}
}

public class SQLiteRow {
	private Dictionary<string, object> values;
	
	public SQLiteRow() {
		this.values = new Dictionary<string, object>();
	}
	
	public SQLiteRow(int capcity) {
		this.values = new Dictionary<string, object>(capcity);
	}
	
	public bool IsEmpty {
		get {
			return values.Count < 1;
		}
	}
	
	public void Add(string field, object v) {
		this.values.Add(field, v);
	}
	
	public void Replace(string field, object v) {
		this.values[field] = v;
	}
	
	public T Query<T>(string field) {
		if(this.values.ContainsKey(field)) {
			return (T)this.values[field];
		} else {
			// A missing int field reads as 0; any other missing field is returned as null cast to
			// T.
			if(typeof(int) == typeof(T)) {
				return (T)(object)0;
			}
		}
		return (T)(object)null;
	}
	
	public Dictionary<string, string> Raw() {
		Dictionary<string, string> copy = new Dictionary<string, string>(values.Count);
		foreach(KeyValuePair<string, object> kv in values) {
			copy.Add(kv.Key, kv.Value.ToString());
		}
		return copy;
	}
	
	/**
	把数据库返回的类型转化为系统通用类型
	*/
	public LPCValue Convert() {
		LPCValue map = LPCValueFactory.CreateMapping();
		foreach(KeyValuePair<string, object> kv in values) {
			var k = kv.Key;
			var v = kv.Value;
			// Strings are parsed back into LPC values, ints are wrapped directly, and values of
			// any other type are left out of the mapping.
			LPCValue converted = null;
			if(v is string) {
				converted = LPCRestoreString.RestoreFromString((string)v);
			} else if(v is int) {
				converted = LPCValueFactory.Create((int)v);
			}
			
			if(converted != null) map.AsMapping.Add(k, converted);
		}
		return map;
	}
	
	public override string ToString() {
		string result = string.Empty;
		foreach(KeyValuePair<string, object> kv in values) {
			if(kv.Value != null) {
				result += string.Format("{0}={1},", kv.Key, kv.Value.ToString());
			} else {
				result += string.Format("{0}=null,", kv.Key);
			}
		}
		return result;
	}
	
	public bool ContainsField(string field) {
		return this.values.ContainsKey(field);
	}
	
	/// <summary>
	/// The copy has its own dictionary but refers to the same value objects.
	/// </summary>
	public SQLiteRow Copy() {
		SQLiteRow row = new SQLiteRow();
		
		foreach(var kv in values) {
			row.Add(kv.Key, kv.Value);
		}
		
		return row;
	}
}
