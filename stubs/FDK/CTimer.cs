// Stand-in for FDK.CTimer (the maker's FDK framework can't be had here): a millisecond clock on one
// process-wide Stopwatch, shared by every CTimer and by CInput管理's time stamps.
using System;
using System.Diagnostics;

namespace FDK
{
	public class CTimer : IDisposable
	{
		public enum E種別 { MultiMedia }

		public CTimer( E種別 e種別 )
		{
			this.tリセット();
		}

		/// <summary>
		/// Milliseconds of the shared clock; the same value from every instance.
		/// </summary>
		public long nシステム時刻 => CTimer.swシステム時計.ElapsedMilliseconds;

		/// <summary>
		/// The play time as of the last t更新 (or as set).
		/// </summary>
		public long n現在時刻ms
		{
			get => this._n現在時刻ms;
			set
			{
				this._n現在時刻ms = value;
				this.n前回更新時のシステム時刻 = this.nシステム時刻;
			}
		}

		public long nリアルタイム現在時刻ms => this._n現在時刻ms + ( this.nシステム時刻 - this.n前回更新時のシステム時刻 );

		public void tリセット()
		{
			this.n現在時刻ms = 0;
		}

		public void t更新()
		{
			long now = this.nシステム時刻;
			this._n現在時刻ms += now - this.n前回更新時のシステム時刻;
			this.n前回更新時のシステム時刻 = now;
		}

		public void Dispose()
		{
		}

		#region [ private ]
		private static readonly Stopwatch swシステム時計 = Stopwatch.StartNew();
		private long _n現在時刻ms;
		private long n前回更新時のシステム時刻;
		#endregion
	}
}
