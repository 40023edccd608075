using FDK;

namespace StrokeStyleT
{
	/// <summary>
	/// 演奏中の曲の背景動画（Song.r現在演奏中のスコアの背景動画）を表示する。
	/// 再生の開始と停止は CAct演奏チップ が背景動画チップで行う。
	/// CDirectShow の代替は画像を持たないので、On進行・On描画 は CActivity のまま（何も描かない）。
	/// </summary>
	internal class CAct背景動画 : CActivity
	{
	}
}
