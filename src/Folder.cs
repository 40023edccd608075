/*
 * Builds the system, shared-user and per-user folder paths, each ending in a backslash, creates
 * the per-user folder, and converts paths to and from the $(System), $(AppData) and $(User)
 * macros. Expansion substitutes each folder without its trailing backslash; reverse expansion uses
 * the first folder that prefixes the path.
 */
using System;
using System.Diagnostics;
using System.IO;
using FDK;

namespace StrokeStyleT
{
	/// <summary>
	/// フォルダの場所と、ファイルパスのマクロ $(System), $(AppData), $(User) を扱う。
	/// フォルダ名は末尾に \ を持つ。
	/// </summary>
	internal class Folder
	{
		public string strシステムフォルダ;
		public string strユーザ共通フォルダ;
		public string strユーザ個別フォルダ;

		public Folder( string strユーザ名 )
		{
			// Trimming before appending leaves exactly one separator before System.
			this.strシステムフォルダ = AppDomain.CurrentDomain.BaseDirectory.TrimEnd( '\\', '/' ) + @"\System\";
			this.strユーザ共通フォルダ = Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ) + @"\" + typeof( Folder ).Namespace + @"\";
			this.strユーザ個別フォルダ = this.strユーザ共通フォルダ + @"Users\" + strユーザ名 + @"\";

			Directory.CreateDirectory( C共通.tOSのパスに変換する( this.strユーザ個別フォルダ ) );
		}

		public string tファイルパスのマクロを展開する( string strパス )
		{
			if( strパス == null )
				return null;
			// For example "$(User)\SongList.xml" becomes the per-user folder followed by
			// SongList.xml, with a single backslash between.
			return strパス
				.Replace( "$(System)", this.strシステムフォルダ.TrimEnd( '\\' ) )
				.Replace( "$(AppData)", this.strユーザ共通フォルダ.TrimEnd( '\\' ) )
				.Replace( "$(User)", this.strユーザ個別フォルダ.TrimEnd( '\\' ) );
		}
		public void tファイルパスのマクロを展開する( ref string strパス )
		{
			strパス = this.tファイルパスのマクロを展開する( strパス );
		}

		/// <summary>
		/// いずれかのフォルダの下にあるパスを、マクロ付きのパスに戻す。長いフォルダが優先。
		/// </summary>
		public string tファイルパスをマクロ付きパスに逆展開する( string strパス )
		{
			if( string.IsNullOrEmpty( strパス ) )
				return strパス;

			string strOSパス = C共通.tOSのパスに変換する( strパス );
			// $(User) is tested first because the per-user folder lies inside the shared one;
			// otherwise it would come out as $(AppData)\Users\...
			foreach( var macro in new[] {
				new { str名前 = "$(User)", strフォルダ = this.strユーザ個別フォルダ },
				new { str名前 = "$(AppData)", strフォルダ = this.strユーザ共通フォルダ },
				new { str名前 = "$(System)", strフォルダ = this.strシステムフォルダ } } )
			{
				string strOSフォルダ = C共通.tOSのパスに変換する( macro.strフォルダ );
				if( strOSパス.StartsWith( strOSフォルダ ) )
					return macro.str名前 + @"\" + strパス.Substring( strOSフォルダ.Length );
			}
			return strパス;
		}
		public void tファイルパスをマクロ付きパスに逆展開する( ref string strパス )
		{
			strパス = this.tファイルパスをマクロ付きパスに逆展開する( strパス );
		}

		/// <summary>
		/// 相対パスは strBaseフォルダ からのパスとみなして絶対パスにする。ファイルがなければログを出して例外を投げる。
		/// </summary>
		public string tパスを絶対パスに変換し存在チェックを行う( string strパス, string strBaseフォルダ )
		{
			// A relative path is simply appended to strBaseフォルダ, which therefore must end in a
			// separator; a missing file is logged and raises FileNotFoundException.
			string str絶対パス = Path.IsPathRooted( C共通.tOSのパスに変換する( strパス ) ) ? strパス : strBaseフォルダ + strパス;
			if( !File.Exists( C共通.tOSのパスに変換する( str絶対パス ) ) )
			{
				Trace.TraceError( "ファイルが存在しません。[{0}]", str絶対パス );
				throw new FileNotFoundException( "ファイルが存在しません。", str絶対パス );
			}
			return str絶対パス;
		}
	}
}
