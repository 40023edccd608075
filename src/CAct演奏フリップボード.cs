/*
 * Shows a line of text as a white board with black text at the screen's top-left, fully opaque for
 * the first 1000 counts and fading out over the next 1000. t表示 rebuilds the texture and restarts a
 * counter from 0 to 2000; On進行 advances it and drops it at the end value, which stops On描画. The
 * texture needs the font made in resource creation, so text given earlier is kept and rendered
 * once resources are created.
 */
using System.Drawing;
using System.Drawing.Imaging;

using SlimDX.Direct3D9;

using FDK;
using System.Windows.Forms;
using System.Diagnostics;


namespace StrokeStyleT
{
	internal class CAct演奏フリップボード : CActivity
	{
		/// <param name="str表示文字列">nullを指定すれば直前の文字列を再度表示する。</param>
		public void t表示( string str表示文字列 )
		{
			if( str表示文字列 != null )
				this.str表示文字列 = str表示文字列;
			tフリップボードの作成();

			// Each call restarts the fade from full opacity, even when no texture could be built.
			ctアニメ用 = new CCounter( 0, 2000, 1 );
		}

		
		public override void OnManagedリソースの作成()
		{
			C共通.LogBlock( "CAct演奏フリップボード の Managedリソースの作成", delegate
			{
				if ( this.b活性化してる )
				{
					C共通.LogBlock( "フォントの生成", delegate
					{
						C共通.tIDisposableを解放する( ref this.font文字列 );
						this.font文字列 = new Font( FontFamily.GenericSansSerif, 32, FontStyle.Regular, GraphicsUnit.Pixel );
					} );
					C共通.LogBlock( "フリップボードの作成", delegate
					{
						C共通.tIDisposableを解放する( ref this.txフリップボード );
						tフリップボードの作成();
					} );
				}
				else
				{
					Trace.TraceWarning( "活性化状態ではないので何もしません。" );
				}
			} );
			
			base.OnManagedリソースの作成();
		}
		public override void OnManagedリソースの解放()
		{
			C共通.LogBlock( "CAct演奏フリップボードの Managedリソースの解放", delegate
			{
				if ( this.b活性化してる )
				{
					C共通.LogBlock( "フリップボードの解放", delegate
					{
						C共通.tIDisposableを解放する( ref this.txフリップボード );
					} );
					C共通.LogBlock( "フォントの解放", delegate
					{
						C共通.tIDisposableを解放する( ref this.font文字列 );
					} );
					C共通.LogBlock( "アニメ用カウンタの解放", delegate
					{
						C共通.tIDisposableを解放する( ref this.ctアニメ用 );
					} );
				}
				else
				{
					Trace.TraceWarning( "活性化状態ではないので何もしません。" );
				}
			} );

			base.OnManagedリソースの解放();
		}

		
		public override int On進行()
		{
			if ( this.b活性化してない || this.ctアニメ用 == null )
				return 0;


			this.ctアニメ用.t進行();

			// Dropping the counter ends the display; both On進行 and On描画 return early while it is
			// null.
			if ( this.ctアニメ用.b終了値に達した ) this.ctアニメ用 = null;

			return 0;
		}
		

		public override void On描画()
		{
			if ( this.b活性化してない || this.txフリップボード == null || this.ctアニメ用 == null )
				return;


			// Example: at 1500 the alpha is (1 - 500/1000) * 255 = 127.5, cast to 127; at 2000 it
			// reaches 0.
			if( this.ctアニメ用.n現在の値 < 1000 )
				this.txフリップボード.n透明度 = 255;
			else
				this.txフリップボード.n透明度 = (int) ( ( 1.0 - ( this.ctアニメ用.n現在の値 - 1000 ) / 1000.0 ) * 255 );

			this.txフリップボード.t2D描画( Global.App.D3D9Device, 0, 0 );

		}

		
		private CTexture txフリップボード = null;
		private string str表示文字列 = null;
		private Font font文字列 = null;
		private CCounter ctアニメ用 = null;


		private void tフリップボードの作成()
		{
			// Nothing is built without text or before the font exists, and in that case any
			// earlier texture is left as it is.
			if( string.IsNullOrEmpty( this.str表示文字列 ) || this.font文字列 == null )
				return;

			C共通.tIDisposableを解放する( ref this.txフリップボード );


			SizeF sizef;
			using( var bitmap = new Bitmap( 1, 1 ) )		// DrawStringに先立って描画サイズを調べるのに使う仮のデバイス
			using( var g = Graphics.FromImage( bitmap ) )
			{
				g.PageUnit = GraphicsUnit.Pixel;
				sizef = g.MeasureString( str表示文字列, font文字列 );
			}

			// The bitmap takes the measured size truncated to whole pixels, and the texture is
			// made from it in 32-bit ARGB.
			using( var image = new Bitmap( (int)( sizef.Width ), (int)( sizef.Height ), PixelFormat.Format32bppArgb ) )
			using( var g = Graphics.FromImage( image ) )
			{
				g.Clear( Color.White );
				g.DrawString( str表示文字列, font文字列, Brushes.Black, 0f, 0f );
				txフリップボード = new CTexture( Global.App.D3D9Device, image, Format.A8R8G8B8 );
			}
		}
	}
}
