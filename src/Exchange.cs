namespace win8startmenu
{
	/// <summary>
	/// 积分兑换成功
	/// </summary>
	public class Exchange : Message
	{
		/// <param name="point">扣除的积分</param>
		public Exchange(string point) : base("积分兑换", "兑换成功，扣除了" + point + "积分。", "")
		{
		}
	}
}
