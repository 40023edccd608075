namespace StrokeStyleT
{
	/// <summary>
	/// 現在のユーザ。
	/// </summary>
	internal class User
	{
		public string str現在のユーザ名 = "Guest";
	}
}
