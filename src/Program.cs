/*
 * Builds the globals around a new App, passes any arguments to Misc so the loop can pick them up,
 * then runs the app.
 */
using System;
using System.Windows.Forms;

namespace StrokeStyleT
{
	internal static class Program
	{
		/// <summary>
		/// 引数「スコアファイル [小節番号]」があれば、プレイヤーモードでその曲を演奏する。
		/// </summary>
		[STAThread]
		static void Main( string[] args )
		{
			Global.t初期化( new App() );
			if( args.Length > 0 )
				Global.Misc.strArrコマンドライン = args;

			Global.App.Run();
		}
	}
}
