/*
 * Checks single rules in isolation: score parsing and timing, folder macros, input timestamp
 * conversion and lane assignment. The constructor boots the game with one score and Dispose shuts
 * it down, and since xUnit builds a new instance for each test, each test gets its own boot.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FDK;
using StrokeStyleT;
using Xunit;
using static Tests.Cテスト用ゲーム;

namespace Tests
{
	public class 規則のテスト : IDisposable
	{
		public 規則のテスト()
		{
			t起動する( new[] { t譜面( "A" ) } );
		}
		public void Dispose()
		{
			t終了する();
		}

		[Fact]
		public void スコアは小節と分解能から時刻を求め_小節線と拍線を加えて時刻順に並べる()
		{
			string file = Path.Combine( strスコアフォルダ, "rule.sstf" );
			// Bar 0 follows bar 1 in the file, and the title carries a # comment that header
			// reading is expected to strip.
			File.WriteAllText( file, "Title=曲 # コメント\nArtist=人\nComment=説明\nDataCreator=作者\nBPM=120\nBar=1; Lane=Snare; Resolution=4; Chips=3\nBar=0; Lane=Bass; Resolution=2; Chips=1\n" );

			var header = new Cスコア();
			header.tヘッダのみ読み込む( file );
			Assert.Equal( new[] { "曲", "人", "説明", "作者" }, new[] { header.str曲名, header.strアーティスト名, header.strコメント文, header.str曲データの製作者名 } );
			Assert.Null( header.listチップ );

			var score = new Cスコア();
			score.t読み込む( file );
			// At BPM 120 a bar is 2000 ms: the bass at bar 0, chip 1 of 2, gives 1000; the snare
			// at bar 1, chip 3 of 4, gives 2000 + 1500 = 3500.
			Assert.Equal( 1000, score.listチップ.Single( c => c.eチップ == Eチップ.Bass ).n発声時刻ms );		// 小節 = 2000ms
			Assert.Equal( 3500, score.listチップ.Single( c => c.eチップ == Eチップ.Snare ).n発声時刻ms );
			// Bar lines are expected at bars 0, 1 and 2, one past the last bar with chips, and the
			// whole list sorted by time despite the file order.
			Assert.Equal( new long[] { 0, 2000, 4000 }, score.listチップ.Where( c => c.eチップ == Eチップ.小節線 ).Select( c => c.n発声時刻ms ) );
			Assert.Equal( 9, score.listチップ.Count( c => c.eチップ == Eチップ.拍線 ) );
			Assert.Equal( score.listチップ.OrderBy( c => c.n発声時刻ms ).Select( c => c.n発声時刻ms ), score.listチップ.Select( c => c.n発声時刻ms ) );

			// 速度 1 で約２秒かけて HitBar まで落ち、速度に比例する。
			Assert.InRange( score.n指定された時間msに対応する符号付きピクセル数を返す( 2000 ), 500, 530 );
			// Doubling Speed covers the same distance in half the time, so -1000 ms at speed 2
			// matches 2000 ms at speed 1, with the sign flipped.
			Global.Misc.Config.Speed = 2f;
			Assert.InRange( score.n指定された時間msに対応する符号付きピクセル数を返す( -1000 ), -530, -500 );
		}

		[Fact]
		public void マクロは展開と逆展開が往復し_長いフォルダが優先され_ないファイルは例外になる()
		{
			Folder folder = Global.Folder;
			string strユーザ = folder.tファイルパスのマクロを展開する( @"$(User)\a.xml" );
			Assert.Equal( folder.strユーザ個別フォルダ + "a.xml", strユーザ );
			// When both folders match, the longer $(User) folder wins; a path under neither keeps
			// its text.
			Assert.Equal( @"$(User)\a.xml", folder.tファイルパスをマクロ付きパスに逆展開する( strユーザ ) );	// $(AppData) より長い
			Assert.Equal( @"$(AppData)\b.xml", folder.tファイルパスをマクロ付きパスに逆展開する( folder.strユーザ共通フォルダ + "b.xml" ) );
			Assert.Equal( "/elsewhere/c.xml", folder.tファイルパスをマクロ付きパスに逆展開する( "/elsewhere/c.xml" ) );

			// SongList では BOX の子のマクロも展開される。
			string strOSユーザ = folder.strユーザ個別フォルダ.Replace( '\\', '/' );
			File.WriteAllText( strOSユーザ + "c.sstf", t譜面( "C" ) );
			File.WriteAllText( strOSユーザ + "box.xml", @"<SongList><Songs><SongNode><e種別>BOX</e種別><childlen><SongNode><ScoreFile>$(User)\c.sstf</ScoreFile></SongNode></childlen></SongNode></Songs></SongList>" );
			Assert.Equal( folder.strユーザ個別フォルダ + "c.sstf", SongList.t読み込む( strOSユーザ + "box.xml" ).Songs[ 0 ].childlen.Single().ScoreFile );

			// A relative name is joined to the given folder and must exist there; a missing file
			// throws.
			Assert.Equal( folder.strユーザ個別フォルダ + "SongList.xml", folder.tパスを絶対パスに変換し存在チェックを行う( "SongList.xml", folder.strユーザ個別フォルダ ) );
			Assert.Throws<FileNotFoundException>( () => folder.tパスを絶対パスに変換し存在チェックを行う( "none.xml", folder.strユーザ個別フォルダ ) );
		}

		[Fact]
		public void 入力イベントは前回のポーリングから演奏時刻に直され_キーのレーンとチップが決まる()
		{
			tキーを押す( Keys.D );
			tキーを押す( Keys.Q );
			Global.Input.Input管理.tポーリング( true, true );
			long nPC = Global.Input.Input管理.Keyboard.list入力イベント[ 0 ].nTimeStamp;

			KeyAssign ka = Global.Input.KeyAssign;
			// The event came 30 units after the previous poll, which maps to play time 1000, so
			// its converted stamp is 1000 + 30 = 1030.
			ka.t入力イベントリストを構築する( nPC - 30, 1000 );
			Assert.Equal( 1030, ka.list入力イベント[ 0 ].nTimeStamp );
			Assert.True( ka.b押された( Eチップ.Snare ) );
			Assert.False( ka.b押された( Eチップ.Bass ) );

			E演奏レーン lane;
			Eチップ chip;
			ka.t入力イベントに対応する演奏レーンとチップを取得する( ka.list入力イベント[ 0 ], out lane, out chip );
			Assert.Equal( E演奏レーン.スネア, lane );
			Assert.Equal( Eチップ.Snare, chip );
			ka.t入力イベントに対応する演奏レーンとチップを取得する( ka.list入力イベント.First( e => e.nKey == (int) Keys.Q ), out lane, out chip );
			Assert.Equal( Eチップ.Unknown, chip );
		}

		[Fact]
		public void シンバル類のレーンはConfigの左右に従う()
		{
			// China has no fixed side: LeftChina picks its cymbal lane, while Splash is expected
			// on the left under the default config.
			var china = new Cチップ() { eチップ = Eチップ.China };
			Global.Misc.Config.LeftChina = true;
			Assert.Equal( E演奏レーン.左シンバル, Global.Misc.tチップが属する演奏レーンを返す( china ) );
			Global.Misc.Config.LeftChina = false;
			Assert.Equal( E演奏レーン.右シンバル, Global.Misc.tチップが属する演奏レーンを返す( china ) );
			Assert.Contains( Eチップ.Splash, Global.Misc.dic演奏レーンチップ対応表[ E演奏レーン.左シンバル ] );	// 既定は左
			Assert.Equal( E演奏レーン.フットペダル, Global.Misc.tチップが属する演奏レーンを返す( new Cチップ() { eチップ = Eチップ.HiHat_Foot } ) );
		}
	}
}
