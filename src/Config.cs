/*
 * Loads and saves the application settings as an XML file, using the public fields as the stored
 * form. t読み込む deserializes the file or falls back to defaults when reading throws. When reading
 * succeeds it also tidies the values: it normalizes extensions, rebuilds the XmlIgnore
 * dictionaries from the flat fields, and resolves list file paths. t保存する writes the paths in macro
 * form and then expands them again, so the instance keeps usable paths after saving.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using FDK;

using Point = System.Drawing.Point;
using Win32 = FDK.Win32;
using StrokeStyleT.Properties;

namespace StrokeStyleT
{
	/// <summary>
	/// コンフィグファイルを読み込んで生成されるインスタンス。
	/// プロパティ（アプリケーション設定値）は頭文字で型を表す。
	/// </summary>
	public class Config
	{
		/// <summary>
		/// Used by t読み込む when the loaded extension list is null or empty; the list itself is
		/// assigned, not a copy.
		/// </summary>
		public static List<string> listデフォルト拡張子 = new List<string>() { ".avi", ".flv", ".mp4", ".wmv", ".mpg", ".mpeg", ".mp3" };


		/// <summary>
		/// SST バージョン情報
		/// </summary>
		public string SSTVersion = Global.App.strアセンブリバージョン;

		/// <summary>
		/// 使用中Kit名
		/// </summary>
		public string CurrentKitName = "Default";

		/// <summary>
		/// 再生速度
		/// </summary>
		public float Speed = 1f;

		/// <summary>
		/// 垂直帰線同期
		/// </summary>
		public bool VSyncWait = true;

		/// <summary>
		/// ウィンドウモード/フルスクリーンモード
		/// </summary>
		public bool Windowed = true;

		/// <summary>
		/// Xが AutoPlay であれば true, HumanPlay であれば false
		/// </summary>
		public bool AutoPlayLeftCymbal = false;
		/// <summary>
		/// Only these flat fields are written to XML; t読み込む copies them into dicAutoPlay, mapping
		/// Tom1, Tom2 and Tom3 to ハイタム, ロータム and フロアタム.
		/// </summary>
		public bool AutoPlayFootPedal = false;
		public bool AutoPlayHiHat = false;
		public bool AutoPlaySnare = false;
		public bool AutoPlayTom1 = false;
		public bool AutoPlayBass = false;
		public bool AutoPlayTom2 = false;
		public bool AutoPlayTom3 = false;
		public bool AutoPlayRightCymbal = false;


		/// <summary>
		/// ログ出力を行うなら true
		/// </summary>
		public bool WriteLog = true;

		/// <summary>
		/// テーマフォルダ名
		/// </summary>
		public string ThemeName = "Default\\";

		/// <summary>
		/// レーン設定
		/// </summary>
		public bool LeftChina = false;
		public bool LeftRide = false;
		public bool LeftSplash = true;

		/// <summary>
		/// ModernStyle 入力方式
		/// </summary>
		public bool BufferedInput = true;

		/// <summary>
		/// Hit音を鳴らす
		/// </summary>
		public bool HitSound = false;

		/// <summary>
		/// 拡張子
		/// </summary>
		public List<string> SongFileExtensions = new List<string>();


		/// <summary>
		/// 判定粗さ
		/// </summary>
		public int PerfectRange = int.Parse(Resources.DEFAULT_PERFECT_RANGE);
		/// <summary>
		/// Defaults come from resource strings via int.Parse; after a successful load these values
		/// are copied into dicRange.
		/// </summary>
		public int GreatRange = int.Parse(Resources.DEFAULT_GREAT_RANGE);
		public int GoodRange = int.Parse(Resources.DEFAULT_GOOD_RANGE);
		public int PoorRange = int.Parse(Resources.DEFAULT_POOR_RANGE);

		/// <summary>
		/// 曲リストファイル
		/// </summary>
		public List<string> SongListFiles = new List<string>();

		/// <summary>
		/// Kitリストファイル
		/// </summary>
		public List<string> KitListFiles = new List<string>();

		/// <summary>
		/// 仮想HitBar位置のデフォルト値
		/// </summary>
		public int VirtualHitBarDistance = 514;

		/// <summary>
		/// HitBar位置
		/// </summary>
		public int HitBarDistance = 514;

		/// <summary>
		/// キーを AutoPlay に変更する場合 true
		/// </summary>
		[XmlIgnore]
		public Dictionary<E演奏レーン, bool> dicAutoPlay = new Dictionary<E演奏レーン, bool>() {
			{ E演奏レーン.左シンバル   , false },
			{ E演奏レーン.フットペダル , false },
			{ E演奏レーン.ハイハット   , false },
			{ E演奏レーン.スネア       , false },
			{ E演奏レーン.ハイタム     , false },
			{ E演奏レーン.バス         , false },
			{ E演奏レーン.ロータム     , false },
			{ E演奏レーン.フロアタム   , false },
			{ E演奏レーン.右シンバル   , false },
		};

		/// <summary>
		/// Keyed lookup of judgement windows; MISS and AUTO are always 0 here and in t読み込む.
		/// </summary>
		[XmlIgnore]
		public Dictionary<E判定, int> dicRange = new Dictionary<E判定, int>() {
			{ E判定.PERFECT	, int.Parse( Resources.DEFAULT_PERFECT_RANGE )	},
			{ E判定.GREAT	, int.Parse( Resources.DEFAULT_GREAT_RANGE )	},
			{ E判定.GOOD	, int.Parse( Resources.DEFAULT_GOOD_RANGE )		},
			{ E判定.POOR	, int.Parse( Resources.DEFAULT_POOR_RANGE )		},	// 固定値だが補完するためここに用意
			{ E判定.MISS	, 0												},	// 固定値
			{ E判定.AUTO	, 0												},	// 固定値
		};

		/// <summary>
		/// すべて AutoPlay なら true
		/// </summary>
		[XmlIgnore]
		public bool b全オートである
		{
			get
			{
				// Reads dicAutoPlay rather than the flat AutoPlay fields, so it reflects them only
				// after the dictionary has been rebuilt.
				foreach( KeyValuePair<E演奏レーン, bool> kvp in this.dicAutoPlay )
				{
					if ( !kvp.Value )
						return false;
				}
				return true;
			}
		}


		/// <summary>
		/// コンフィグファイルを読みこみ、インスタンスを生成。
		/// </summary>
		static internal Config t読み込む( string strFileName )
		{
			// exec records whether the file was read; it gates all validation below.
			var config = new Config();
			bool exec = true;
			try
			{
				C共通.tXMLファイルを読み込む<Config>( strFileName, out config );
			}
			catch ( Exception ex )
			{
				// A missing file is not logged, while any other failure is; in both cases fresh
				// defaults replace whatever was partly read.
				if ( ex as FileNotFoundException == null )
					C共通.t例外の詳細をログに出力する( ex );
				exec = false;
				config = new Config();
			}

			//安全対策
			if( config.SongFileExtensions == null || config.SongFileExtensions.Count == 0 )
				config.SongFileExtensions = listデフォルト拡張子;

			if ( exec )
			{
				//拡張子検証
				for ( int i = 0; i < config.SongFileExtensions.Count; ++i )
				{
					// Adds a leading dot, for example "mp4" becomes ".mp4", while ".avi" is left
					// as is.
					string str拡張子 = config.SongFileExtensions[i].Trim();
					if ( str拡張子.Length > 0 && str拡張子[0] != '.' )
						config.SongFileExtensions[i] = '.' + str拡張子;
				}
				// Drops entries that are null or exactly empty.
				config.SongFileExtensions.RemoveAll((path) => string.IsNullOrEmpty(path));

				// Rebuilt here because the dictionaries are XmlIgnore and only the flat fields
				// come back from the file.
				config.dicAutoPlay = new Dictionary<E演奏レーン, bool>() {
					{ E演奏レーン.左シンバル	, config.AutoPlayLeftCymbal		},
					{ E演奏レーン.フットペダル	, config.AutoPlayFootPedal		},
					{ E演奏レーン.ハイハット	, config.AutoPlayHiHat			},
					{ E演奏レーン.スネア		, config.AutoPlaySnare			},
					{ E演奏レーン.ハイタム		, config.AutoPlayTom1			},
					{ E演奏レーン.バス			, config.AutoPlayBass			},
					{ E演奏レーン.ロータム		, config.AutoPlayTom2			},
					{ E演奏レーン.フロアタム	, config.AutoPlayTom3			},
					{ E演奏レーン.右シンバル	, config.AutoPlayRightCymbal	},
				};
				config.dicRange = new Dictionary<E判定, int>() {
					{ E判定.PERFECT	, config.PerfectRange	},
					{ E判定.GREAT	, config.GreatRange		},
					{ E判定.GOOD	, config.GoodRange		},
					{ E判定.POOR	, config.PoorRange		},	// 固定値だが補完するためここに用意
					{ E判定.MISS	, 0						},	// 固定値
					{ E判定.AUTO	, 0						},	// 固定値
				};

				// songList

				for ( int i = config.SongListFiles.Count - 1; i >= 0; --i )
				{
					// The loop runs backwards so RemoveAt does not shift entries that have not
					// been visited yet.
					if( string.IsNullOrEmpty( config.SongListFiles[i] ) )	// 空定義はスキップ
					{
						config.SongListFiles.RemoveAt( i );
						continue;	// ここまでくればもうマクロ展開・絶対パス補正も不要
					}

					// Macros are expanded first; then the trimmed path is made absolute against
					// the system folder and checked for existence. If that check throws, the entry
					// is removed and logged in its macro form.
					config.SongListFiles[i] = Global.Folder.tファイルパスのマクロを展開する( config.SongListFiles[i] );
					try
					{
						config.SongListFiles[i] = Global.Folder.tパスを絶対パスに変換し存在チェックを行う( config.SongListFiles[i].Trim() , Global.Folder.strシステムフォルダ );
					}
					catch
					{
						Trace.TraceError( "SongList が存在しません。スキップします。[{0}]", Global.Folder.tファイルパスをマクロ付きパスに逆展開する( config.SongListFiles[i] ) );
						config.SongListFiles.RemoveAt( i );
					}
				}
				// kitList

				for ( int i = config.KitListFiles.Count - 1; i >= 0; --i )
				{
					// Same empty-entry, macro and existence handling as the SongList loop above.
					if( string.IsNullOrEmpty( config.KitListFiles[i] ) )	// 空定義はスキップ
					{
						config.KitListFiles.RemoveAt( i );
						continue;	// ここまでくればもうマクロ展開・絶対パス補正も不要
					}

					config.KitListFiles[i] = Global.Folder.tファイルパスのマクロを展開する( config.KitListFiles[i] );
					try
					{
						config.KitListFiles[i] = Global.Folder.tパスを絶対パスに変換し存在チェックを行う( config.KitListFiles[i].Trim() , Global.Folder.strシステムフォルダ );
					}
					catch
					{
						Trace.TraceError( "KitList が存在しません。スキップします。[{0}]", Global.Folder.tファイルパスをマクロ付きパスに逆展開する( config.KitListFiles[i] ) );
						config.KitListFiles.RemoveAt( i );
					}
				}

				//テーマ名も後ろに区切り文字を入れておく
				if ( !config.ThemeName.EndsWith( "\\" ) )
					config.ThemeName += "\\";

				//範囲外の値は修正
				if ( config.Speed <= 0f )
					config.Speed = 1f;
			}

			// どちらの場合であっても、リスト定義が空なら標準リストを与える

			if ( config.SongListFiles.Count == 0 )
			{
				// Runs whether or not the file was read. Both SongList.xml paths are added without
				// an existence check.
				config.SongListFiles.Add( Global.Folder.strシステムフォルダ + "SongList.xml" );
				config.SongListFiles.Add( Global.Folder.strユーザ個別フォルダ + "SongList.xml" );
			}
			if( config.KitListFiles.Count == 0 )
			{
				// The default kit list is added only if it exists, so KitListFiles can still be
				// empty on return.
				string strDefaultKitPath = Global.Folder.strシステムフォルダ +  @"DrumsKits\Default\" + "KitList.xml";
				if ( File.Exists( strDefaultKitPath ) )
					config.KitListFiles.Add( strDefaultKitPath );
			}
			return config;
		}

		/// <summary>
		/// コンフィグファイルとして設定値を保存する。
		/// </summary>
		internal void t保存する( string strFileName )
        {
			// Paths are collapsed to macro form before writing, so the stored file holds macro
			// paths instead of expanded ones.
			for ( int i = 0; i < this.SongListFiles.Count; i++ )
			{
				if( !string.IsNullOrEmpty( this.SongListFiles[i] ) )
					this.SongListFiles[i] = Global.Folder.tファイルパスをマクロ付きパスに逆展開する( this.SongListFiles[i] );
			} 
			for ( int i = 0; i < this.KitListFiles.Count; i++ )
			{
				if( !string.IsNullOrEmpty( this.KitListFiles[i] ) )
					this.KitListFiles[i] = Global.Folder.tファイルパスをマクロ付きパスに逆展開する( this.KitListFiles[i] );
			} 

			// If this throws, the lists stay in macro form because the expansion loops below are
			// skipped.
			C共通.tXMLファイルを保存する<Config>( strFileName, this );

			// Expands the paths back so code that uses this instance after saving sees the same
			// form t読み込む produced.
			for ( int i = 0; i < this.SongListFiles.Count; i++ )
			{
				if( !string.IsNullOrEmpty( this.SongListFiles[i] ) )
					this.SongListFiles[i] = Global.Folder.tファイルパスのマクロを展開する( this.SongListFiles[i] );
			} 
			for ( int i = 0; i < this.KitListFiles.Count; i++ )
			{
				if( !string.IsNullOrEmpty( this.KitListFiles[i] ) )
					this.KitListFiles[i] = Global.Folder.tファイルパスのマクロを展開する( this.KitListFiles[i] );
			} 
		}



		// その他

		#region [ t すべてのAutoPlayを設定する( bool b設定値 ) ]
		internal void tすべてのAutoPlayを設定する( bool b設定値 )
		{
			// Sets the fields on Global.Misc.Config, not on this instance, and does not touch
			// dicAutoPlay, so b全オートである is unchanged until the dictionary is rebuilt.
			Global.Misc.Config.AutoPlayRightCymbal = b設定値;
			Global.Misc.Config.AutoPlayTom3 = b設定値;
			Global.Misc.Config.AutoPlayTom2 = b設定値;
			Global.Misc.Config.AutoPlayBass = b設定値;
			Global.Misc.Config.AutoPlayTom1 = b設定値;
			Global.Misc.Config.AutoPlaySnare = b設定値;
			Global.Misc.Config.AutoPlayHiHat = b設定値;
			Global.Misc.Config.AutoPlayFootPedal = b設定値;
			Global.Misc.Config.AutoPlayLeftCymbal = b設定値;
		} 
		#endregion
	}
}
