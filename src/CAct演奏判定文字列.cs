/*
 * Shows a judgement name over a lane for a short time, rising as it ages. Textures for every E判定
 * member are made from the enum names when managed resources are created; t表示 records which
 * judgement a lane shows, On進行 advances and expires entries, and On描画 draws the matching texture
 * centered on the lane.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using FDK;

namespace StrokeStyleT
{
	/// <summary>
	/// ヒットしたレーンの上に、判定（PERFECT など）の名前を少しの間表示する。
	/// </summary>
	internal class CAct演奏判定文字列 : CActivity
	{
		public void t表示( E演奏レーン eレーン, E判定 e判定 )
		{
			// A new judgement replaces the one still shown on that lane.
			this.dic表示中[ eレーン ] = new C表示() { ctアニメ = new CCounter( 0, 50, 10 ), e判定 = e判定 };
		}

		public override int On進行()
		{
			if( this.b活性化してない )
				return 0;

			foreach( var lane in new List<E演奏レーン>( this.dic表示中.Keys ) )
			{
				this.dic表示中[ lane ].ctアニメ.t進行();
				if( this.dic表示中[ lane ].ctアニメ.b終了値に達した )
					this.dic表示中.Remove( lane );
			}
			return 0;
		}

		public override void On描画()
		{
			if( this.b活性化してない )
				return;

			foreach( var kvp in this.dic表示中 )
			{
				CTexture tx = this.dic判定文字列[ kvp.Value.e判定 ];
				Point pt = Global.Misc.Theme.tレーンの中央位置( kvp.Key );
				// The text starts 60 pixels above HitBarDistance and rises by value/5, so at value
				// 50 it is 10 pixels higher.
				tx.t2D描画( Global.App.D3D9Device, pt.X - tx.szテクスチャサイズ.Width / 2, Global.Misc.Config.HitBarDistance - 60 - kvp.Value.ctアニメ.n現在の値 / 5 );
			}
		}

		public override void OnManagedリソースの作成()
		{
			C共通.LogBlock( "CAct演奏判定文字列 の Managedリソースの作成", delegate
			{
				// Old textures are disposed first, so a repeated call replaces them instead of
				// adding to them.
				this.t判定文字列を解放する();
				if( this.b活性化してない )
					return;

				using( var font = new Font( FontFamily.GenericSansSerif, 16f, FontStyle.Bold, GraphicsUnit.Pixel ) )
				{
					// ToString gives each member's name, e.g. "PERFECT", as the text.
					foreach( E判定 e判定 in Enum.GetValues( typeof( E判定 ) ) )
						this.dic判定文字列[ e判定 ] = CTexture.t文字列テクスチャを作成する( e判定.ToString(), font, Global.App.D3D9Device, Global.Misc.TextureFormat );
				}
			} );
			base.OnManagedリソースの作成();
		}
		public override void OnManagedリソースの解放()
		{
			C共通.LogBlock( "CAct演奏判定文字列 の Managedリソースの解放", delegate
			{
				this.t判定文字列を解放する();
			} );
			base.OnManagedリソースの解放();
		}


		#region [ private ]
		//-----------------
		private class C表示
		{
			public CCounter ctアニメ;
			public E判定 e判定;
		}
		private Dictionary<E判定, CTexture> dic判定文字列 = new Dictionary<E判定, CTexture>();
		private Dictionary<E演奏レーン, C表示> dic表示中 = new Dictionary<E演奏レーン, C表示>();

		private void t判定文字列を解放する()
		{
			foreach( CTexture tx in this.dic判定文字列.Values )
				tx.Dispose();
			this.dic判定文字列.Clear();
		}
		//-----------------
		#endregion
	}
}
