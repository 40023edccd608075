/*
 * Drives the game through whole play sessions with the shared test helpers: it boots with
 * generated scores, advances frames, injects keys, then checks which stage is active and what
 * Global holds. The tests move through the stages in order, from song selection to performance to
 * result and back, and Dispose shuts the game down after every test, so each test boots its own.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using FDK;
using System.Linq;
using System.Windows.Forms;
using StrokeStyleT;
using Xunit;
using static Tests.Cテスト用ゲーム;

namespace Tests
{
	public class 演奏の流れのテスト : System.IDisposable
	{
		public void Dispose()
		{
			t終了する();
		}

		[Fact]
		public void 選曲は上下で巡回し_決定した曲を演奏し_結果から戻り_Escで終わる()
		{
			t起動する( new[] { t譜面( "A", "Bar=1; Lane=Snare; Resolution=1; Chips=0" ), t譜面( "B", "Bar=1; Lane=Snare; Resolution=1; Chips=0" ) } );
			t進める();
			Assert.True( Global.Stage.r選曲ステージ.b活性化してる );

			tキーを押す( Keys.Down ); t進める();
			tキーを押す( Keys.Down ); t進める();	// 2曲なので先頭に戻る
			tキーを押す( Keys.Up ); t進める();		// 先頭から上は末尾
			tキーを押す( Keys.Return ); t進める();
			// Down, Down wraps back to the first song and Up from there lands on the last, so with
			// two scores the second one is played.
			Assert.Equal( "T1", Global.Song.r現在演奏中の曲.Title );
			Assert.True( Global.Stage.r演奏ステージ.b活性化してる );
			Global.App.b次のタイミングでD3Dデバイスを変更する = true;	// 演奏中のデバイス再作成でも続く
			t進める( 2 );

			t進める( () => Global.Stage.r結果ステージ.b活性化してる );
			tキーを押す( Keys.A ); t進める();	// 左シンバルでも戻る
			Assert.True( Global.Stage.r選曲ステージ.b活性化してる );

			tキーを押す( Keys.Escape ); t進める();
			Assert.True( Global.App.b終了する );
		}

		[Fact]
		public void 打ったチップは判定され_見逃したチップはMISS_AutoPlayではAUTOと数えられる()
		{
			// The snare sits at the start of bar 1 and the bass half a bar later, so only the
			// snare is hit below and the bass is left to pass.
			string score = t譜面( "A", "Bar=1; Lane=Snare; Resolution=1; Chips=0", "Bar=1; Lane=Bass; Resolution=2; Chips=1" );
			t起動する( new[] { score } );
			Global.Misc.Config.HitSound = true;		// 既定のキットの音も鳴らす
			t進める();
			tキーを押す( Keys.Return ); t進める();

			t進める( () => Global.Misc.rc演奏用タイマ.n現在時刻ms >= 1000 );	// スネアの発声時刻
			tキーを押す( Keys.D );
			t進める( () => Global.Stage.r結果ステージ.b活性化してる );
			var dic = Global.Stage.r演奏ステージ.dicヒットした回数;
			// The hit must land in exactly one of the four hit judgements, and which one depends
			// on timing, so the four counts are summed.
			Assert.Equal( 1, dic[ E判定.PERFECT ] + dic[ E判定.GREAT ] + dic[ E判定.GOOD ] + dic[ E判定.POOR ] );
			Assert.Equal( 1, dic[ E判定.MISS ] );
			Assert.Equal( 0, dic[ E判定.AUTO ] );

			tキーを押す( Keys.Escape ); t進める();
			// Back in selection, with every AutoPlay on both chips are expected as AUTO and none
			// as MISS.
			Global.Misc.Config.tすべてのAutoPlayを設定する( true );
			tキーを押す( Keys.Return ); t進める();
			t進める( () => Global.Stage.r結果ステージ.b活性化してる );
			dic = Global.Stage.r演奏ステージ.dicヒットした回数;
			Assert.Equal( 2, dic[ E判定.AUTO ] );
			Assert.Equal( 0, dic[ E判定.MISS ] );
		}

		[Fact]
		public void 発声時刻シフトは上下キーで変わり_Escで保存され_次の演奏で使われる()
		{
			t起動する( new[] { t譜面( "A", "Bar=3; Lane=Snare; Resolution=1; Chips=0" ) } );
			t進める();
			tキーを押す( Keys.Return ); t進める();

			tキーを押す( Keys.Up ); t進める();
			tキーを押す( Keys.Up ); t進める();
			tキーを押す( Keys.ShiftKey, false ); t進める();
			tキーを押す( Keys.Up ); t進める();
			// The four steps net to 2: the shifted Down counts -10, so the three Ups together give
			// 12.
			tキーを押す( Keys.Down ); t進める();		// Shift を押したままなので -10
			Assert.Equal( 2, Global.Song.r現在演奏中の曲のスコア.r全ユーザ共通プロパティ.nチップ発声時刻シフト値ms );

			tキーを押す( Keys.Escape ); t進める();
			Assert.True( Global.Stage.r選曲ステージ.b活性化してる );
			// The folder string uses backslashes and ends with a separator; they are replaced by
			// slashes before it is read as a file path.
			string strファイル = Global.Folder.strユーザ共通フォルダ.Replace( '\\', '/' ) + "SongProperties.xml";
			Assert.Contains( "<nチップ発声時刻シフト値ms>2</nチップ発声時刻シフト値ms>", File.ReadAllText( strファイル ) );

			// 起動し直しても、同じ曲はシフト値 2 で始まる。
			string strスコア = Global.Song.r現在演奏中の曲.ScoreFile;
			// A fresh App has no song loaded, so a SongNode carrying only the score path must be
			// enough for the saved shift value to come back.
			t終了する();
			Global.t初期化( new App() );
			Global.Song.r現在演奏中の曲 = new SongNode() { ScoreFile = strスコア };
			Assert.True( Global.Song.t現在の曲を読み込む() );
			Assert.Equal( 2, Global.Song.r現在演奏中の曲のスコア.r全ユーザ共通プロパティ.nチップ発声時刻シフト値ms );
		}

		[Fact]
		public void メディアのないスコアは始まらず選曲に留まる()
		{
			t起動する( new[] { t譜面( "A", "Bar=1; Lane=Snare; Resolution=1; Chips=0" ) }, bメディア: false );
			t進める();
			tキーを押す( Keys.Return ); t進める( 2 );
			Assert.True( Global.Stage.r選曲ステージ.b活性化してる );
			Assert.False( Global.Stage.r演奏ステージ.b活性化してる );
		}

		[Fact]
		public void コマンドラインの曲は全AutoPlayで指定小節から演奏し_Escで設定を読み直す()
		{
			t起動する( new[] { t譜面( "A", "Bar=1; Lane=Snare; Resolution=1; Chips=0", "Bar=2; Lane=Bass; Resolution=1; Chips=0" ) } );
			// The command line gives a score path and a start bar; with bar 2 the snare in bar 1
			// is hidden and only the bass is played.
			Global.Misc.strArrコマンドライン = new[] { Path.Combine( strスコアフォルダ, "song0.sstf" ), "2" };
			t進める();

			Assert.True( Global.Stage.r演奏ステージ.b活性化してる );
			Assert.True( Global.Misc.bプレイヤーモードである );
			Assert.True( Global.Misc.Config.AutoPlaySnare && Global.Misc.Config.AutoPlayBass );
			var chips = Global.Song.r現在演奏中の曲のスコア.listチップ;
			Assert.False( chips.First( c => c.eチップ == Eチップ.Snare ).b可視 );	// 小節 2 より前
			Assert.True( chips.First( c => c.eチップ == Eチップ.Bass ).b可視 );

			// After the chip index goes negative and two more frames pass, player mode is expected
			// to keep the performance stage, with only the bass counted.
			t進める( () => Global.Stage.r演奏ステージ.n描画開始チップ番号 < 0 );
			t進める( 2 );
			Assert.True( Global.Stage.r演奏ステージ.b活性化してる );	// 終わっても演奏画面のまま
			Assert.Equal( 1, Global.Stage.r演奏ステージ.dicヒットした回数[ E判定.AUTO ] );

			// 別プロセスから WM_COPYDATA で届いたコマンドラインで演奏し直し、Esc で選曲に戻る。
			var cd = new CWin32.COPYDATA() { lpData = Path.Combine( strスコアフォルダ, "song0.sstf" ) + "\n" };
			// cbData is a byte count: UTF-16 characters plus the terminating null, two bytes each,
			// so a 40-character path gives 82.
			cd.cbData = ( cd.lpData.Length + 1 ) * 2;
			IntPtr ptr = Marshal.AllocHGlobal( Marshal.SizeOf( cd ) );
			// fDeleteOld is false because the block is fresh; DestroyStructure then frees the
			// string marshalled for lpData before the block itself is freed.
			Marshal.StructureToPtr( cd, ptr, false );
			var m = Message.Create( Global.App.Window.Handle, CWin32.WM_COPYDATA, IntPtr.Zero, ptr );
			Global.App.Window.WindowTarget.OnMessage( ref m );
			Marshal.DestroyStructure( ptr, typeof( CWin32.COPYDATA ) );
			Marshal.FreeHGlobal( ptr );
			t進める();
			// An AUTO count back at 0 shows the performance restarted.
			Assert.Equal( 0, Global.Stage.r演奏ステージ.dicヒットした回数[ E判定.AUTO ] );
			tキーを押す( Keys.Escape ); t進める();
			Assert.True( Global.Stage.r選曲ステージ.b活性化してる );
			// Leaving player mode with AutoPlay off again shows Escape re-read the config.
			Assert.False( Global.Misc.bプレイヤーモードである );
			Assert.False( Global.Misc.Config.AutoPlaySnare );
		}
	}
}
