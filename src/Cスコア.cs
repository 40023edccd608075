/*
 * Holds one score read from a text file: header values and, on a full load, a time-ordered chip
 * list with generated bar and beat lines. Both public loaders share one private parser; the header
 * pass skips chip lines and BPM. The full pass stores each chip with its position inside its bar
 * and computes times only after the whole file is read, so BPM may appear after the chips.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using FDK;

namespace StrokeStyleT
{
	/// <summary>
	/// スコアファイル（.sstf）の内容。UTF-8 のテキストで、１行に１文、# 以降はコメント。
	/// ヘッダは「名前=値」、チップは「Bar=小節番号; Lane=Eチップ名; Resolution=分解能; Chips=位置,位置,...」。
	/// 拍子は 4/4 、BPM は１つだけ。
	/// </summary>
	internal class Cスコア : IDisposable
	{
		public string str曲名 = "";
		public string strアーティスト名 = "";
		public string strコメント文 = "";
		public string str曲データの製作者名 = "";
		public double dbBPM = 120.0;

		/// <summary>
		/// 発声時刻順のチップ一覧。
		/// </summary>
		public List<Cチップ> listチップ = null;

		public C全ユーザ共通プロパティ r全ユーザ共通プロパティ = new C全ユーザ共通プロパティ();

		/// <summary>
		/// 速度 1.0 のとき、1ms あたりのピクセル数。画面上端から HitBar まで約２秒で落ちる。
		/// </summary>
		private const double dbピクセル数_per_ms = 0.257;


		public Cスコア()
		{
		}

		/// <summary>
		/// タイトル・アーティスト・コメント・製作者の４つだけを読み込む。
		/// </summary>
		public void tヘッダのみ読み込む( string strファイル名 )
		{
			this.t読み込む( strファイル名, true );
		}

		/// <summary>
		/// スコアを全部読み込み、小節線・拍線を加え、チップを時刻順に並べる。
		/// </summary>
		public void t読み込む( string strファイル名 )
		{
			this.t読み込む( strファイル名, false );

			if( Global.Song.r曲の全ユーザ共通プロパティ.Properties.ContainsKey( strファイル名 ) )
				this.r全ユーザ共通プロパティ = Global.Song.r曲の全ユーザ共通プロパティ.Properties[ strファイル名 ];
		}

		public int n指定された時間msに対応する符号付きピクセル数を返す( long n時間ms )
		{
			// At speed 1.0, 1000 ms gives 257 pixels; negative times give negative distances.
			return (int) ( n時間ms * dbピクセル数_per_ms * Global.Misc.Config.Speed );
		}

		public void Dispose()
		{
			this.listチップ = null;
		}


		#region [ private ]
		//-----------------
		private void t読み込む( string strファイル名, bool bヘッダのみ )
		{
			var list小節内位置 = new List<(Cチップ chip, double db位置)>();
			int n最終小節番号 = 0;

			foreach( string line in File.ReadAllLines( C共通.tOSのパスに変換する( strファイル名 ) ) )
			{
				// # 以降はコメント。
				string str行 = line;
				int nコメント = str行.IndexOf( '#' );
				if( nコメント >= 0 )
					str行 = str行.Substring( 0, nコメント );
				str行 = str行.Trim();
				if( str行.Length == 0 )
					continue;

				// A line is a chip line only if it starts with "Bar" in any case and contains a
				// ';'; "Bar=3" alone falls to the header keys and is ignored.
				if( str行.StartsWith( "Bar", StringComparison.OrdinalIgnoreCase ) && str行.Contains( ";" ) )
				{
					if( !bヘッダのみ )
						n最終小節番号 = Math.Max( n最終小節番号, this.tチップ行を読み込む( str行, list小節内位置 ) );
					continue;
				}

				// The split is at the first '=' only, so values may contain '='; keys are
				// case-sensitive and unknown ones are ignored.
				string[] kv = str行.Split( new char[] { '=' }, 2 );
				if( kv.Length < 2 )
					continue;
				string value = kv[ 1 ].Trim();
				switch( kv[ 0 ].Trim() )
				{
					case "Title": this.str曲名 = value; break;
					case "Artist": this.strアーティスト名 = value; break;
					case "Comment": this.strコメント文 = value; break;
					case "DataCreator": this.str曲データの製作者名 = value; break;
					case "BPM":
						if( !bヘッダのみ )
							this.dbBPM = double.Parse( value, System.Globalization.CultureInfo.InvariantCulture );
						break;
				}
			}
			if( bヘッダのみ )
				return;

			// 小節の発声時刻を確定し、小節線と拍線を加える。

			double db小節長ms = 4 * 60000.0 / this.dbBPM;
			var list = new List<Cチップ>();
			foreach( var item in list小節内位置 )
			{
				// At 120 BPM a bar is 2000 ms, so bar 3 at position 0.5 sounds at 7000 ms.
				item.chip.n発声時刻ms = (long) ( ( item.chip.n小節番号 + item.db位置 ) * db小節長ms );
				list.Add( item.chip );
			}

			for( int n小節 = 0; n小節 <= n最終小節番号 + 1; n小節++ )
			{
				list.Add( new Cチップ() { eチップ = Eチップ.小節線, n小節番号 = n小節, n発声時刻ms = (long) ( n小節 * db小節長ms ) } );
				for( int n拍 = 1; n拍 < 4; n拍++ )
					list.Add( new Cチップ() { eチップ = Eチップ.拍線, n小節番号 = n小節, n発声時刻ms = (long) ( ( n小節 + n拍 / 4.0 ) * db小節長ms ) } );
			}

			// OrderBy is stable, so chips at the same time keep their order and score chips stay
			// before bar and beat lines.
			this.listチップ = list.OrderBy( ( c ) => c.n発声時刻ms ).ToList();
			Trace.TraceInformation( "スコアを読み込みました。[{0}] チップ数={1}", strファイル名, this.listチップ.Count );
		}

		/// <summary>
		/// チップ行を読み込んで、チップと小節内の位置（0～1）を list に加え、その小節番号を返す。
		/// 発声時刻は BPM が決まってから求める。
		/// </summary>
		private int tチップ行を読み込む( string str行, List<(Cチップ chip, double db位置)> list )
		{
			int n小節番号 = 0;
			int n分解能 = 1;
			Eチップ eチップ = Eチップ.Unknown;
			string[] arr位置 = new string[ 0 ];

			foreach( string item in str行.Split( ';' ) )
			{
				string[] kv = item.Split( new char[] { '=' }, 2 );
				if( kv.Length < 2 )
					continue;
				string value = kv[ 1 ].Trim();
				switch( kv[ 0 ].Trim() )
				{
					case "Bar": n小節番号 = int.Parse( value ); break;
					case "Lane": eチップ = (Eチップ) Enum.Parse( typeof( Eチップ ), value ); break;
					case "Resolution": n分解能 = int.Parse( value ); break;
					case "Chips": arr位置 = value.Split( new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries ); break;
				}
			}
			foreach( string str位置 in arr位置 )
			{
				// Position is index over resolution, e.g. Resolution=4; Chips=0,2 gives 0 and 0.5;
				// a missing Lane leaves Unknown.
				list.Add( ( new Cチップ() { eチップ = eチップ, n小節番号 = n小節番号 }, int.Parse( str位置.Trim() ) / (double) n分解能 ) );
			}
			return n小節番号;
		}
		//-----------------
		#endregion
	}
}
