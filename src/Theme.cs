/*
 * Gives each drum lane's center point and builds paths into the current theme folder from the
 * system folder and Config.ThemeName. The lane lookup maps each lane to its own point, and any
 * lane without a case of its own falls to the right cymbal position.
 */
using System.Drawing;

namespace StrokeStyleT
{
	/// <summary>
	/// テーマ（画像ファイルの場所とレーンの配置）。
	/// レーンは、小節線が左シンバルレーンの中央から描かれる幅 364 ピクセルの範囲に、左から順に並ぶ。
	/// Y はパッドの中央。
	/// </summary>
	internal class Theme
	{
		/// <summary>
		/// The centers step by about 45.5 pixels (364 divided by 8 gaps), rounded to whole pixels:
		/// 100, 146, 191 and so on up to 464. Every lane shares Y 640.
		/// </summary>
		public Point CenterPositionOfLeftCymbalLane = new Point( 100, 640 );
		public Point CenterPositionOfHiHatLane = new Point( 146, 640 );
		public Point CenterPositionOfFootPedalLane = new Point( 191, 640 );
		public Point CenterPositionOfSnareLane = new Point( 237, 640 );
		public Point CenterPositionOfTom1Lane = new Point( 282, 640 );
		public Point CenterPositionOfBassLane = new Point( 328, 640 );
		public Point CenterPositionOfTom2Lane = new Point( 373, 640 );
		public Point CenterPositionOfTom3Lane = new Point( 419, 640 );
		public Point CenterPositionOfRightCymbalLane = new Point( 464, 640 );

		/// <summary>
		/// 現在のテーマフォルダ内のファイルのパスを返す。
		/// </summary>
		public string tファイルパス( string strファイル名 )
		{
			// The parts are joined with no separator added, so ThemeName has to end with one for
			// the file to land inside the theme folder. For example, "Default\" and "bg.png" give
			// ...Themes\Default\bg.png.
			return Global.Folder.strシステムフォルダ + @"Themes\" + Global.Misc.Config.ThemeName + strファイル名;
		}

		/// <summary>
		/// レーンの中央位置を返す。
		/// </summary>
		public Point tレーンの中央位置( E演奏レーン eレーン )
		{
			switch( eレーン )
			{
				case E演奏レーン.左シンバル: return this.CenterPositionOfLeftCymbalLane;
				case E演奏レーン.ハイハット: return this.CenterPositionOfHiHatLane;
				case E演奏レーン.フットペダル: return this.CenterPositionOfFootPedalLane;
				case E演奏レーン.スネア: return this.CenterPositionOfSnareLane;
				case E演奏レーン.ハイタム: return this.CenterPositionOfTom1Lane;
				case E演奏レーン.バス: return this.CenterPositionOfBassLane;
				case E演奏レーン.ロータム: return this.CenterPositionOfTom2Lane;
				case E演奏レーン.フロアタム: return this.CenterPositionOfTom3Lane;
				default: return this.CenterPositionOfRightCymbalLane;
			}
		}
	}
}
