/*
 * Describes a drum kit as a name plus one sound file path per drum sound, read from and written to
 * XML, and turns those paths into playable sounds. t読み込む loads the file and expands path macros so
 * the fields hold real paths; t保存する turns them back into macro form only for the write.
 * tチップに対応するサウンド対応表を構築する has to run before tドラムサウンドを再生する, because it fills the two dictionaries
 * that playback reads. Each chip kind gets n音声多重度 players used in turn, and a hi-hat stroke stops
 * any hi-hat sound still playing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using FDK;

namespace StrokeStyleT
{
    public class KitList
	{
		#region [Static public methods ]
		//-----------------
	    /// <summary>
        /// ドラムキット構成ファイルを読み込む
	    /// </summary>
	    /// <param name="strFileName">構成ファイル名</param> 
	    static internal KitList t読み込む( string strFileName )
	    {
			KitList kitlist = null;

			FDK.C共通.tXMLファイルを読み込む( strFileName, out kitlist );
			// An empty or missing kit name becomes "(no name)".
			if( string.IsNullOrEmpty( kitlist.KitName ) )
				kitlist.KitName = "(no name)";

			// Expands macros in each path field in place, so the returned kit holds usable file
			// paths.
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.LeftCrash );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.Ride );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.RideCup );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.China );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.Splash );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.HiHatClose );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.HiHatHalfOpen );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.HiHatOpen );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.FootPedal );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.Snare );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.SnareOpenRimShot );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.SnareClosedRimShot );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.SnareGhost );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.Bass );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.Tom1 );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.Tom1RimShot );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.Tom2 );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.Tom2RimShot );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.Tom3 );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.Tom3RimShot );
			Global.Folder.tファイルパスのマクロを展開する( ref kitlist.RightCrash );
			return kitlist;
	    }
		//-----------------
		#endregion

        #region [ public ]
        //-----------------
        /// <summary>
        /// ドラムキット構成ファイルを書き出し保存する
        /// </summary>
        /// <param name="strFileName">構成ファイル名</param> 
        internal void t保存する(string strFileName)
        {
            // Paths are put into macro form only for the write; after saving they are expanded
            // again so this instance stays usable.
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.LeftCrash );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.Ride );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.RideCup );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.China );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.Splash );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.HiHatClose );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.HiHatHalfOpen );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.HiHatOpen );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.FootPedal );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.Snare );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.SnareOpenRimShot );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.SnareClosedRimShot );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.SnareGhost );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.Bass );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.Tom1 );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.Tom1RimShot );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.Tom2 );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.Tom2RimShot );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.Tom3 );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.Tom3RimShot );
            Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref this.RightCrash );
 
            C共通.tXMLファイルを保存する( strFileName, this );


            Global.Folder.tファイルパスのマクロを展開する( ref this.LeftCrash );
            Global.Folder.tファイルパスのマクロを展開する( ref this.Ride );
            Global.Folder.tファイルパスのマクロを展開する( ref this.RideCup );
            Global.Folder.tファイルパスのマクロを展開する( ref this.China );
            Global.Folder.tファイルパスのマクロを展開する( ref this.Splash );
            Global.Folder.tファイルパスのマクロを展開する( ref this.HiHatClose );
            Global.Folder.tファイルパスのマクロを展開する( ref this.HiHatHalfOpen );
            Global.Folder.tファイルパスのマクロを展開する( ref this.HiHatOpen );
            Global.Folder.tファイルパスのマクロを展開する( ref this.FootPedal );
            Global.Folder.tファイルパスのマクロを展開する( ref this.Snare );
            Global.Folder.tファイルパスのマクロを展開する( ref this.SnareOpenRimShot );
            Global.Folder.tファイルパスのマクロを展開する( ref this.SnareClosedRimShot );
            Global.Folder.tファイルパスのマクロを展開する( ref this.SnareGhost );
            Global.Folder.tファイルパスのマクロを展開する( ref this.Bass );
            Global.Folder.tファイルパスのマクロを展開する( ref this.Tom1 );
            Global.Folder.tファイルパスのマクロを展開する( ref this.Tom1RimShot );
            Global.Folder.tファイルパスのマクロを展開する( ref this.Tom2 );
            Global.Folder.tファイルパスのマクロを展開する( ref this.Tom2RimShot );
            Global.Folder.tファイルパスのマクロを展開する( ref this.Tom3 );
            Global.Folder.tファイルパスのマクロを展開する( ref this.Tom3RimShot );
            Global.Folder.tファイルパスのマクロを展開する( ref this.RightCrash );
        }
		//-----------------
		#endregion

		#region [ public ]
		//-----------------
        public string KitName = "";

		/// <summary>
		/// Sound file paths, one per drum sound; an empty path means that sound gets no player.
		/// </summary>
		public String LeftCrash = "";
		public String Ride = "";
		public String RideCup = "";
		public String China = "";
		public String Splash = "";
		public String HiHatClose = "";
		public String HiHatHalfOpen = "";
		public String HiHatOpen = "";
		public String FootPedal = "";
		public String Snare = "";
		public String SnareOpenRimShot = "";
		public String SnareClosedRimShot = "";
		public String SnareGhost = "";
		public String Bass = "";
		public String Tom1 = "";
		public String Tom1RimShot = "";
		public String Tom2 = "";
		public String Tom2RimShot = "";
		public String Tom3 = "";
		public String Tom3RimShot = "";
		public String RightCrash = "";

		internal void tチップに対応するサウンド対応表を構築する()
		{
			// サウンドを読み込む。

			#region [ サウンドリスト・サウンドインデックス を構築する。]
			//-----------------
			dicチップ対サウンド対応表 = new Dictionary<Eチップ, List<CDirectShow>>();
			dicチップサウンド再生インデックス = new Dictionary<Eチップ, int>();

			// Builds an entry for every Eチップ value, including kinds with no file, so playback
			// finds a key for any chip kind.
			foreach( Eチップ eチップ in System.Enum.GetValues( typeof( Eチップ ) ) )
			{
				// The round-robin position for each kind starts at slot 0.
				dicチップサウンド再生インデックス.Add( eチップ, 0 );

				string filename = tチップに対応するサウンドファイル名を取得する( eチップ );

				dicチップ対サウンド対応表[eチップ] = new List<CDirectShow>();

				// Each list holds n音声多重度 slots. A slot stays null when the path is empty or the
				// player could not be created; a failed creation is logged, not rethrown.
				for( int i = 0; i < Global.Misc.n音声多重度; i++ )
				{
					CDirectShow sound = null;
					if( !string.IsNullOrEmpty( filename ) )
					{
						try
						{
							sound = new CDirectShow( filename );
						}
						catch( Exception e )
						{
							FDK.C共通.t例外の詳細をログに出力する( e );
							Trace.TraceError( "ドラムサウンドの生成に失敗しました。[{0}; {1} ]", eチップ.ToString(), filename );
							sound = null;
						}
					}
					else
					{
						sound = null;
					}
					dicチップ対サウンド対応表[eチップ].Add( sound );
				}
			}
			//-----------------
			#endregion
		}

		/// <summary>
		/// Plays the chip kind's sound from its start in the kind's next round-robin slot.
		/// </summary>
		internal void tドラムサウンドを再生する( Eチップ eチップ )
		{
		#region [ 別のHiHatの音声を消音する。]
			// A hi-hat stroke first stops every playing player of all four hi-hat kinds, including
			// the kind about to play.
			if( tチップがHiHatである( eチップ ) )
			{
				foreach( KeyValuePair<Eチップ, List<CDirectShow>> kvp in dicチップ対サウンド対応表 )
				{
					if( tチップがHiHatである( kvp.Key ) )
					{
						foreach( CDirectShow ds in kvp.Value )
						{
							if( ds != null && ds.eグラフの状態 == CDirectShow.Eグラフの状態.再生中 )
								ds.t再生停止();
						}
					}
				}
			}
		#endregion

			int index = dicチップサウンド再生インデックス[ eチップ ];
			CDirectShow ds2 = dicチップ対サウンド対応表[ eチップ ][ index ];

			// A null slot plays nothing and leaves the index unchanged.
			if( ds2 != null )
			{
				ds2.t再生停止();
				ds2.t再生位置を変更する( 0 );
				ds2.t再生開始();

				// Advances the slot and wraps around: with n音声多重度 at 4, slot 3 plays, the index
				// becomes 4 and is reset to 0.
				if( ++dicチップサウンド再生インデックス[ eチップ ] >= Global.Misc.n音声多重度 )	// ラウンドロビンで配列を使い分ける
					dicチップサウンド再生インデックス[ eチップ ] = 0;
			}
		}
		//-----------------
		#endregion

		#region [ private ]
		//-----------------
		#region [ サウンドリスト・インデックス ]
		private Dictionary<Eチップ, List<CDirectShow>> dicチップ対サウンド対応表 = null;		// ドラムチップに対するサウンド一覧。音はラウンドロビン方式で鳴らす。
		private Dictionary<Eチップ, int> dicチップサウンド再生インデックス = null;	// ドラムチップに対する再生サウンドインデックス（ラウンドロビン用）。
		#endregion

		#region [ チップ別サウンドファイル名取得 ]
		/// <summary>
		/// Maps each drum chip kind to its path field; any other kind gets null, which the table
		/// builder treats as no sound.
		/// </summary>
		private string tチップに対応するサウンドファイル名を取得する( Eチップ eチップ )
		{
			switch( eチップ )
			{
				case Eチップ.LeftCrash:					// 左クラッシュシンバル
					return LeftCrash;
				case Eチップ.Ride:						// ライドシンバル
					return Ride;
				case Eチップ.Ride_Cup:					// ライドのカップ
					return RideCup;
				case Eチップ.China:						// チャイナシンバル
					return China;
				case Eチップ.Splash:						// スプラッシュシンバル
					return Splash;
				case Eチップ.HiHat_Close:				// ハイハット(クローズ)
					return HiHatClose;
				case Eチップ.HiHat_HalfOpen:				// ハイハット(ハーフオープン)
					return HiHatHalfOpen;
				case Eチップ.HiHat_Open:					// ハイハット(オープン)
					return HiHatOpen;
				case Eチップ.HiHat_Foot:					// ハイハット(フットペダル)
					return FootPedal;
				case Eチップ.Snare:						// スネア(ヒット)
					return Snare;
				case Eチップ.Snare_OpenRim:				// スネア(リムオープン)
					return SnareOpenRimShot;
				case Eチップ.Snare_ClosedRim:			// スネア(リムクローズ)
					return SnareClosedRimShot;
				case Eチップ.Snare_Ghost:					// スネア(ゴースト)
					return SnareGhost;
				case Eチップ.Bass:						// バスドラム
					return Bass;
				case Eチップ.Tom1:						// タム1(ハイタム)
					return Tom1;
				case Eチップ.Tom1_Rim:					// タム1(リムショット)
					return Tom1RimShot;
				case Eチップ.Tom2:						// タム2(ロータム)
					return Tom2;
				case Eチップ.Tom2_Rim:					// タム2(リムショット)
					return Tom2RimShot;
				case Eチップ.Tom3:						// タム3(フロアタム)
					return Tom3;
				case Eチップ.Tom3_Rim:					// タム3(リムショット)
					return Tom3RimShot;
				case Eチップ.RightCrash:					// 右クラッシュシンバル
					return RightCrash;
				default:
					return null;
			}
		}
		#endregion

		/// <summary>
		/// These are the four hi-hat kinds that stop one another in tドラムサウンドを再生する.
		/// </summary>
		private bool tチップがHiHatである( Eチップ eチップ )
		{
			return	( eチップ == Eチップ.HiHat_Close
			     || eチップ == Eチップ.HiHat_Foot
			     || eチップ == Eチップ.HiHat_HalfOpen 
			     || eチップ == Eチップ.HiHat_Open );
		}

		//-----------------
		#endregion
	}
}
