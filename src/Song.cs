/*
 * Holds the song-selection list and the score and background media of the song being played, and
 * loads the properties shared by all users when it is constructed. Loading a song looks for the
 * media first and parses the score only after that, so a song without media never replaces the
 * current score.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using FDK;

namespace StrokeStyleT
{
	/// <summary>
	/// 選曲用の曲リストと、演奏中の曲。
	/// </summary>
	internal class Song
	{
		public List<SongNode> list曲リスト = new List<SongNode>();

		public SongNode r現在演奏中の曲 = null;
		public Cスコア r現在演奏中の曲のスコア = null;
		public CDirectShow r現在演奏中のスコアの背景動画 = null;
		public long n現在演奏中のスコアの背景動画の再生遅延ms = 0;

		public C曲の全ユーザ共通プロパティ r曲の全ユーザ共通プロパティ;

		public Song()
		{
			this.r曲の全ユーザ共通プロパティ = C曲の全ユーザ共通プロパティ.t読み込む( Global.Folder.strユーザ共通フォルダ + Properties.Resources.XMLNAME_COMMON_SONG_PROPERTIES );
		}

		/// <summary>
		/// r現在演奏中の曲 のスコアと、その横にある同名のメディア（背景動画）を読み込む。
		/// メディアは Config.SongFileExtensions の順に探し、ひとつもなければログを出して false を返す。
		/// </summary>
		public bool t現在の曲を読み込む()
		{
			string strスコア = this.r現在演奏中の曲.ScoreFile;
			string str動画 = null;
			foreach( string ext in Global.Misc.Config.SongFileExtensions )
			{
				// For example, song0.sstf with ".mp3" becomes song0.mp3; the first extension whose
				// file exists wins.
				string str候補 = Path.ChangeExtension( strスコア, ext );
				if( File.Exists( C共通.tOSのパスに変換する( str候補 ) ) )
				{
					str動画 = str候補;
					break;
				}
			}
			if( str動画 == null )
			{
				Trace.TraceError( "スコアと同名のメディアファイルがないので、演奏を開始できません。[{0}]", strスコア );
				return false;
			}

			try
			{
				var score = new Cスコア();
				score.t読み込む( strスコア );
				// The old score is disposed only after the new one has parsed, so a failed parse
				// leaves the previous score in place.
				C共通.tIDisposableを解放する( ref this.r現在演奏中の曲のスコア );
				this.r現在演奏中の曲のスコア = score;
				this.r現在演奏中のスコアの背景動画 = new CDirectShow( str動画 );
				this.n現在演奏中のスコアの背景動画の再生遅延ms = 0;
			}
			catch( Exception e )
			{
				C共通.t例外の詳細をログに出力する( e );
				Trace.TraceError( "スコアの読み込みに失敗しました。[{0}]", strスコア );
				return false;
			}
			return true;
		}
	}
}
