/*
 * Holds a single name string. GetName returns null until SetName is called.
 */
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// 名称管理器
    /// </summary>
    public class Name
    {
        private string name;

		public Name()
		{
		}
		
		public void SetName(string name)
		{
			this.name = name; 
		}
		
		public string GetName()
		{
			return name;
		}
    }
}
