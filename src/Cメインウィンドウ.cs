/*
 * Render window holding the App reference; its message hook copies a command line sent by another
 * process into shared state, splitting on '\n' so each line becomes one array element.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SlimDX.Windows;

namespace StrokeStyleT
{
	internal class Cメインウィンドウ : SlimDX.Windows.RenderForm
	{
		// コンストラクタ

		public Cメインウィンドウ( App app )
		{
			this.app = app;
		}
		public Cメインウィンドウ( App app, string title, int width, int height )
		{
			this.app = app;
			this.Text = title;
			this.ClientSize = new Size( width, height );
		}
		
		protected override void WndProc( ref Message m )
		{
			if( m.Msg == FDK.CWin32.WM_COPYDATA )
			{
				// 別プロセスからコマンドラインが渡されたらフィールドで保持しておく。
				FDK.CWin32.COPYDATA cd =
					(FDK.CWin32.COPYDATA) m.GetLParam( typeof( FDK.CWin32.COPYDATA ) );
				// A zero-length payload clears the stored array to null.
				if( cd.cbData > 0 )
					Global.Misc.strArrコマンドライン = cd.lpData.Split( new char[] { '\n' } );
				else
					Global.Misc.strArrコマンドライン = null;
			}
			// Every message, WM_COPYDATA included, still goes on to the base handler.
			base.WndProc( ref m );
		}


		// プロパティ

		App app;
	}
}
