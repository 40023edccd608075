/*
 * Draws a spark at the lane of a hit chip, which grows and fades as its counter advances. t発火
 * starts a lane's spark, On進行 advances all sparks and drops finished ones, and On描画 draws each
 * remaining one; the texture is loaded only while activated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using FDK;

namespace StrokeStyleT
{
	/// <summary>
	/// ヒットしたチップの位置に、広がって消える火花を表示する。
	/// </summary>
	internal class CAct演奏チップファイア : CActivity
	{
		/// <param name="n位置">HitBar からの Y 方向の距離[ピクセル]。</param>
		public void t発火( E演奏レーン eレーン, int n位置 )
		{
			// There is one spark per lane, so a new hit replaces the running one.
			this.dic火花[ eレーン ] = new C火花() { ctアニメ = new CCounter( 0, 20, 10 ), n位置 = n位置 };
		}

		public override int On進行()
		{
			if( this.b活性化してない )
				return 0;

			// Keys are copied because entries are removed during the loop.
			foreach( var lane in new List<E演奏レーン>( this.dic火花.Keys ) )
			{
				this.dic火花[ lane ].ctアニメ.t進行();
				if( this.dic火花[ lane ].ctアニメ.b終了値に達した )
					this.dic火花.Remove( lane );
			}
			return 0;
		}

		public override void On描画()
		{
			if( this.b活性化してない || this.tx火花 == null )
				return;

			foreach( var kvp in this.dic火花 )
			{
				int n値 = kvp.Value.ctアニメ.n現在の値;
				// Value 0 gives scale 1 and opacity 255; value 10 gives scale 1.5 and opacity 128;
				// value 20 gives scale 2 and opacity 0.
				float f拡大率 = 1f + n値 / 20f;
				Size sz = this.tx火花.szテクスチャサイズ;
				Point pt = Global.Misc.Theme.tレーンの中央位置( kvp.Key );
				int y = Global.Misc.Config.HitBarDistance + kvp.Value.n位置;

				this.tx火花.vc拡大縮小倍率 = new SlimDX.Vector3( f拡大率, f拡大率, 1f );
				this.tx火花.n透明度 = 255 - n値 * 255 / 20;
				// Half the scaled size is subtracted so the spark stays centered as it grows.
				this.tx火花.t2D描画( Global.App.D3D9Device, pt.X - (int) ( sz.Width * f拡大率 ) / 2, y - (int) ( sz.Height * f拡大率 ) / 2 );
			}
		}

		public override void OnManagedリソースの作成()
		{
			C共通.LogBlock( "CAct演奏チップファイア の Managedリソースの作成", delegate
			{
				C共通.tIDisposableを解放する( ref this.tx火花 );
				if( this.b活性化してる )
					this.tx火花 = Global.Misc.tテクスチャを生成する( Global.Misc.Theme.tファイルパス( "ScreenPlay fire.png" ) );
			} );
			base.OnManagedリソースの作成();
		}
		public override void OnManagedリソースの解放()
		{
			C共通.LogBlock( "CAct演奏チップファイア の Managedリソースの解放", delegate
			{
				C共通.tIDisposableを解放する( ref this.tx火花 );
			} );
			base.OnManagedリソースの解放();
		}


		#region [ private ]
		//-----------------
		private class C火花
		{
			public CCounter ctアニメ;
			public int n位置;
		}
		private CTexture tx火花 = null;
		private Dictionary<E演奏レーン, C火花> dic火花 = new Dictionary<E演奏レーン, C火花>();
		//-----------------
		#endregion
	}
}
