namespace StrokeStyleT
{
	/// <summary>
	/// App のループが進めるステージ。
	/// </summary>
	internal class Stage
	{
		public C選曲ステージ r選曲ステージ = new C選曲ステージ();
		public C演奏ステージ r演奏ステージ = new C演奏ステージ();	// 演奏のたびに作り直す
		public C結果ステージ r結果ステージ = new C結果ステージ();
	}
}
