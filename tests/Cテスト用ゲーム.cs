/*
 * Runs the game inside the test process for xUnit tests. Each start deletes the user's app-data
 * folder and a temp score folder, then writes the scores, empty media files and a SongList. It
 * then builds the globals, starts App, advances frames by hand and feeds key messages straight
 * into the input filter. Tests run one at a time because they all share the global App and these
 * folders.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using StrokeStyleT;

[assembly: Xunit.CollectionBehavior( DisableTestParallelization = true )]

namespace Tests
{
	/// <summary>
	/// 新しいユーザフォルダでゲームを起動し、フレームを進め、キーを押す。
	/// </summary>
	internal static class Cテスト用ゲーム
	{
		public static string strスコアフォルダ = Path.Combine( Path.GetTempPath(), "StrokeStyleT.tests.scores" );

		/// <summary>
		/// BPM 240（１小節 1000ms）、小節 0 に背景動画チップを持つスコアの本文。
		/// </summary>
		public static string t譜面( string strタイトル, params string[] arrチップ行 )
		{
			// The chip lines follow the header, one per line.
			return "# test\nTitle=" + strタイトル + "\nArtist=Tester\nComment=c\nDataCreator=d\nBPM=240\nBar=0; Lane=背景動画; Resolution=1; Chips=0\n" + string.Join( "\n", arrチップ行 ) + "\n";
		}

		/// <summary>
		/// スコアを song0.sstf, song1.sstf, ... として（bメディア なら同名の .mp3 も）書き、ユーザの SongList.xml に並べて起動する。
		/// strSongList を与えればそれを SongList.xml にする（{0} はスコアフォルダ）。
		/// </summary>
		public static void t起動する( string[] arrスコア, bool bメディア = true, string strSongList = null )
		{
			// A game left running by an earlier test is ended before its folders are deleted and
			// rebuilt.
			t終了する();

			string strAppData = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "StrokeStyleT" );
			foreach( string dir in new[] { strAppData, strスコアフォルダ } )
			{
				if( Directory.Exists( dir ) )
					Directory.Delete( dir, true );
			}
			string strユーザ = Path.Combine( strAppData, "Users", "Guest" );
			Directory.CreateDirectory( strユーザ );
			Directory.CreateDirectory( strスコアフォルダ );

			var songs = new StringBuilder();
			for( int i = 0; i < arrスコア.Length; i++ )
			{
				string file = Path.Combine( strスコアフォルダ, "song" + i + ".sstf" );
				File.WriteAllText( file, arrスコア[ i ] );
				if( bメディア )
					File.WriteAllText( Path.ChangeExtension( file, ".mp3" ), "" );
				songs.Append( "<SongNode><Title>T" + i + "</Title><ScoreFile>" + file + "</ScoreFile></SongNode>" );
			}
			// A custom strSongList goes through string.Format, so {0} becomes the score folder,
			// {1} the generated SongNode elements, and any literal braces must be doubled.
			File.WriteAllText( Path.Combine( strユーザ, "SongList.xml" ), string.Format( strSongList ?? "<SongList><Songs>{1}</Songs></SongList>", strスコアフォルダ, songs ) );

			Global.t初期化( new App() );
			Global.App.t起動する();
			Global.App.Window.Show();
			Global.App.Window.Focus();
			b起動中 = true;
		}

		public static void t終了する()
		{
			if( !b起動中 )
				return;
			b起動中 = false;
			Global.App.t終了する();
		}

		public static void t進める( int nフレーム数 = 1 )
		{
			for( int i = 0; i < nフレーム数; i++ )
			{
				// Window messages are pumped before each frame so that focus and paint messages
				// are handled before the game advances.
				Application.DoEvents();
				Global.App.tフレームを進める();
			}
		}

		/// <summary>
		/// 条件が成り立つまでフレームを進める。nタイムアウトms を過ぎたら失敗。
		/// </summary>
		public static void t進める( Func<bool> 条件, int nタイムアウトms = 15000 )
		{
			var sw = Stopwatch.StartNew();
			// The condition is checked before every frame, and the timeout counts wall-clock time
			// rather than frames.
			while( !条件() )
			{
				if( sw.ElapsedMilliseconds > nタイムアウトms )
					throw new TimeoutException( "条件が成り立ちませんでした。" );
				t進める();
			}
		}

		/// <summary>
		/// キーを押して離す（bを離す が false なら押したまま）。宛先は hWnd（既定は入力管理のウィンドウ）。
		/// </summary>
		public static void tキーを押す( Keys key, bool bを離す = true, IntPtr? hWnd = null )
		{
			IntPtr h = hWnd ?? Global.Input.Input管理.hWnd;
			// The values 0x100 and 0x101 are WM_KEYDOWN and WM_KEYUP. Calling the filter directly
			// queues them without going through the OS, and the game sees them at its next poll. A
			// second press with no release in between is dropped as auto-repeat.
			var down = Message.Create( h, 0x100, (IntPtr) key, IntPtr.Zero );
			Global.Input.Input管理.PreFilterMessage( ref down );
			if( bを離す )
			{
				var up = Message.Create( h, 0x101, (IntPtr) key, IntPtr.Zero );
				Global.Input.Input管理.PreFilterMessage( ref up );
			}
		}

		private static bool b起動中 = false;
	}
}
