using System;

/// <summary>
/// Marks a script method of ScriptM with its script number and a short description. Invoke and
/// ContainsScript reach the marked method SCRIPT_&lt;no&gt; by that number.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
public class ScriptAttribute : Attribute
{
	public ScriptAttribute(int no, string desc)
	{
		No = no;
		Desc = desc;
	}

	public int No { get; private set; }

	public string Desc { get; private set; }
}
