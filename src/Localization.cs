using System.Reflection;

public static partial class L {
	public static string _(string name){
		// Finds a public static field of L by exact, case-sensitive name.
		FieldInfo f = typeof(L).GetField(name, BindingFlags.Public | BindingFlags.Static);
		// Unknown names return an empty string instead of throwing.
		if(f == null) return string.Empty;
		return (string)f.GetValue(null);
	}
}
