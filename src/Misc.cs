/*
 * Holds app-wide state: the user's config, the theme, the chosen drum kit, the play timer, the
 * logical screen size, the texture format and any command-line request. The constructor reads the
 * config first and then picks a kit from the config's kit lists. The lane-to-chip table is built
 * lazily and rebuilt whenever the three cymbal-side settings change, and lane lookups for chips go
 * through it. Song lists named in the config are flattened into Global.Song's selection list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using FDK;
using SlimDX.Direct3D9;

namespace StrokeStyleT
{
	/// <summary>
	/// 設定・テーマ・キット・タイマなど、アプリ全体で使うもの。
	/// Global.t初期化() の中で生成されるので、コンストラクタでは Global.Misc と Global.Song を使えない。
	/// </summary>
	internal class Misc
	{
		public Config Config;
		public Theme Theme = new Theme();
		public KitList KitList = null;

		/// <summary>
		/// １つのドラムサウンドを同時に鳴らせる数。
		/// </summary>
		public int n音声多重度 = 4;

		public CTimer rc演奏用タイマ = new CTimer( CTimer.E種別.MultiMedia );
		public long n曲開始時のリアルタイム現在時刻ms = 0;
		public Size sz論理画面サイズ = new Size( 1280, 720 );
		public Format TextureFormat = Format.A8R8G8B8;

		/// <summary>
		/// 「スコアファイル [小節番号]」。ループが１度だけ受け取り、null に戻す。
		/// </summary>
		public string[] strArrコマンドライン = null;

		public bool bプレイヤーモードである = false;
		public bool bプレイヤーモードではない
		{
			get { return !this.bプレイヤーモードである; }
		}

		public Misc()
		{
			this.Config = Config.t読み込む( Global.Folder.strユーザ個別フォルダ + Properties.Resources.XMLNAME_CONFIG );

			// 使用中の Kit を読み込む。なければ最初の Kit。
			foreach( string strKitList in this.Config.KitListFiles )
			{
				try
				{
					KitList kitlist = KitList.t読み込む( strKitList );
					// The first kit that loads becomes the fallback, and a later one replaces it
					// only when its name matches CurrentKitName. For example, with lists A, B
					// (current) and C, A is taken, B replaces it and the loop stops, so C is never
					// read.
					if( this.KitList == null || kitlist.KitName == this.Config.CurrentKitName )
						this.KitList = kitlist;
					if( kitlist.KitName == this.Config.CurrentKitName )
						break;
				}
				catch( Exception e )
				{
					// A list that fails to load is logged and skipped; if every list fails,
					// KitList stays null.
					C共通.t例外の詳細をログに出力する( e );
					Trace.TraceError( "KitList の読み込みに失敗しました。[{0}]", strKitList );
				}
			}
		}

		/// <summary>
		/// 演奏レーンごとの、そのレーンで打てるチップ。シンバル類は Config の LeftChina/LeftRide/LeftSplash に従う。
		/// </summary>
		public Dictionary<E演奏レーン, List<Eチップ>> dic演奏レーンチップ対応表
		{
			get
			{
				// The cache key is the three cymbal-side flags, so changing any of them in Config
				// makes the next get rebuild the table.
				var key = ( this.Config.LeftChina, this.Config.LeftRide, this.Config.LeftSplash );
				if( this._dic演奏レーンチップ対応表 == null || key != this._対応表のキー )
				{
					// Example: with LeftChina true and the other two false, the left lane gets
					// LeftCrash and China, and the right lane gets RightCrash, Ride, Ride_Cup and
					// Splash.
					var 左 = new List<Eチップ>() { Eチップ.LeftCrash };
					var 右 = new List<Eチップ>() { Eチップ.RightCrash };
					( this.Config.LeftChina ? 左 : 右 ).Add( Eチップ.China );
					( this.Config.LeftRide ? 左 : 右 ).AddRange( new[] { Eチップ.Ride, Eチップ.Ride_Cup } );
					( this.Config.LeftSplash ? 左 : 右 ).Add( Eチップ.Splash );

					this._dic演奏レーンチップ対応表 = new Dictionary<E演奏レーン, List<Eチップ>>() {
						{ E演奏レーン.左シンバル, 左 },
						{ E演奏レーン.フットペダル, new List<Eチップ>() { Eチップ.HiHat_Foot } },
						{ E演奏レーン.ハイハット, new List<Eチップ>() { Eチップ.HiHat_Close, Eチップ.HiHat_HalfOpen, Eチップ.HiHat_Open } },
						{ E演奏レーン.スネア, new List<Eチップ>() { Eチップ.Snare, Eチップ.Snare_OpenRim, Eチップ.Snare_ClosedRim, Eチップ.Snare_Ghost } },
						{ E演奏レーン.ハイタム, new List<Eチップ>() { Eチップ.Tom1, Eチップ.Tom1_Rim } },
						{ E演奏レーン.バス, new List<Eチップ>() { Eチップ.Bass } },
						{ E演奏レーン.ロータム, new List<Eチップ>() { Eチップ.Tom2, Eチップ.Tom2_Rim } },
						{ E演奏レーン.フロアタム, new List<Eチップ>() { Eチップ.Tom3, Eチップ.Tom3_Rim } },
						{ E演奏レーン.右シンバル, 右 },
					};
					this._対応表のキー = key;
				}
				return this._dic演奏レーンチップ対応表;
			}
		}

		public E演奏レーン tチップが属する演奏レーンを返す( Cチップ cチップ )
		{
			// Each chip kind appears in only one list, so the first match is the only match; a
			// kind found in no list gives the enum's zero value.
			foreach( var kvp in this.dic演奏レーンチップ対応表 )
			{
				if( kvp.Value.Contains( cチップ.eチップ ) )
					return kvp.Key;
			}
			return default( E演奏レーン );
		}

		public void tデバイスをクリアする()
		{
			Global.App.D3D9Device.Clear( Color.Black );
		}

		/// <summary>
		/// ファイルがなければログを出して null を返す。
		/// </summary>
		public CTexture tテクスチャを生成する( string strファイル名 )
		{
			string strOSパス = C共通.tOSのパスに変換する( strファイル名 );
			if( !File.Exists( strOSパス ) )
			{
				Trace.TraceWarning( "画像ファイルが存在しません。[{0}]", strファイル名 );
				return null;
			}
			using( var bitmap = new Bitmap( strOSパス ) )
				return new CTexture( Global.App.D3D9Device, bitmap, this.TextureFormat );
		}

		/// <summary>
		/// Config.SongListFiles の SongList を順にすべて読み込み、選曲用の曲リストにする。BOX は中の曲に置き換える。
		/// </summary>
		public void tConfigに記されているSongListをすべて読み込んでマージする()
		{
			var list = new List<SongNode>();
			foreach( string strSongList in this.Config.SongListFiles )
			{
				// Each entry has its macros expanded first, and a null SongList is skipped without
				// a log.
				SongList songlist = SongList.t読み込む( Global.Folder.tファイルパスのマクロを展開する( strSongList ) );
				if( songlist != null )
					this.t曲を再帰的に追加する( songlist.Songs, list );
			}
			// The list is replaced rather than appended to, so calling this again reloads
			// everything from scratch.
			Global.Song.list曲リスト = list;
		}


		#region [ private ]
		//-----------------
		private Dictionary<E演奏レーン, List<Eチップ>> _dic演奏レーンチップ対応表 = null;
		private (bool, bool, bool) _対応表のキー;

		/// <summary>
		/// Walks the tree depth first, putting each BOX's contents where the BOX stood and leaving
		/// out the BOX nodes themselves; for example, [A, BOX[B, BOX[C]], D] gives [A, B, C, D].
		/// </summary>
		private void t曲を再帰的に追加する( List<SongNode> songs, List<SongNode> list )
		{
			foreach( SongNode song in songs )
			{
				if( song.e種別 == SongNode.E種別.BOX )
					this.t曲を再帰的に追加する( song.childlen, list );
				else
					list.Add( song );
			}
		}
		//-----------------
		#endregion
	}
}
