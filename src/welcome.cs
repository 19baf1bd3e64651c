/*
 * Greeting for the first start, explaining clicking and double-clicking the button.
 */
namespace win8startmenu
{
	/// <summary>
	/// 第一次启动时的欢迎窗口
	/// </summary>
	public class welcome : Message
	{
		public welcome() : base("欢迎", "欢迎使用开始菜单！\n单击按钮打开或收起菜单，双击按钮让它跟随鼠标，再次双击停下。", "")
		{
		}
	}
}
