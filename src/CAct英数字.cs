/*
 * Draws printable ASCII text in fixed 8x16 cells from one strip texture. When managed resources
 * are created, each character from space to tilde is drawn into its own cell of a bitmap, which
 * becomes the texture; t表示 copies the matching cell for each character.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using FDK;
using Rectangle = System.Drawing.Rectangle;

namespace StrokeStyleT
{
	/// <summary>
	/// ASCII 文字列を 1文字 8x16 ピクセルで表示する。グリフは等幅フォントで一度だけ描いておく。
	/// </summary>
	internal class CAct英数字 : CActivity
	{
		public enum E種別
		{
			白太,
		}

		public void t表示( int x, int y, E種別 e種別, string str表示文字列 )
		{
			if( this.b活性化してない || this.txグリフ == null || str表示文字列 == null )
				return;

			foreach( char ch in str表示文字列 )
			{
				// Characters outside the range draw nothing but still advance x. 'A' is 33 cells
				// after ' ', so its source cell starts at x 264.
				if( ch >= n最初の文字 && ch <= n最後の文字 )
					this.txグリフ.t2D描画( Global.App.D3D9Device, x, y, new Rectangle( ( ch - n最初の文字 ) * n文字幅, 0, n文字幅, n文字高 ) );
				x += n文字幅;
			}
		}

		public override void OnManagedリソースの作成()
		{
			C共通.LogBlock( "CAct英数字 の Managedリソースの作成", delegate
			{
				if( this.b活性化してない )
				{
					Trace.TraceWarning( "活性化状態ではないので何もしません。" );
					return;
				}
				C共通.tIDisposableを解放する( ref this.txグリフ );

				// There are 95 characters, so the bitmap is 760x16.
				int n文字数 = n最後の文字 - n最初の文字 + 1;
				using( var bitmap = new Bitmap( n文字数 * n文字幅, n文字高, PixelFormat.Format32bppArgb ) )
				using( var g = Graphics.FromImage( bitmap ) )
				using( var font = new Font( FontFamily.GenericMonospace, 13f, FontStyle.Bold, GraphicsUnit.Pixel ) )
				{
					// The bitmap is cleared to transparent so that only glyph pixels show.
					g.Clear( Color.Transparent );
					for( int i = 0; i < n文字数; i++ )
					{
						// 隣の文字の枠にはみ出さないよう、１文字ずつ枠で切り抜いて描く。
						g.SetClip( new Rectangle( i * n文字幅, 0, n文字幅, n文字高 ) );
						// Each glyph is drawn one pixel down; GenericTypographic avoids the extra
						// padding of the default format.
						g.DrawString( ( (char) ( n最初の文字 + i ) ).ToString(), font, Brushes.White, i * n文字幅, 1, StringFormat.GenericTypographic );
					}
					this.txグリフ = new CTexture( Global.App.D3D9Device, bitmap, Global.Misc.TextureFormat );
				}
			} );

			base.OnManagedリソースの作成();
		}
		public override void OnManagedリソースの解放()
		{
			C共通.LogBlock( "CAct英数字 の Managedリソースの解放", delegate
			{
				C共通.tIDisposableを解放する( ref this.txグリフ );
			} );

			base.OnManagedリソースの解放();
		}


		#region [ private ]
		//-----------------
		private const int n文字幅 = 8;
		private const int n文字高 = 16;
		private const char n最初の文字 = ' ';
		private const char n最後の文字 = '~';
		private CTexture txグリフ = null;
		//-----------------
		#endregion
	}
}
