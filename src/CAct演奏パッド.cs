/*
 * Draws a dim pad on every lane and a brighter pad, fading out, on lanes just hit. tヒット starts a
 * lane's counter, On進行 advances counters and removes finished ones, and On描画 draws the layers
 * chosen by E描画対象; each pad is centered on the theme's lane center.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using FDK;

namespace StrokeStyleT
{
	/// <summary>
	/// 各レーンのパッド。ヒットされたパッドは少しの間光る。
	/// </summary>
	internal class CAct演奏パッド : CActivity
	{
		/// <summary>
		/// Flags can be combined, e.g. パッドライン | パッド draws the dim pad and then the lit one on each
		/// lane.
		/// </summary>
		[Flags]
		public enum E描画対象
		{
			パッドライン = 1,	// 全レーンの、光っていないパッド
			パッド = 2,		// ヒットされて光っているパッド
		}

		public void tヒット( E演奏レーン eレーン )
		{
			// A new hit restarts the glow.
			this.dic光るカウンタ[ eレーン ] = new CCounter( 0, 100, 2 );
		}

		public override int On進行()
		{
			if( this.b活性化してない )
				return 0;

			// Keys are copied because entries are removed during the loop.
			foreach( var lane in new List<E演奏レーン>( this.dic光るカウンタ.Keys ) )
			{
				this.dic光るカウンタ[ lane ].t進行();
				if( this.dic光るカウンタ[ lane ].b終了値に達した )
					this.dic光るカウンタ.Remove( lane );
			}
			return 0;
		}

		public void On描画( E描画対象 e描画対象 )
		{
			if( this.b活性化してない || this.txパッド == null )
				return;

			foreach( E演奏レーン lane in Enum.GetValues( typeof( E演奏レーン ) ) )
			{
				if( ( e描画対象 & E描画対象.パッドライン ) != 0 )
					this.tパッドを描画する( lane, 96 );

				if( ( e描画対象 & E描画対象.パッド ) != 0 && this.dic光るカウンタ.ContainsKey( lane ) )
					this.tパッドを描画する( lane, 255 - this.dic光るカウンタ[ lane ].n現在の値 * 255 / 100 );
			}
		}

		public override void OnManagedリソースの作成()
		{
			C共通.LogBlock( "CAct演奏パッド の Managedリソースの作成", delegate
			{
				C共通.tIDisposableを解放する( ref this.txパッド );
				if( this.b活性化してる )
					this.txパッド = Global.Misc.tテクスチャを生成する( Global.Misc.Theme.tファイルパス( "ScreenPlay pads.png" ) );
			} );
			base.OnManagedリソースの作成();
		}
		public override void OnManagedリソースの解放()
		{
			C共通.LogBlock( "CAct演奏パッド の Managedリソースの解放", delegate
			{
				C共通.tIDisposableを解放する( ref this.txパッド );
			} );
			base.OnManagedリソースの解放();
		}


		#region [ private ]
		//-----------------
		private CTexture txパッド = null;
		private Dictionary<E演奏レーン, CCounter> dic光るカウンタ = new Dictionary<E演奏レーン, CCounter>();

		private void tパッドを描画する( E演奏レーン lane, int n透明度 )
		{
			Point pt = Global.Misc.Theme.tレーンの中央位置( lane );
			this.txパッド.n透明度 = n透明度;
			this.txパッド.t2D描画( Global.App.D3D9Device, pt.X - this.txパッド.szテクスチャサイズ.Width / 2, pt.Y - this.txパッド.szテクスチャサイズ.Height / 2 );
		}
		//-----------------
		#endregion
	}
}
