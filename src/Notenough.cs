/*
 * Fixed notice, without a sender, that points are too few to exchange.
 */
namespace win8startmenu
{
	/// <summary>
	/// 积分不足，无法兑换
	/// </summary>
	public class Notenough : Message
	{
		public Notenough() : base("积分兑换", "您的积分不足，无法兑换。", "")
		{
		}
	}
}
