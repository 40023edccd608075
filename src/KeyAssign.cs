/*
 * Maps keyboard keys to drum chip kinds and copies the keyboard events of the latest poll, with
 * timestamps moved onto the play clock. b押された and the lane lookup use that copy, so
 * t入力イベントリストを構築する has to run after each poll; unassigned keys map to Eチップ.Unknown.
 */
using System.Collections.Generic;
using FDK;
using Key = SlimDX.DirectInput.Key;

namespace StrokeStyleT
{
	/// <summary>
	/// キーボードのキーとドラムチップとの対応。入力イベントのタイムスタンプを演奏時刻に直す。
	/// </summary>
	internal class KeyAssign
	{
		/// <summary>
		/// 今回のポーリングでの入力イベント。タイムスタンプは演奏時刻[ms]。
		/// </summary>
		public List<CInputEvent> list入力イベント = new List<CInputEvent>();

		/// <summary>
		/// 今回のポーリングで、eチップ に割り当てられたキーが押されたなら true。
		/// </summary>
		public bool b押された( Eチップ eチップ )
		{
			foreach( CInputEvent ev in this.list入力イベント )
			{
				// Only press events count; releases are ignored.
				if( ev.b押された && this.tキーに対応するチップを返す( ev.nKey ) == eチップ )
					return true;
			}
			return false;
		}

		/// <summary>
		/// CInput管理 の入力イベントから list入力イベント を作る。
		/// 演奏時刻 = タイムスタンプ − 前回のポーリング時のPC時刻 + 前回のポーリング時の演奏時刻。
		/// </summary>
		public void t入力イベントリストを構築する( long n前回のポーリングPCシステム時刻ms, long n前回のポーリングDS現在時刻ms )
		{
			this.list入力イベント.Clear();
			foreach( CInputEvent ev in Global.Input.Input管理.Keyboard.list入力イベント )
			{
				this.list入力イベント.Add( new CInputEvent() {
					nKey = ev.nKey,
					b押された = ev.b押された,
					nTimeStamp = ev.nTimeStamp - n前回のポーリングPCシステム時刻ms + n前回のポーリングDS現在時刻ms,
				} );
			}
		}

		/// <summary>
		/// チップが割り当てられていないキーなら、eチップ は Eチップ.Unknown。
		/// </summary>
		public void t入力イベントに対応する演奏レーンとチップを取得する( CInputEvent inputEvent, out E演奏レーン e演奏レーン, out Eチップ eチップ )
		{
			eチップ = this.tキーに対応するチップを返す( inputEvent.nKey );
			// A temporary chip is built only to reuse the lane lookup.
			e演奏レーン = Global.Misc.tチップが属する演奏レーンを返す( new Cチップ() { eチップ = eチップ } );
		}


		#region [ private ]
		//-----------------
		private Dictionary<int, Eチップ> dicキー対チップ = new Dictionary<int, Eチップ>() {
			{ (int) Key.A,		Eチップ.LeftCrash	},
			{ (int) Key.S,		Eチップ.HiHat_Close	},
			{ (int) Key.Z,		Eチップ.HiHat_Foot	},
			{ (int) Key.D,		Eチップ.Snare		},
			{ (int) Key.F,		Eチップ.Tom1		},
			{ (int) Key.Space,	Eチップ.Bass		},
			{ (int) Key.J,		Eチップ.Tom2		},
			{ (int) Key.K,		Eチップ.Tom3		},
			{ (int) Key.L,		Eチップ.RightCrash	},
		};

		private Eチップ tキーに対応するチップを返す( int nKey )
		{
			Eチップ eチップ;
			return this.dicキー対チップ.TryGetValue( nKey, out eチップ ) ? eチップ : Eチップ.Unknown;
		}
		//-----------------
		#endregion
	}
}
