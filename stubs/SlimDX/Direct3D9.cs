// Stand-in for SlimDX.Direct3D9 (SlimDX can't be had here): Format and a Device with no Direct3D behind it.
// The Device keeps a back buffer bitmap of the logical screen size and paints it onto the window with System.Drawing.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;

namespace SlimDX.Direct3D9
{
	public enum Format
	{
		A8R8G8B8,
	}

	public class Device : IDisposable
	{
		public Bitmap BackBuffer { get; private set; }
		public Graphics BackBufferGraphics { get; private set; }

		public Device( Form window, Size sz論理画面サイズ, bool bWindowed, bool bVSyncWait )
		{
			this.window = window;
			this.bWindowed = bWindowed;
			this.bVSyncWait = bVSyncWait;

			if( bWindowed )
			{
				window.FormBorderStyle = FormBorderStyle.FixedSingle;
				window.WindowState = FormWindowState.Normal;
				window.ClientSize = sz論理画面サイズ;
			}
			else
			{
				window.FormBorderStyle = FormBorderStyle.None;
				window.WindowState = FormWindowState.Maximized;
			}

			this.BackBuffer = new Bitmap( sz論理画面サイズ.Width, sz論理画面サイズ.Height, PixelFormat.Format32bppArgb );
			this.BackBufferGraphics = Graphics.FromImage( this.BackBuffer );
		}

		public void Clear( Color color )
		{
			this.BackBufferGraphics.Clear( color );
		}

		public void BeginScene()
		{
			// nothing to prepare: drawing goes straight to the back buffer
		}

		public void EndScene()
		{
			this.BackBufferGraphics.Flush();	// finish the scene's drawing before Present
		}

		public void Present()
		{
			if( !this.bWindowed && this.bダイアログボックスモード )
				return;		// the dialog is on top; don't paint over it

			if( this.bVSyncWait )
			{
				double db残りms = 1000.0 / 60.0 - this.swPresent間隔.Elapsed.TotalMilliseconds;
				if( db残りms > 0 )
					Thread.Sleep( (int) Math.Ceiling( db残りms ) );
			}
			this.swPresent間隔.Restart();

			Size szクライアント = this.window.ClientSize;
			if( szクライアント.Width <= 0 || szクライアント.Height <= 0 )
				return;		// minimized

			using( Graphics g = this.window.CreateGraphics() )
			{
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.PixelOffsetMode = PixelOffsetMode.Half;
				g.DrawImage( this.BackBuffer, new Rectangle( 0, 0, szクライアント.Width, szクライアント.Height ) );
			}
		}

		public void SetDialogBoxMode( bool bEnable )
		{
			if( !this.bWindowed && bEnable != this.bダイアログボックスモード )
			{
				if( bEnable )
				{
					this.bダイアログ前のTopMost = this.window.TopMost;
					this.window.TopMost = false;
				}
				else
				{
					this.window.TopMost = this.bダイアログ前のTopMost;
				}
			}
			this.bダイアログボックスモード = bEnable;
		}

		public void Dispose()
		{
			if( this.BackBufferGraphics != null )
			{
				this.BackBufferGraphics.Dispose();
				this.BackBufferGraphics = null;
			}
			if( this.BackBuffer != null )
			{
				this.BackBuffer.Dispose();
				this.BackBuffer = null;
			}
		}

		#region [ private ]
		//-----------------
		private readonly Form window;
		private readonly bool bWindowed;
		private readonly bool bVSyncWait;
		private bool bダイアログボックスモード;
		private bool bダイアログ前のTopMost;
		private readonly Stopwatch swPresent間隔 = Stopwatch.StartNew();
		//-----------------
		#endregion
	}
}
