/*
 * Tests the settings window that F1 opens from song selection. The window holds the game loop
 * until it closes, so t設定ウィンドウを操作する drives it from a WinForms Timer. Afterwards the tests check
 * Config, the saved XML files, the Direct3D device and the song list after confirm or cancel.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using StrokeStyleT;
using Xunit;
using static Tests.Cテスト用ゲーム;

namespace Tests
{
	public class 設定ウィンドウのテスト : IDisposable
	{
		public void Dispose()
		{
			t終了する();
		}

		/// <summary>
		/// 選曲画面で F1 を押し、開いた設定ウィンドウで 操作(ウィンドウ) を行う。
		/// </summary>
		private static void t設定ウィンドウを操作する( Action<Form> 操作 )
		{
			// Starts out as the failure to report, so if the timer never finds the window, the
			// caller still gets an exception instead of passing.
			Exception ex = new Exception( "設定ウィンドウが開きませんでした。" );
			using( var timer = new Timer() { Interval = 100 } )
			{
				timer.Tick += ( s, e ) =>
				{
					// Polls every 100 ms for a visible form with this name; the timer stops at the
					// first match, so the action runs only once.
					var dlg = Application.OpenForms.OfType<Form>().FirstOrDefault( f => f.Name == "C設定ウィンドウ" && f.Visible );
					if( dlg == null )
						return;
					timer.Stop();
					ex = null;
					// A failing action closes the window so t進める can return, and its exception is
					// rethrown once the game loop resumes.
					try { 操作( dlg ); }
					catch( Exception e操作 ) { ex = e操作; dlg.Close(); }
				};
				timer.Start();
				tキーを押す( Keys.F1 );
				t進める();	// ウィンドウが閉じるまで戻らない
			}
			Global.App.Window.Focus();	// ウィンドウマネージャがないので、フォーカスを戻す
			if( ex != null )
				throw ex;
		}

		private static Control tコントロール( Form dlg, string name )
		{
			// Nested controls are searched too; a name that is not found throws
			// IndexOutOfRangeException.
			return dlg.Controls.Find( name, true )[ 0 ];
		}

		[Fact]
		public void レーンキーで一括切替えして確定すると_Configが保存されデバイスが作り直され_BOXと中の曲が残る()
		{
			t起動する( new[] { t譜面( "A" ), t譜面( "B" ) }, strSongList:
				"<SongList><Songs><SongNode><Title>Box</Title><e種別>BOX</e種別><childlen><SongNode><Title>T0</Title><ScoreFile>{0}/song0.sstf</ScoreFile></SongNode></childlen></SongNode>" +
				"<SongNode><Title>T1</Title><ScoreFile>{0}/song1.sstf</ScoreFile></SongNode></Songs></SongList>" );
			t進める();
			var device = Global.App.D3D9Device;
			string strユーザSongList = Global.Folder.strユーザ個別フォルダ.Replace( '\\', '/' ) + "SongList.xml";

			t設定ウィンドウを操作する( ( dlg ) =>
			{
				dlg.ActiveControl = tコントロール( dlg, "checkBox一括切替え" );
				tキーを押す( Keys.F );		// ハイタム：チェックボックスを切り替える
				t待つ();
				dlg.ActiveControl = tコントロール( dlg, "checkBoxVSyncWait" );
				tキーを押す( Keys.J );		// ロータム：同上
				t待つ();
				tキーを押す( Keys.L );		// シンバル：確定
			} );

			// The bulk toggle is expected to turn on the cymbal AutoPlays, bass AutoPlay and hit
			// sound, and confirming writes them to Config.xml.
			Assert.True( Global.Misc.Config.AutoPlayLeftCymbal && Global.Misc.Config.AutoPlayRightCymbal && Global.Misc.Config.HitSound );
			string strConfig = File.ReadAllText( Global.Folder.strユーザ個別フォルダ.Replace( '\\', '/' ) + "Config.xml" );
			Assert.Contains( "<AutoPlayBass>true</AutoPlayBass>", strConfig );
			Assert.Contains( "<VSyncWait>false</VSyncWait>", strConfig );
			// The device is only expected to be replaced after one more frame.
			t進める();
			Assert.NotSame( device, Global.App.D3D9Device );

			// BOX と中の曲は、読み込み直しても保存し直しても１つずつ残る。
			Assert.Equal( new[] { "T0", "T1" }, Global.Song.list曲リスト.Select( s => s.Title ) );
			// Confirming again re-saves SongList.xml; the box must still hold a single child, not
			// a duplicate.
			t設定ウィンドウを操作する( ( dlg ) => ( (Button) tコントロール( dlg, "button確定" ) ).PerformClick() );
			var songlist = SongList.t読み込む( strユーザSongList );
			Assert.Equal( SongNode.E種別.BOX, songlist.Songs[ 0 ].e種別 );
			Assert.Single( songlist.Songs[ 0 ].childlen );
			Assert.Equal( new[] { "T0", "T1" }, Global.Song.list曲リスト.Select( s => s.Title ) );

			// 取り消しなら何も変わらない。
			t設定ウィンドウを操作する( ( dlg ) =>
			{
				( (CheckBox) tコントロール( dlg, "checkBoxBass" ) ).Checked = false;
				( (Button) tコントロール( dlg, "button取り消し" ) ).PerformClick();
			} );
			Assert.True( Global.Misc.Config.AutoPlayBass );
		}

		[Fact]
		public void SongListをすべて除いて確定すると_曲のない選曲画面になり_設定とEscは使える()
		{
			t起動する( new[] { t譜面( "A" ) } );
			t進める();

			t設定ウィンドウを操作する( ( dlg ) =>
			{
				( (TabControl) tコントロール( dlg, "tabControl設定" ) ).SelectedIndex = 1;
				var tree = (TreeView) tコントロール( dlg, "treeView曲ツリー" );
				// Always takes the first node and counts down from the starting count, since each
				// removal shrinks Nodes.
				for( int i = tree.Nodes.Count; i > 0; i-- )
				{
					tree.SelectedNode = tree.Nodes[ 0 ];
					( (Button) tコントロール( dlg, "button選択項目をリストから除去" ) ).PerformClick();
				}
				// SongList がないところへのドロップは何もしない。
				var drop = new DragEventArgs( new DataObject( DataFormats.FileDrop, new[] { Path.Combine( strスコアフォルダ, "song0.sstf" ) } ), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy );
				// OnDragDrop is protected, so reflection raises the drop without a real drag.
				typeof( Control ).GetMethod( "OnDragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance ).Invoke( tree, new object[] { drop } );
				Assert.Empty( tree.Nodes );
				( (Button) tコントロール( dlg, "button確定" ) ).PerformClick();
			} );
			Assert.Empty( Global.Song.list曲リスト );

			// Return and Down on an empty list must leave the selection stage active.
			tキーを押す( Keys.Return ); t進める();
			tキーを押す( Keys.Down ); t進める();
			Assert.True( Global.Stage.r選曲ステージ.b活性化してる );
			t設定ウィンドウを操作する( ( dlg ) => ( (Button) tコントロール( dlg, "button取り消し" ) ).PerformClick() );
			tキーを押す( Keys.Escape ); t進める();
			Assert.True( Global.App.b終了する );
		}

		/// <summary>
		/// 設定ウィンドウのタイマが入力を処理するまで待つ。
		/// </summary>
		private static void t待つ()
		{
			var sw = System.Diagnostics.Stopwatch.StartNew();
			// Pumps messages for 300 ms, so the dialog's timer and key handling run while the test
			// waits on the UI thread.
			while( sw.ElapsedMilliseconds < 300 )
				Application.DoEvents();
		}
	}
}
