/*
 * Stores per-song settings shared by all users in XML, keyed by score file. The serializer ignores
 * the dictionary, so loading fills it from Songs, and saving rebuilds Songs from it with each key
 * written into ScoreFile.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using FDK;

namespace StrokeStyleT
{
	/// <summary>
	/// １曲分の、全ユーザで共通のプロパティ。
	/// </summary>
	public class C全ユーザ共通プロパティ
	{
		/// <summary>
		/// 保存時のキー（スコアファイル）。
		/// </summary>
		public string ScoreFile = "";

		public int nチップ発声時刻シフト値ms = 0;
	}

	/// <summary>
	/// 全曲分の、全ユーザ共通プロパティ。スコアファイルをキーとする。
	/// </summary>
	public class C曲の全ユーザ共通プロパティ
	{
		[XmlIgnore]
		public Dictionary<string, C全ユーザ共通プロパティ> Properties = new Dictionary<string, C全ユーザ共通プロパティ>();

		/// <summary>
		/// XmlSerializer は Dictionary を扱えないので、保存・読み込みにはこのリストを使う。
		/// </summary>
		public List<C全ユーザ共通プロパティ> Songs = new List<C全ユーザ共通プロパティ>();

		/// <summary>
		/// ファイルがなければ空のインスタンスを返す。
		/// </summary>
		internal static C曲の全ユーザ共通プロパティ t読み込む( string strFileName )
		{
			var props = new C曲の全ユーザ共通プロパティ();
			if( !File.Exists( C共通.tOSのパスに変換する( strFileName ) ) )
				return props;

			C共通.tXMLファイルを読み込む( strFileName, out props );
			foreach( var song in props.Songs )
				props.Properties[ song.ScoreFile ] = song;
			return props;
		}

		internal void t保存する( string strFileName )
		{
			// Songs is cleared first so repeated saves do not duplicate entries.
			this.Songs.Clear();
			foreach( var kvp in this.Properties )
			{
				kvp.Value.ScoreFile = kvp.Key;
				this.Songs.Add( kvp.Value );
			}
			C共通.tXMLファイルを保存する( strFileName, this );
		}
	}
}
