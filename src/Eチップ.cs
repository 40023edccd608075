/*
 * Enumerations for chip kinds, judgements and play lanes. Score files name Eチップ members and
 * judgement text is drawn from E判定 names, so renaming a member changes the file format or the
 * display.
 */
namespace StrokeStyleT
{
	/// <summary>
	/// チップの種別。スコアファイルの Lane にはこのメンバ名を書く。
	/// </summary>
	public enum Eチップ
	{
		Unknown,
		None,
		BPM,
		小節線,
		拍線,
		背景動画,
		LeftCrash,
		Ride,
		Ride_Cup,
		China,
		Splash,
		HiHat_Open,
		HiHat_HalfOpen,
		HiHat_Close,
		HiHat_Foot,
		Snare,
		Snare_OpenRim,
		Snare_ClosedRim,
		Snare_Ghost,
		Bass,
		Tom1,
		Tom1_Rim,
		Tom2,
		Tom2_Rim,
		Tom3,
		Tom3_Rim,
		RightCrash,
	}

	/// <summary>
	/// ヒット判定の種別。
	/// </summary>
	public enum E判定
	{
		PERFECT,
		GREAT,
		GOOD,
		POOR,
		MISS,
		AUTO,
	}

	/// <summary>
	/// 演奏レーン（パッド）の種別。
	/// </summary>
	public enum E演奏レーン
	{
		左シンバル,
		フットペダル,
		ハイハット,
		スネア,
		ハイタム,
		バス,
		ロータム,
		フロアタム,
		右シンバル,
	}
}
