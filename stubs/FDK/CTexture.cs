// Stand-in for FDK's CTexture (the maker's framework FDK can't be had here): holds a copy of a Bitmap and
// draws it with GDI+ onto the stand-in Device's back buffer, with scale and opacity.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using SlimDX;
using SlimDX.Direct3D9;

namespace FDK
{
	public class CTexture : IDisposable
	{
		public Size szテクスチャサイズ { get; private set; }

		public int n透明度
		{
			get { return this._n透明度; }
			set { this._n透明度 = Math.Max( 0, Math.Min( 255, value ) ); }
		}

		public Vector3 vc拡大縮小倍率 { get; set; }

		/// <summary>
		/// In this stub the device and format arguments are ignored and the pixels are kept as a
		/// GDI+ bitmap, unlike FDK, which builds a Direct3D texture on the given device in the
		/// given format.
		/// </summary>
		public CTexture( Device device, Bitmap bitmap, Format format )
		{
			this.bitmap = new Bitmap( bitmap.Width, bitmap.Height, PixelFormat.Format32bppArgb );
			using( Graphics g = Graphics.FromImage( this.bitmap ) )
			{
				g.CompositingMode = CompositingMode.SourceCopy;	// an exact copy, alpha included
				g.DrawImage( bitmap, new Rectangle( 0, 0, bitmap.Width, bitmap.Height ) );
			}

			this.szテクスチャサイズ = this.bitmap.Size;
			this.n透明度 = 255;
			this.vc拡大縮小倍率 = new Vector3( 1f, 1f, 1f );
		}

		public static CTexture t文字列テクスチャを作成する( string str文字列, Device device )
		{
			using( Font font = new Font( FontFamily.GenericSansSerif, 16f, GraphicsUnit.Pixel ) )
				return t文字列テクスチャを作成する( str文字列, font, device, Format.A8R8G8B8 );
		}

		public static CTexture t文字列テクスチャを作成する( string str文字列, Font font, Device device, Format format )
		{
			Size sz文字列;
			using( Bitmap bmp計測用 = new Bitmap( 1, 1 ) )
			using( Graphics g = Graphics.FromImage( bmp計測用 ) )
			{
				SizeF szf = g.MeasureString( str文字列, font );
				sz文字列 = new Size( Math.Max( 1, (int) Math.Ceiling( szf.Width ) ), Math.Max( 1, (int) Math.Ceiling( szf.Height ) ) );
			}

			using( Bitmap bmp = new Bitmap( sz文字列.Width, sz文字列.Height, PixelFormat.Format32bppArgb ) )
			{
				using( Graphics g = Graphics.FromImage( bmp ) )
				{
					g.Clear( Color.Transparent );
					g.DrawString( str文字列, font, Brushes.White, 0f, 0f );
				}
				return new CTexture( device, bmp, format );
			}
		}

		public void t2D描画( Device device, int x, int y )
		{
			this.t2D描画( device, x, y, new Rectangle( 0, 0, this.szテクスチャサイズ.Width, this.szテクスチャサイズ.Height ) );
		}

		public void t2D描画( Device device, int x, int y, Rectangle rc画像内の描画領域 )
		{
			if( this.n透明度 == 0 )
				return;		// fully transparent: nothing to draw

			Rectangle rc描画先 = new Rectangle(
				x,
				y,
				(int) ( rc画像内の描画領域.Width * this.vc拡大縮小倍率.X ),
				(int) ( rc画像内の描画領域.Height * this.vc拡大縮小倍率.Y ) );

			Graphics g = device.BackBufferGraphics;
			if( this.n透明度 >= 255 )
			{
				g.DrawImage( this.bitmap, rc描画先, rc画像内の描画領域, GraphicsUnit.Pixel );
			}
			else
			{
				ColorMatrix cm = new ColorMatrix();
				cm.Matrix33 = this.n透明度 / 255f;
				using( ImageAttributes ia = new ImageAttributes() )
				{
					ia.SetColorMatrix( cm );
					g.DrawImage( this.bitmap, rc描画先,
						rc画像内の描画領域.X, rc画像内の描画領域.Y, rc画像内の描画領域.Width, rc画像内の描画領域.Height,
						GraphicsUnit.Pixel, ia );
				}
			}
		}

		public void Dispose()
		{
			if( this.bitmap != null )
			{
				this.bitmap.Dispose();
				this.bitmap = null;
			}
		}

		#region [ private ]
		//-----------------
		private Bitmap bitmap;
		private int _n透明度;
		//-----------------
		#endregion
	}
}
