/*
 * Song-select screen that shows ten title panels from a ring of textures; n現在先頭のパネル番号 is the ring
 * slot drawn on the top row, and that row holds the selected song. Snare or Up and low tom or Down
 * move the selection by one with wraparound, and only the panel that scrolls in is rebuilt. Enter
 * or a cymbal stores the chosen song in Global.Song and returns 曲決定. F1 opens the C設定ウィンドウ dialog,
 * then rebuilds input, selection and panels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Windows.Forms;
using SlimDX;
using FDK;

namespace StrokeStyleT
{
	internal class C選曲ステージ : CStageBase
	{
		// 戻り値

		public enum E戻り値
		{
			継続,
			曲決定,
			終了,
		}


		// コンストラクタ

		public C選曲ステージ()
		{
			this.eStageID = CStageBase.EステージID.選曲;
			this.ePhaseID = CStageBase.EフェーズID.通常;


		}


		// 便利メソッド

		/// <summary>
		/// 選曲を行うSonglist内での最初の曲（通常は先頭）にリセットする。
		/// </summary>
		public void t選択曲を最初の曲にリセットする()
		{
			// The queue holds exactly one index, which callers replace with a Dequeue then
			// Enqueue. It starts null, so this must run before resource creation or On進行, since
			// both Peek it.
			this.que現在選択中のSongList内Song番号 = new Queue<int>();
			this.que現在選択中のSongList内Song番号.Enqueue( 0 );
		}



		// CStage 実装

		public override void OnManagedリソースの作成()
		{
			C共通.LogBlock( "C選曲ステージ のManagedリソースの作成", () =>
			{
				if ( !this.b活性化してる )
				{
					Trace.TraceWarning( "活性化状態ではないので何もしません。" );
					return;
				}

				C共通.LogBlock( "フォントの生成", () =>
				{
					if( font曲名 == null )
						this.font曲名 = new Font( FontFamily.GenericSansSerif.Name, 16f, FontStyle.Regular );
				} );

				C共通.LogBlock( "説明文テクスチャの作成", () =>
				{
					this.tx説明文 = CTexture.t文字列テクスチャを作成する( "Up = ↑ or Snare  /  Down = ↓ or LowTom  /  Decide = Enter or any Cymbal", Global.App.D3D9Device );
				} );
				
				// With no songs, slot 0 gets a placeholder and slots 1-9 are nulled, which On描画
				// skips; otherwise the ring is filled from the current selection.
				C共通.LogBlock( "初期曲パネル10枚の作成", () =>
				{
					if ( Global.Song.list曲リスト.Count <= 0 )
					{
						// 曲が１つもない
						this.tx曲名パネル[ 0 ] = CTexture.t文字列テクスチャを作成する( "(Songs not found.)", font曲名, Global.App.D3D9Device, Global.Misc.TextureFormat );
						for ( int i = 1; i < 10; i++ )
							this.tx曲名パネル[ i ] = null;
					}
					else
					{
						// 曲がある
						this.t曲名パネル10枚を作成する();
					}
				} );
			} );

			base.OnManagedリソースの作成();
		}
		public override void OnManagedリソースの解放()
		{
			C共通.LogBlock("C選曲ステージ のManagedリソースの解放", () =>
			{
				if ( !this.b活性化してる )
				{
					Trace.TraceWarning( "活性化状態ではないので何もしません。" );
					return;
				}

				C共通.LogBlock("説明文テクスチャの解放", () =>
				{
					C共通.tIDisposableを解放する(ref this.tx説明文);
				} );

				C共通.LogBlock("曲パネル10枚の解放", () =>
				{
					for (int i = 0; i < 10; i++)
						C共通.tIDisposableを解放する(ref this.tx曲名パネル[i]);
				} );

				C共通.LogBlock("フォントの解放", () =>
				{
					C共通.tIDisposableを解放する(ref this.font曲名);
				} );
			} );

			base.OnManagedリソースの解放();
		}

		public override int On進行()
		{
			// With an empty song list only Escape and F1 are handled; the song steps below are
			// skipped, so their modulo never divides by zero.
			if( this.b活性化してない )
			{
				return (int) E戻り値.継続;
			}
			#region [ 現在選択中のSongList内Song番号の正常化 ]
			//-----------------
			if( this.que現在選択中のSongList内Song番号.Peek() >= Global.Song.list曲リスト.Count )
			{
				this.que現在選択中のSongList内Song番号.Dequeue();// 現
				this.que現在選択中のSongList内Song番号.Enqueue( Global.Song.list曲リスト.Count - 1 );// 次
			}
			else if( this.que現在選択中のSongList内Song番号.Peek() < 0 )
			{
				this.que現在選択中のSongList内Song番号.Dequeue();
				this.que現在選択中のSongList内Song番号.Enqueue( 0 );
			}
			//-----------------
			#endregion

			if( Global.Input.Input管理.hWnd == Global.App.Window.Handle )
			{
				#region [ キー入力 ]
				//-----------------
				if( Global.Input.Input管理.Keyboard.bキーが押された( (int) SlimDXKey.Escape ) )
					return (int)E戻り値.終了;			// Escape → 現ステージを終了する。
				
				if( ( Global.Input.Input管理.Keyboard.bキーが押された( (int) SlimDXKey.Return ) || Global.Input.bシンバル類のいずれかが押された ) && Global.Song.list曲リスト.Count > 0 )
				{
					// Enterキーが押された。
					Global.Song.r現在演奏中の曲 = Global.Song.list曲リスト[ this.que現在選択中のSongList内Song番号.Peek() ];
					// The score held for the current song is disposed before 曲決定 is reported.
					C共通.tIDisposableを解放する( ref Global.Song.r現在演奏中の曲のスコア );
                    
					return (int)E戻り値.曲決定;							// → 現ステージを終了する。
				}
				
				#region [ スネア類 → 曲パネルをスクロールアップ ]
				//-----------------
				if ( ( Global.Input.Input管理.Keyboard.bキーが押された( (int) SlimDXKey.UpArrow ) || Global.Input.bスネア類のいずれかが押された ) && Global.Song.list曲リスト.Count > 0 )
				{
					// Scrolling up, the bottom slot (first+9)%10 is also the new top slot, because
					// first moves back by one to the same value, and it is refilled with the new
					// selection. Example with 5 songs, first=0, selected=0: slot 9 becomes the top
					// and shows song 4.
					int nPreFirst = ( this.n現在先頭のパネル番号 + 9 ) % 10;
					this.n現在先頭のパネル番号 = ( this.n現在先頭のパネル番号 - 1 + 10 ) % 10;
					int c = this.que現在選択中のSongList内Song番号.Dequeue();
					this.que現在選択中のSongList内Song番号.Enqueue( ( c - 1 + Global.Song.list曲リスト.Count ) % Global.Song.list曲リスト.Count );
					int i = this.que現在選択中のSongList内Song番号.Peek();

					// 末尾に１パネル追加する
					C共通.tIDisposableを解放する(ref this.tx曲名パネル[nPreFirst]);
					string name = Path.GetFileName( Global.Song.list曲リスト[i].Title );
					this.tx曲名パネル[nPreFirst] = CTexture.t文字列テクスチャを作成する(name, this.font曲名, Global.App.D3D9Device, Global.Misc.TextureFormat);
				}
				//-----------------
				#endregion

				#region [ ロータム類 → 曲パネルをスクロールダウン ]
				//-----------------
				if( ( Global.Input.Input管理.Keyboard.bキーが押された( (int) SlimDXKey.DownArrow  ) || Global.Input.bロータム類のいずれかが押された ) && Global.Song.list曲リスト.Count > 0 )
				{
					// Scrolling down, the old top slot becomes the bottom row and is refilled with
					// the song nine after the new selection. Example with 12 songs, selection 3→4:
					// it shows song (4+9)%12=1.
					int nPreFirst = this.n現在先頭のパネル番号;
					this.n現在先頭のパネル番号 = ( this.n現在先頭のパネル番号 + 1 ) % 10;
                    int c = this.que現在選択中のSongList内Song番号.Dequeue();
                    this.que現在選択中のSongList内Song番号.Enqueue( ( c + 1 ) % Global.Song.list曲リスト.Count );
                    int i = ( this.que現在選択中のSongList内Song番号.Peek() + 9 ) % Global.Song.list曲リスト.Count;

                    // 末尾に１パネル追加する
                    C共通.tIDisposableを解放する(ref this.tx曲名パネル[nPreFirst]);
                    string name = Path.GetFileName( Global.Song.list曲リスト[i].Title );
					this.tx曲名パネル[nPreFirst] = CTexture.t文字列テクスチャを作成する(name, this.font曲名, Global.App.D3D9Device, Global.Misc.TextureFormat);
                }
				//-----------------
				#endregion

				#region [ F1 → 設定ウィンドウ ]
				//-----------------
				if( Global.Input.Input管理.Keyboard.bキーが押された( (int) SlimDXKey.F1 ) )
				{
					C共通.LogBlock( "設定ウィンドウ", () =>
					{
						bool b全画面モード = !Global.Misc.Config.Windowed;
						// In full-screen mode the cursor is shown for the dialog and hidden again
						// afterwards.
						if( b全画面モード )
							Cursor.Show();

						Global.App.D3D9Device.SetDialogBoxMode( true );
						C設定ウィンドウ dlg = new C設定ウィンドウ();
						dlg.Owner = Global.App.Window;

						// メイン処理
						Global.Input.Input管理.Dispose();
						dlg.tメイン処理();
						dlg.Dispose();
						Global.App.Window.Select();
						Global.Input.Input管理 = new CInput管理( Global.App.Window.Handle );
						// メイン処理終り

						Global.App.D3D9Device.SetDialogBoxMode( false );

						if( b全画面モード )
							Cursor.Hide();

						// フィールドの再構築。
						this.t選択曲を最初の曲にリセットする();
						this.n現在先頭のパネル番号 = 0;
						this.OnManagedリソースの解放();		// 曲がなくなった場合も含め、初期曲パネルを作り直す
						this.OnManagedリソースの作成();
					});
				}
			//-----------------
			#endregion
				#endregion
			}

			return (int)E戻り値.継続;
		}
		public override void On描画()
		{
			if( this.b活性化してない )
				return;

			Global.Misc.tデバイスをクリアする();

			// 曲パネル( 10枚表示 )

			for ( int i = 0; i < 10; i++ )
			{
				// Row i draws slot (first+i)%10 at y=i*24; with first=3, row 0 shows slot 3 and
				// row 7 shows slot 0.
				int p = ( this.n現在先頭のパネル番号 + i ) % 10;
				if( this.tx曲名パネル[ p ] != null )
					this.tx曲名パネル[ p ].t2D描画( Global.App.D3D9Device, 0, i * 24 );
			}

			// テキスト説明文

			if( this.tx説明文 != null)
				this.tx説明文.t2D描画( Global.App.D3D9Device, 0, 320 );
		}

		
		// その他

		#region [ private ]
		//-----------------
		Queue<int> que現在選択中のSongList内Song番号 = null;
		FDK.CTexture tx説明文;								// null の場合がある

		int n現在先頭のパネル番号 = 0;
		Font font曲名 = null;
		CTexture[] tx曲名パネル = new CTexture[ 10 ];		// null の場合がある

		private void t曲名パネル10枚を作成する()
		{
			// Slot i gets the song i places after the selection, wrapping to 0; with 3 songs and
			// selection 1, the slots hold 1,2,0,1,2,0,1,2,0,1.
			int c = this.que現在選択中のSongList内Song番号.Peek();
			
			for ( int i = 0; i < 10; i++ )
			{
				C共通.tIDisposableを解放する( ref this.tx曲名パネル[ i ] );
				string name = Path.GetFileName( Global.Song.list曲リスト[ c ].Title );
				this.tx曲名パネル[ i ] = CTexture.t文字列テクスチャを作成する( name, this.font曲名, Global.App.D3D9Device, Global.Misc.TextureFormat );
				if ( ++c >= Global.Song.list曲リスト.Count )
					c = 0;
			}
			// Resetting first to 0 puts slot 0, the selected song, on the top row.
			this.n現在先頭のパネル番号 = 0;
		}
		//-----------------
		#endregion
	}
}
