// Stand-in for FDK.CCounter, FDK.C一定間隔処理 and FDK.CFPS (the maker's FDK framework can't be had
// here): animation counters, fixed-interval work and a frame counter, all driven by elapsed time
// on the shared CTimer clock, so calling them more often does not make them faster.
using System;

namespace FDK
{
	public class CCounter : IDisposable
	{
		public CCounter( int n開始値, int n終了値, int n間隔ms )
		{
			this.n開始値 = n開始値;
			this.n終了値 = n終了値;
			this.n間隔ms = Math.Max( 1, n間隔ms );
			this.n現在の値 = n開始値;
			this.n前回の進行時刻 = this.timer.nシステム時刻;
		}

		public int n現在の値 { get; private set; }

		public bool b終了値に達した => this.n現在の値 >= this.n終了値;

		/// <summary>
		/// One step per whole n間隔ms elapsed since the last step, stopping at n終了値.
		/// </summary>
		public void t進行()
		{
			long n歩数 = this.t経過した歩数();
			this.n現在の値 = (int) Math.Min( this.n終了値, this.n現在の値 + n歩数 );
		}

		/// <summary>
		/// Like t進行, but past n終了値 the value wraps back to n開始値.
		/// </summary>
		public void t進行Loop()
		{
			long n歩数 = this.t経過した歩数();
			long n幅 = Math.Max( 1, this.n終了値 - this.n開始値 + 1 );
			this.n現在の値 = (int) ( this.n開始値 + ( this.n現在の値 - this.n開始値 + n歩数 ) % n幅 );
		}

		public void Dispose()
		{
		}

		#region [ private ]
		private readonly CTimer timer = new CTimer( CTimer.E種別.MultiMedia );
		private int n開始値;
		private int n終了値;
		private int n間隔ms;
		private long n前回の進行時刻;

		private long t経過した歩数()
		{
			long n歩数 = ( this.timer.nシステム時刻 - this.n前回の進行時刻 ) / this.n間隔ms;
			this.n前回の進行時刻 += n歩数 * this.n間隔ms;
			return n歩数;
		}
		#endregion
	}

	public class C一定間隔処理 : IDisposable
	{
		public C一定間隔処理()
		{
			this.n前回の処理時刻 = this.timer.nシステム時刻;
		}

		/// <summary>
		/// Runs 処理 once for every whole n間隔ms elapsed since the last run.
		/// </summary>
		public void t進行( int n間隔ms, Action 処理 )
		{
			n間隔ms = Math.Max( 1, n間隔ms );
			while( this.timer.nシステム時刻 - this.n前回の処理時刻 >= n間隔ms )
			{
				this.n前回の処理時刻 += n間隔ms;
				処理();
			}
		}

		public void Dispose()
		{
		}

		#region [ private ]
		private readonly CTimer timer = new CTimer( CTimer.E種別.MultiMedia );
		private long n前回の処理時刻;
		#endregion
	}

	public class CFPS
	{
		public CFPS()
		{
			this.n区間の開始時刻 = this.timer.nシステム時刻;
		}

		/// <summary>
		/// Frames counted in the last whole second.
		/// </summary>
		public int n現在のFPS { get; private set; }

		public void tカウンタ更新()
		{
			long n経過ms = this.timer.nシステム時刻 - this.n区間の開始時刻;
			if( n経過ms >= 1000 )
			{
				// A gap of two seconds or more leaves the last whole second without frames.
				this.n現在のFPS = ( n経過ms >= 2000 ) ? 0 : this.nフレーム数;
				this.n区間の開始時刻 += ( n経過ms / 1000 ) * 1000;
				this.nフレーム数 = 0;
			}
			this.nフレーム数++;
		}

		#region [ private ]
		private readonly CTimer timer = new CTimer( CTimer.E種別.MultiMedia );
		private long n区間の開始時刻;
		private int nフレーム数;
		#endregion
	}
}
