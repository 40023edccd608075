// Stand-in for FDK.CInputEvent, FDK.CInput管理 and FDK.CKeyboard (the maker's FDK framework can't be had
// here; it read the keyboard through DirectInput): key messages of the window and its child controls are
// caught with an IMessageFilter, time-stamped on the shared CTimer clock, and handed out per poll.
// Key numbers are WinForms Keys codes, the same numbers as SlimDX.DirectInput.Key.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FDK
{
	public class CInputEvent
	{
		public int nKey;
		public bool b押された;
		public long nTimeStamp;
	}

	public class CInput管理 : IDisposable, IMessageFilter
	{
		public CInput管理( IntPtr hWnd )
		{
			this.hWnd = hWnd;
			this.Keyboard = new CKeyboard();
			Application.AddMessageFilter( this );
		}

		public IntPtr hWnd { get; }

		public CKeyboard Keyboard { get; }

		/// <summary>
		/// Queues key-down/key-up messages meant for hWnd or one of its child controls. Never eats the message.
		/// </summary>
		public bool PreFilterMessage( ref Message m )
		{
			bool b押された;
			switch( m.Msg )
			{
				case WM_KEYDOWN:
				case WM_SYSKEYDOWN:
					b押された = true;
					break;
				case WM_KEYUP:
				case WM_SYSKEYUP:
					b押された = false;
					break;
				default:
					return false;
			}
			if( !this.b自分のウィンドウ宛て( m.HWnd ) )
				return false;

			Keys key = (Keys) m.WParam.ToInt64() & Keys.KeyCode;
			if( key == Keys.ShiftKey )
				key = Keys.LShiftKey;	// Left and right Shift are not told apart here.
			int nKey = (int) key;

			lock( this.lockObj )
			{
				if( b押された )
				{
					if( !this.hs押されているキー.Add( nKey ) )
						return false;	// already held: auto-repeat
				}
				else
				{
					this.hs押されているキー.Remove( nKey );
				}
				this.list未処理イベント.Add( new CInputEvent() { nKey = nKey, b押された = b押された, nTimeStamp = this.timer.nシステム時刻 } );
			}
			return false;
		}

		/// <summary>
		/// Hands the events queued since the last poll to Keyboard. While the window isn't active they are
		/// dropped and no key counts as held.
		/// </summary>
		public void tポーリング( bool bWindowがアクティブである, bool bバッファ入力を使う )
		{
			lock( this.lockObj )
			{
				this.Keyboard.list入力イベント.Clear();
				if( bWindowがアクティブである )
				{
					this.Keyboard.list入力イベント.AddRange( this.list未処理イベント );
				}
				else
				{
					this.hs押されているキー.Clear();
				}
				this.list未処理イベント.Clear();
				this.Keyboard.hs押されているキー = new HashSet<int>( this.hs押されているキー );
			}
		}

		public void Dispose()
		{
			Application.RemoveMessageFilter( this );
		}

		#region [ private ]
		private const int WM_KEYDOWN = 0x100;
		private const int WM_KEYUP = 0x101;
		private const int WM_SYSKEYDOWN = 0x104;
		private const int WM_SYSKEYUP = 0x105;

		private readonly object lockObj = new object();
		private readonly CTimer timer = new CTimer( CTimer.E種別.MultiMedia );
		private readonly List<CInputEvent> list未処理イベント = new List<CInputEvent>();
		private readonly HashSet<int> hs押されているキー = new HashSet<int>();		// as of the last message, to spot auto-repeat

		/// <summary>
		/// Like a foreground keyboard, every key counts while hWnd is the active window, whichever control
		/// has the focus (Mono can leave the keyboard focus on another window while a dialog is active);
		/// otherwise a key counts when it is meant for hWnd or one of its child controls.
		/// </summary>
		private bool b自分のウィンドウ宛て( IntPtr hWndMsg )
		{
			if( hWndMsg == this.hWnd || ( Form.ActiveForm != null && Form.ActiveForm.Handle == this.hWnd ) )
				return true;
			for( Control c = Control.FromHandle( hWndMsg ); c != null; c = c.Parent )
			{
				if( c.Handle == this.hWnd )
					return true;
			}
			return false;
		}
		#endregion
	}

	public class CKeyboard
	{
		/// <summary>
		/// This poll's events, in order.
		/// </summary>
		public List<CInputEvent> list入力イベント { get; } = new List<CInputEvent>();

		public bool bキーが押された( int nKey )
		{
			return this.list入力イベント.Exists( e => e.nKey == nKey && e.b押された );
		}

		public bool bキーが押されている( int nKey )
		{
			return this.hs押されているキー.Contains( nKey );
		}

		internal HashSet<int> hs押されているキー = new HashSet<int>();		// set by CInput管理.tポーリング
	}
}
