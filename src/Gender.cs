/// <summary>
/// Player gender with explicit values; UNKNOW is 0 and so the default.
/// </summary>
public enum Gender{ UNKNOW=0, MALE=1, FEMALE=2 };
