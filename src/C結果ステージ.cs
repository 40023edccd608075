/*
 * Result screen: while active it clears the device and prints the hit count for each judgement, as
 * recorded by the performance stage, and it returns 終了 when Escape or a cymbal pad is pressed,
 * otherwise 継続 each frame.
 */
using SlimDX;
using SlimDX.Direct3D9;
using FDK;

namespace StrokeStyleT
{
	internal class C結果ステージ : CStageBase
	{
		// 戻り値

		public enum E戻り値
		{
			継続,
			終了,
		}


		// コンストラクタ

		public C結果ステージ()
		{
			this.eStageID = CStageBase.EステージID.結果;
			this.ePhaseID = CStageBase.EフェーズID.通常;
		}


		// CStage 実装

		public override int On進行()
		{
			if( this.b活性化してない )
				return (int) E戻り値.継続;

			if( Global.Input.Input管理.Keyboard.bキーが押された( (int)( SlimDXKey.Escape ) ) || Global.Input.bシンバル類のいずれかが押された )
			{
				return (int)E戻り値.終了;
			}

			return (int) E戻り値.継続;
		}
		public override void On描画()
		{
			if( this.b活性化してない )
				return;
			
			Global.Misc.tデバイスをクリアする();

			// Rows are 16 pixels apart: RESULT at y=0, Perfect at 16, through Auto at 96.
			int y = 0;
			Global.App.Act英数字.t表示( 0, y, CAct英数字.E種別.白太, "RESULT:" );
			y += 16;
			// Each judgement must already be a key in dicヒットした回数, or the indexer throws.
			Global.App.Act英数字.t表示( 0, y, CAct英数字.E種別.白太, "Perfect = " + Global.Stage.r演奏ステージ.dicヒットした回数[ E判定.PERFECT ].ToString() );
			y += 16;
			Global.App.Act英数字.t表示( 0, y, CAct英数字.E種別.白太, "Great   = " + Global.Stage.r演奏ステージ.dicヒットした回数[ E判定.GREAT ].ToString() );
			y += 16;
			Global.App.Act英数字.t表示( 0, y, CAct英数字.E種別.白太, "Good    = " + Global.Stage.r演奏ステージ.dicヒットした回数[ E判定.GOOD ].ToString() );
			y += 16;
			Global.App.Act英数字.t表示( 0, y, CAct英数字.E種別.白太, "Poor    = " + Global.Stage.r演奏ステージ.dicヒットした回数[ E判定.POOR ].ToString() );
			y += 16;
			Global.App.Act英数字.t表示( 0, y, CAct英数字.E種別.白太, "Miss    = " + Global.Stage.r演奏ステージ.dicヒットした回数[ E判定.MISS ].ToString() );
			y += 16;
			Global.App.Act英数字.t表示( 0, y, CAct英数字.E種別.白太, "Auto    = " + Global.Stage.r演奏ステージ.dicヒットした回数[ E判定.AUTO ].ToString() );
			y += 16;

			// This second step leaves one blank row, so the prompt is drawn at y=128.
			y += 16;
			Global.App.Act英数字.t表示( 0, y, CAct英数字.E種別.白太, "Push ESC or Hit any Cymbal to back to SelectStage." );
			y += 16;
		}
	}
}
