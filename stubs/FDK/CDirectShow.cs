// Stand-in for FDK's CDirectShow (the maker's framework FDK can't be had here): a sound/video player that
// decodes nothing. It checks that the file exists and keeps the play state and the play position on a clock.
using System.Diagnostics;
using System.IO;

namespace FDK
{
	public class CDirectShow
	{
		public enum Eグラフの状態
		{
			停止中,
			再生中,
		}

		public Eグラフの状態 eグラフの状態 { get; private set; }

		public CDirectShow( string strファイル名 )
		{
			string strパス = C共通.tOSのパスに変換する( strファイル名 );
			if( !File.Exists( strパス ) )
				throw new FileNotFoundException( "File not found.", strパス );

			this.eグラフの状態 = Eグラフの状態.停止中;
		}

		public void t再生開始()
		{
			if( this.eグラフの状態 == Eグラフの状態.再生中 )
				return;

			this.sw再生時間.Restart();
			this.eグラフの状態 = Eグラフの状態.再生中;
		}

		public void t再生停止()
		{
			if( this.eグラフの状態 != Eグラフの状態.再生中 )
				return;

			this.sw再生時間.Stop();
			this.db開始位置ms += this.sw再生時間.Elapsed.TotalMilliseconds;	// the position stays where it stopped
			this.sw再生時間.Reset();
			this.eグラフの状態 = Eグラフの状態.停止中;
		}

		public void t再生位置を変更する( double db再生位置ms )
		{
			this.db開始位置ms = db再生位置ms;
			if( this.eグラフの状態 == Eグラフの状態.再生中 )
				this.sw再生時間.Restart();		// played time now counts from the new position
			else
				this.sw再生時間.Reset();
		}

		public long t現在の再生遅延合計msを計算して返す()
		{
			return 0;	// nothing is decoded, so there is no playback delay
		}

		#region [ private ]
		//-----------------
		private double db開始位置ms = 0.0;				// position at the last start/stop/seek
		private readonly Stopwatch sw再生時間 = new Stopwatch();	// time played since then
		//-----------------
		#endregion
	}
}
