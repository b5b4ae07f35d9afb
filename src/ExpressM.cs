/*
 * Holds the client's view of one mail listing: the counters and the list of entries received for
 * the current request cookie. SetCookie starts a new request and zeroes every counter through
 * RefreshResult. RefreshResult then sets the totals and starts an empty list, and ExpressDesc
 * appends one entry per message. Calls carrying any other cookie are ignored, so answers to an
 * older request cannot mix into the new one.
 */
using System.Collections.Generic;
using Logic;
using Logic.LPC;
/*
 * 邮件模块
 */
public static class ExpressM
{
	private static List<LPCMapping> express_datas;
    private static int _total_count = 0;//邮件总数
    private static int _start = 0;//起始位置
    private static int _recv = 0;//收件人总数
    private static int _read = 0;//已读取的收件人总数
    private static int _unread = 0;//未读收件人总数
    private static int _unfetched = 0;//未领取的收件人总数
	 private static string _cookie = string.Empty;
	public static string GetCookie()
	{
		return _cookie;
	}
	public static int GetStart()
    {
        return _start;
    }
    public static int GetTotalCount()
    {
        return _total_count;
    }
    public static int GetRecv()
    {
        return _recv;
    }
    public static int GetRead()
    {
        return _read;
    }
    public static int GetUnread()
    {
        return _unread;
    }
    public static int GetUnfetched()
    {
        return _unfetched;
    }
    public static List<LPCMapping> GetAllExpressDatas()
    {
        return express_datas;
    }
	
	public static void ExpressDesc(string cookie, LPCMapping desc)
	{
		if(cookie != _cookie) return;
		express_datas.Add(desc);
	}
	
	public static void RefreshResult(string cookie, int start, int total_count, LPCValue count_info)
	{
		if(cookie != _cookie) return;
		_start = start;		
        _total_count = total_count;
		_recv = count_info.AsMapping["recv"].AsInt;
        _read = count_info.AsMapping["read"].AsInt;
        _unread = count_info.AsMapping["unread"].AsInt;
        _unfetched = count_info.AsMapping["unfetched"].AsInt;
		
		// A new empty list replaces the old one, so each refresh drops the entries appended since
		// the previous refresh.
		express_datas = new List<LPCMapping>();
	}

	public static void SetCookie(string cookie)
	{
		if(_cookie == cookie) return;
		 _cookie = cookie;
         RefreshResult(cookie, 0, 0, 
            Operation.PackArgs("recv", 0, 
                               "read", 0,
                               "unread", 0,
                               "unfetched", 0));
	}
}
