// Stand-in for the Tencent QQ open-platform SDK (SDKQQ): the members the project reads. This build
// is registered with no QQ application, so its id is empty.
public static class SDKQQ
{
	public static readonly string APP_ID = string.Empty;
}
