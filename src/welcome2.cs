/*
 * Shorter greeting shown on every start after the first.
 */
namespace win8startmenu
{
	/// <summary>
	/// 以后每次启动时的欢迎窗口
	/// </summary>
	public class welcome2 : Message
	{
		public welcome2() : base("欢迎回来", "欢迎回来！单击按钮打开开始菜单。", "")
		{
		}
	}
}
