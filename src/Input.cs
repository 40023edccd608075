/*
 * Holds the shared input manager and key assignment, and turns each poll into an input event list.
 * t入力のポーリングとキー入力イベントへの変換 polls keyboard and pads, then shifts two pairs of timestamps, one from a
 * multimedia system timer and one from the performance timer, and finally asks KeyAssign to build
 * events. The drum-group properties each OR several chip checks, and stages test them to react to
 * a whole pad family at once.
 */
using System;
using SlimDX;
using SlimDX.Direct3D9;
using FDK;

namespace StrokeStyleT
{
	internal class Input : IDisposable
	{
		#region [ private ]

		/// <summary>
		/// 前回のInput_pollingを実行した際の、<see cref="Misc.mt演奏用タイマ"/>を基準としたシステム時刻sms。
		/// </summary>
		long n前回のポーリングPCシステム時刻ms = 0;

		/// <summary>
		/// 今回のInput_pollingを実行した際の、<see cref="Misc.mt演奏用タイマ"/>を基準としたシステム時刻ms。
		/// </summary>
		long n今回のポーリングPCシステム時刻ms = 0;

		/// <summary>
		/// 前回のInput_pollingを実行した際の、DSタイマを基準とした演奏開始からの演奏開始経過時間ms。
		/// 演奏中でない場合は 0 。
		/// </summary>
		long n前回のポーリングDS現在時刻ms = 0;

		/// <summary>
		/// 今回のInput_pollingを実行した際の、DSタイマを基準とした演奏開始からの演奏経過時間ms。
		/// 演奏中でない場合は 0 。
		/// </summary>
		long n今回のポーリングDS現在時刻ms = 0;

		// Input_pollingでのタイマカウンタ用。
		// ※Global.Misc.mt演奏タイマ を使用しないのは、このインスタンスが演奏タイマを持ちたくないからです。
		// ※演奏タイマからの値は、Pollingの都度 n演奏タイマ値_now に代入することで流用する方式に変更。
		CTimer tmポーリング用PCタイマ = new CTimer( CTimer.E種別.MultiMedia );

		#endregion

		#region [ public ]


		/// <summary>
		/// CInput管理オブジェクト。
		/// </summary>
		public CInput管理 Input管理 { get; set; }

		/// <summary>
		/// KeyAssignクラスオブジェクト。
		/// </summary>
		public KeyAssign KeyAssign { get; set; }

		/// <summary>
		/// True when KeyAssign reports any one of the six cymbal chips, read through the shared
		/// Global.Input instance.
		/// </summary>
		public bool bシンバル類のいずれかが押された
		{
			get
			{
				return
					( Global.Input.KeyAssign.b押された( Eチップ.China ) ||			// どれか入力されてたら true, でなかったら false。
					Global.Input.KeyAssign.b押された( Eチップ.LeftCrash ) ||
					Global.Input.KeyAssign.b押された( Eチップ.Ride ) ||
					Global.Input.KeyAssign.b押された( Eチップ.Ride_Cup ) ||
					Global.Input.KeyAssign.b押された( Eチップ.RightCrash ) ||
					Global.Input.KeyAssign.b押された( Eチップ.Splash ) );
			}
		}

		public bool bスネア類のいずれかが押された
		{
			get
			{
				return ( Global.Input.KeyAssign.b押された( Eチップ.Snare ) ||			// どれか入力されてたら true, でなかったら false。
					Global.Input.KeyAssign.b押された( Eチップ.Snare_ClosedRim ) ||
					Global.Input.KeyAssign.b押された( Eチップ.Snare_Ghost ) ||
					Global.Input.KeyAssign.b押された( Eチップ.Snare_OpenRim ) );
			}
		}

		public bool bハイタム類のいずれかが押された
		{
			get
			{
				return ( Global.Input.KeyAssign.b押された( Eチップ.Tom1 ) ||			// どれか入力されてたら true, でなかったら false。
					Global.Input.KeyAssign.b押された( Eチップ.Tom1_Rim ) );
			}
		}

		public bool bロータム類のいずれかが押された
		{
			get
			{
				return ( Global.Input.KeyAssign.b押された( Eチップ.Tom2 ) ||			// どれか入力されてたら true, でなかったら false。
					Global.Input.KeyAssign.b押された( Eチップ.Tom2_Rim ) );
			}
		}

		public bool bフロアタム類のいずれかが押された
		{
			get
			{
				return ( Global.Input.KeyAssign.b押された( Eチップ.Tom3 ) ||			// どれか入力されてたら true, でなかったら false。
					Global.Input.KeyAssign.b押された( Eチップ.Tom3_Rim ) );
			}
		}

		/// <summary>
		/// The foot pedal counts as a hi-hat press here as well.
		/// </summary>
		public bool bハイハット類のいずれかが押された
		{
			get
			{
				return ( Global.Input.KeyAssign.b押された( Eチップ.HiHat_Close ) ||			// どれか入力されてたら true, でなかったら false。
					Global.Input.KeyAssign.b押された( Eチップ.HiHat_Foot ) ||
					Global.Input.KeyAssign.b押された( Eチップ.HiHat_HalfOpen ) ||
					Global.Input.KeyAssign.b押された( Eチップ.HiHat_Open ) );
			}
		}
		#endregion

		/// <summary>
		/// 入力管理の初期化。
		/// </summary>
		public Input()
		{
			#region [ KeyAssignの初期化。 ]
			//-----------------
			this.KeyAssign = new KeyAssign();
			//-----------------
			#endregion
		}

		/// <summary>
		/// 入力デバイスをポーリングして入力状態を更新し、入力イベントリストを作成する。
		/// </summary>
		/// <param name="bバッファ入力を使う"></param>
		public void t入力のポーリングとキー入力イベントへの変換( bool bWindowがアクティブである, bool bバッファ入力を使う )
		{
			// Devices are polled before the timestamps move, and events are built last, so the
			// event list sees this poll's device state.
			Global.Input.Input管理.tポーリング( bWindowがアクティブである, bバッファ入力を使う );		// キーボードとジョイパッドのポーリング

			#region [ Input_polling前のタイマ値を、new_polling_XXXに記録しておく。]
			n前回のポーリングPCシステム時刻ms = n今回のポーリングPCシステム時刻ms;
			// Each call shifts the current value into the previous one; after polls at 1000 and
			// 1016 ms the pair is (1000, 1016).
			n今回のポーリングPCシステム時刻ms = this.tmポーリング用PCタイマ.nシステム時刻;

			n前回のポーリングDS現在時刻ms = n今回のポーリングDS現在時刻ms;
			// When no performance timer exists, the DS time for this poll is 0.
			n今回のポーリングDS現在時刻ms = ( Global.Misc.rc演奏用タイマ != null ) ? Global.Misc.rc演奏用タイマ.n現在時刻ms : 0;
			#endregion
			#region [ 入力イベントの作成。]
			// Events are built with the previous poll's times, so with the pair above KeyAssign
			// gets 1000, not 1016.
			Global.Input.KeyAssign.t入力イベントリストを構築する( n前回のポーリングPCシステム時刻ms, n前回のポーリングDS現在時刻ms );		// 入力イベントリストの作成
			#endregion
		}

		/// <summary>
		/// インスタンスの解放。
		/// </summary>
		public void Dispose()
		{
				// Releases the polling timer created along with this instance.
				C共通.tIDisposableを解放する( ref this.tmポーリング用PCタイマ );
		}
	}
}
