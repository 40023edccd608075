/*
 * Plain data for one chip: its kind, bar, time in ms, and hit and visible flags.
 */
namespace StrokeStyleT
{
	/// <summary>
	/// スコア上の１つのチップ。
	/// </summary>
	internal class Cチップ
	{
		public Eチップ eチップ = Eチップ.Unknown;
		public int n小節番号 = 0;
		public long n発声時刻ms = 0;
		public bool bヒット済 = false;
		public bool b可視 = true;
	}
}
