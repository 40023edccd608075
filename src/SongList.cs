/*
 * XML-backed song list: a tree of SongNode entries in which BOX nodes hold children. t読み込む
 * deserializes the file through C共通, expands path macros, turns score paths into checked absolute
 * paths and prunes entries whose path is unusable. t保存する turns top-level score paths back into
 * macro form before serializing the list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Security.Cryptography;
using FDK;

namespace StrokeStyleT
{
	public class SongList
	{
		// スコア

		public List<SongNode> Songs = new List<SongNode>();



		// 静的メソッド

		internal static SongList t読み込む( string strFileName )
		{
			// A missing file is logged as a warning and yields null, not an empty list.
			if( !System.IO.File.Exists( strFileName ) )
			{
				Trace.TraceWarning( "ファイル「{0}」は存在していません。", strFileName );
				return null;
			}
			
			SongList songlist = null;
			C共通.tXMLファイルを読み込む( strFileName, out songlist );
			
			// マクロ文字列の展開、絶対パスへの変換と要素の標準化（BOX の子も）
			tSongs要素を再帰的に標準化する( songlist.Songs );

			return songlist;
		}
		internal void t保存する( string strFileName )
		{
			// マクロ文字列の逆展開
			for( int i = 0; i < Songs.Count; i++ )
			{
				// Paths are rewritten in place, so after saving the in-memory list holds macro
				// form; only top-level entries are converted, and empty paths are skipped.
				if( !string.IsNullOrEmpty( Songs[ i ].ScoreFile ) )
					Global.Folder.tファイルパスをマクロ付きパスに逆展開する( ref Songs[ i ].ScoreFile );
			}

			C共通.tXMLファイルを保存する( strFileName, this );
		}

		/// <summary>
		/// An entry whose path fails the check is blanked and skipped; the final RemoveAll drops
		/// every blank entry other than a BOX at this level. A BOX needs no ScoreFile, and its
		/// children are standardized in turn.
		/// </summary>
		private static void tSongs要素を再帰的に標準化する( List<SongNode> songs )
		{
			foreach( SongNode song in songs )
			{
				#region [ Title 要素について: "" -> "(no title)" ]
				//------------
				if( string.IsNullOrEmpty( song.Title ) )
					song.Title = "(no title)";
				//------------
				#endregion
				#region [ ScoreFile 要素について: 絶対パスの取得and存在チェック, 親フォルダの保存 ]
				//------------
				if( string.IsNullOrEmpty( song.ScoreFile ) )
				{
					// BOXはScoreFile要素を持たない。ツリー上に続きがあれば再帰する
					if( song.e種別 == SongNode.E種別.BOX )
					{
						// A BOX without a score file recurses into any children and is kept by the
						// RemoveAll below.
						if( song.childlen != null )
							tSongs要素を再帰的に標準化する( song.childlen );
						continue;
					}
					// Box以外ではScoreFile要素が必須となっている
					// (エラーダイアログの表示はtパスを絶対パスに変換し存在チェックを行うで行われる)
					Trace.TraceError( "<ScoreFile> 要素の指定がありません。スキップします。" );
					// Blanking the path marks a non-BOX entry for removal by the RemoveAll after
					// the loop.
					song.ScoreFile = "";
				}
				else
				{
					try
					{
						Global.Folder.tファイルパスのマクロを展開する( ref song.ScoreFile );
						// The path is trimmed before the existence check; if anything throws, the
						// path is blanked and the continue skips any BOX children.
						song.ScoreFile = Global.Folder.tパスを絶対パスに変換し存在チェックを行う( song.ScoreFile.Trim(), Global.Folder.strユーザ個別フォルダ );
					}
					catch
					{
						Trace.TraceError( "このファイルをスキップします。" );
						song.ScoreFile = "";
						continue;
					}

					// BOXにツリー上に続きがあれば再帰する
					if( song.e種別 == SongNode.E種別.BOX && song.childlen != null )
						tSongs要素を再帰的に標準化する( song.childlen );
				}
				//------------
				#endregion
			}
			// ScoreFile に( null ) が含まれているかどうかをチェックし、あればリストから削除する。（BOXを除く）
			songs.RemoveAll( ( song ) => song.e種別 != SongNode.E種別.BOX && string.IsNullOrEmpty( song.ScoreFile ) );
		}
	}
	
	public class SongNode
	{
		// 列挙型

		public enum E種別
		{
			曲,
			BOX,
		}

		// スコア

		public string Title = "";
		public string Artist = "";
		public string DataCreator = "";
		public string Comment = "";
		/// <summary>
		/// New nodes default to a plain song with an empty, non-null child list.
		/// </summary>
		public E種別 e種別 = E種別.曲;

		public string ScoreFile = "";
		public List<SongNode> childlen = new List<SongNode>();
	}
}
