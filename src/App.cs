/*
 * Runs the program: owns the main window, the Direct3D 9 device and the shared activities, and
 * moves between the song-select, play and result stages. Run starts up, then pumps window messages
 * and advances one frame at a time until b終了する is set or the window is disposed, and then shuts
 * down. A frame may rebuild the device, then polls input, handles a pending command line, advances
 * the current stage, acts on its return value and draws it. Only r現在のステージ is active at any time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FDK;
using SlimDX.Direct3D9;

namespace StrokeStyleT
{
	/// <summary>
	/// メインウィンドウ、D3Dデバイス、共通の Activity と、ステージを進めるメインループ。
	/// </summary>
	internal class App
	{
		public Cメインウィンドウ Window;
		public Device D3D9Device = null;
		public CAct英数字 Act英数字 = new CAct英数字();
		public CAct背景動画 Act背景動画 = new CAct背景動画();
		public string strアセンブリバージョン = Assembly.GetExecutingAssembly().GetName().Version.ToString();

		/// <summary>
		/// true にすると、次のフレームで Config に従ってデバイスを作り直す（ウィンドウ／全画面、垂直同期）。
		/// </summary>
		public bool b次のタイミングでD3Dデバイスを変更する = false;

		/// <summary>
		/// 選曲画面で Esc が押されると true になり、ループが終わる。
		/// </summary>
		public bool b終了する = false;

		public App()
		{
			// Field initializers run before this body, so the version string is already set when
			// the title is built.
			this.Window = new Cメインウィンドウ( this, "StrokeStyleT " + this.strアセンブリバージョン, 1280, 720 );
		}

		/// <summary>
		/// ウィンドウを表示し、閉じられるか終了するまでフレームを回す。Global.t初期化() の後に呼ぶ。
		/// </summary>
		public void Run()
		{
			this.t起動する();
			this.Window.Show();
			while( !this.b終了する && !this.Window.IsDisposed )
			{
				Application.DoEvents();
				// DoEvents can close and dispose the window, so the condition is checked again
				// before a frame is drawn.
				if( !this.b終了する && !this.Window.IsDisposed )
					this.tフレームを進める();
			}
			this.t終了する();
		}

		/// <summary>
		/// Global の生成後に行う初期化。選曲ステージから始める。
		/// </summary>
		public void t起動する()
		{
			C共通.LogBlock( "起動", () =>
			{
				if( Global.Misc.Config.WriteLog )
				{
					// AutoFlush writes each log entry at once.
					Trace.Listeners.Add( new TextWriterTraceListener( C共通.tOSのパスに変換する( Global.Folder.strユーザ個別フォルダ + "StrokeStyleT.log" ) ) );
					Trace.AutoFlush = true;
				}

				// 既定の Config が挙げるユーザの SongList.xml がなければ、空のものを作っておく。
				string strユーザSongList = Global.Folder.strユーザ個別フォルダ + "SongList.xml";
				if( !File.Exists( C共通.tOSのパスに変換する( strユーザSongList ) ) )
					new SongList().t保存する( strユーザSongList );

				if( Global.Misc.KitList != null )
					Global.Misc.KitList.tチップに対応するサウンド対応表を構築する();
				Global.Misc.tConfigに記されているSongListをすべて読み込んでマージする();

				// The device must exist before the textures created below on
				// Global.App.D3D9Device.
				this.D3D9Device = new Device( this.Window, Global.Misc.sz論理画面サイズ, Global.Misc.Config.Windowed, Global.Misc.Config.VSyncWait );
				Global.Input.Input管理 = new CInput管理( this.Window.Handle );

				// Activation comes first, since CAct英数字 skips creating its texture when inactive.
				this.Act英数字.On活性化();
				this.Act英数字.OnManagedリソースの作成();

				Global.Stage.r選曲ステージ.t選択曲を最初の曲にリセットする();
				this.tステージを変更する( Global.Stage.r選曲ステージ );
			} );
		}

		/// <summary>
		/// １フレーム分の、入力・進行・描画。
		/// </summary>
		public void tフレームを進める()
		{
			// This runs before BeginScene, so no scene is open when the old device is disposed.
			if( this.b次のタイミングでD3Dデバイスを変更する )
				this.tデバイスを作り直す();

			Global.Input.t入力のポーリングとキー入力イベントへの変換( this.Window.ContainsFocus, Global.Misc.Config.BufferedInput );

			if( Global.Misc.strArrコマンドライン != null )
				this.tコマンドラインを処理する();

			#region [ 進行とステージ遷移 ]
			//-----------------
			int n戻り値 = this.r現在のステージ.On進行();

			// The value is read against the current stage's enum; any stage other than song select
			// and play counts as the result stage.
			if( this.r現在のステージ == Global.Stage.r選曲ステージ )
			{
				if( n戻り値 == (int) C選曲ステージ.E戻り値.曲決定 )
				{
					if( Global.Song.t現在の曲を読み込む() )
						this.t演奏を開始する( 0 );
				}
				else if( n戻り値 == (int) C選曲ステージ.E戻り値.終了 )
				{
					this.b終了する = true;
					return;
				}
			}
			else if( this.r現在のステージ == Global.Stage.r演奏ステージ )
			{
				if( n戻り値 == (int) C演奏ステージ.E戻り値.Clear )
				{
					this.tステージを変更する( Global.Stage.r結果ステージ );
				}
				else if( n戻り値 == (int) C演奏ステージ.E戻り値.演奏中止 )
				{
					this.tステージを変更する( Global.Stage.r選曲ステージ );

					// プレイヤーモードは、AutoPlay を変えた Config をファイルから読み直して終わる。
					if( Global.Misc.bプレイヤーモードである )
					{
						Global.Misc.bプレイヤーモードである = false;
						// Rereading the file drops the all-AutoPlay setting that the command line
						// applied in memory.
						Global.Misc.Config = Config.t読み込む( Global.Folder.strユーザ個別フォルダ + Properties.Resources.XMLNAME_CONFIG );
					}
				}
			}
			else if( n戻り値 == (int) C結果ステージ.E戻り値.終了 )
			{
				this.tステージを変更する( Global.Stage.r選曲ステージ );
			}
			//-----------------
			#endregion

			// 画面のクリアは各ステージの On描画 が行う。
			this.D3D9Device.BeginScene();
			this.r現在のステージ.On描画();
			this.D3D9Device.EndScene();
			this.D3D9Device.Present();
		}

		public void t終了する()
		{
			C共通.LogBlock( "終了", () =>
			{
				// Stage and text resources are released before the device they were created on is
				// disposed.
				this.tステージを変更する( null );
				this.Act英数字.OnManagedリソースの解放();
				this.Act英数字.On非活性化();
				Global.Input.Input管理.Dispose();
				this.D3D9Device.Dispose();
				if( !this.Window.IsDisposed )
					this.Window.Close();
			} );
		}


		#region [ private ]
		//-----------------
		private CStageBase r現在のステージ = null;

		/// <summary>
		/// Teardown reverses setup: resources are released, then the stage is deactivated; the new
		/// stage is activated, then given resources. Null only tears down the old stage.
		/// </summary>
		private void tステージを変更する( CStageBase stage )
		{
			if( this.r現在のステージ != null )
			{
				this.r現在のステージ.OnManagedリソースの解放();
				this.r現在のステージ.On非活性化();
			}
			this.r現在のステージ = stage;
			if( stage != null )
			{
				Trace.TraceInformation( "ステージを {0} に変更します。", stage.eStageID );
				stage.On活性化();
				stage.OnManagedリソースの作成();
			}
		}

		/// <summary>
		/// Song.r現在演奏中の曲 を、新しい演奏ステージで指定小節から演奏する。
		/// </summary>
		private void t演奏を開始する( int n開始小節番号 )
		{
			// Going through null releases the old stage before a fresh C演奏ステージ replaces
			// Global.Stage.r演奏ステージ.
			this.tステージを変更する( null );
			Global.Stage.r演奏ステージ = new C演奏ステージ();
			this.tステージを変更する( Global.Stage.r演奏ステージ );
			Global.Stage.r演奏ステージ.t演奏位置指定( n開始小節番号 );
		}

		/// <summary>
		/// 「スコアファイル [小節番号]」を受け取り、すべて AutoPlay のプレイヤーモードで演奏する。
		/// </summary>
		private void tコマンドラインを処理する()
		{
			string[] args = Global.Misc.strArrコマンドライン;
			Global.Misc.strArrコマンドライン = null;

			C共通.LogBlock( "コマンドラインの処理[" + string.Join( " ", args ) + "]", () =>
			{
				string strスコア = Path.GetFullPath( C共通.tOSのパスに変換する( args[ 0 ].Trim() ) );
				// An optional second argument gives the start bar, e.g. "song.sstf 12" starts at
				// bar 12; a missing or blank one gives 0.
				int n小節番号 = ( args.Length > 1 && args[ 1 ].Trim().Length > 0 ) ? int.Parse( args[ 1 ].Trim() ) : 0;

				Global.Song.r現在演奏中の曲 = new SongNode() { Title = Path.GetFileNameWithoutExtension( strスコア ), ScoreFile = strスコア };
				if( !Global.Song.t現在の曲を読み込む() )
					return;

				Global.Misc.bプレイヤーモードである = true;
				Global.Misc.Config.tすべてのAutoPlayを設定する( true );
				this.t演奏を開始する( n小節番号 );
			} );
		}

		private void tデバイスを作り直す()
		{
			C共通.LogBlock( "D3Dデバイスの再作成", () =>
			{
				// Resources are released before the old device is disposed, and recreated on the
				// new one in reverse order.
				this.b次のタイミングでD3Dデバイスを変更する = false;
				this.r現在のステージ.OnManagedリソースの解放();
				this.Act英数字.OnManagedリソースの解放();

				this.D3D9Device.Dispose();
				this.D3D9Device = new Device( this.Window, Global.Misc.sz論理画面サイズ, Global.Misc.Config.Windowed, Global.Misc.Config.VSyncWait );

				this.Act英数字.OnManagedリソースの作成();
				this.r現在のステージ.OnManagedリソースの作成();
			} );
		}
		//-----------------
		#endregion
	}
}
