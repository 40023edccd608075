// Stand-in for FDK.C共通 (the maker's FDK framework can't be had here): the common helpers the game
// uses for paths, XML files, logging and disposing.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace FDK
{
	public static class C共通
	{
		/// <summary>
		/// The game writes paths with '\'; on Linux/Mono every '\' becomes '/'. Unchanged on Windows.
		/// </summary>
		public static string tOSのパスに変換する( string path )
		{
			if( path == null || Path.DirectorySeparatorChar == '\\' )
				return path;
			return path.Replace( '\\', Path.DirectorySeparatorChar );
		}

		public static void tXMLファイルを読み込む<T>( string strFileName, out T xmlObject )
		{
			string path = tOSのパスに変換する( strFileName );
			if( !File.Exists( path ) )
				throw new FileNotFoundException( "ファイルが見つかりません。", path );	// callers tell a missing file by this type
			using( var stream = new FileStream( path, FileMode.Open, FileAccess.Read ) )
				xmlObject = (T) new XmlSerializer( typeof( T ) ).Deserialize( stream );
		}

		public static void tXMLファイルを保存する<T>( string strFileName, T xmlObject )
		{
			var settings = new XmlWriterSettings { Encoding = new UTF8Encoding( false ), Indent = true };
			using( var writer = XmlWriter.Create( tOSのパスに変換する( strFileName ), settings ) )
				new XmlSerializer( typeof( T ) ).Serialize( writer, xmlObject );
		}

		public static void t例外の詳細をログに出力する( Exception e )
		{
			for( Exception ex = e; ex != null; ex = ex.InnerException )
				Trace.TraceError( "{0}: {1}\n{2}", ex.GetType().FullName, ex.Message, ex.StackTrace );
		}

		public static void LogBlock( string strブロック名, Action method )
		{
			Trace.TraceInformation( "{0} 開始", strブロック名 );
			Trace.Indent();
			try
			{
				method();
			}
			finally
			{
				Trace.Unindent();
				Trace.TraceInformation( "{0} 終了", strブロック名 );
			}
		}

		public static void tIDisposableを解放する<T>( ref T obj ) where T : class, IDisposable
		{
			if( obj != null )
				obj.Dispose();
			obj = null;
		}
	}
}
