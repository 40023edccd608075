/*
 * Stage base: an activity tagged with the stage ID and phase ID that each stage constructor sets.
 */
using SlimDX;
using SlimDX.Direct3D9;
using FDK;

namespace StrokeStyleT
{
	internal class CStageBase : CActivity
	{
		// 列挙型

		public enum EステージID
		{
			選曲,
			演奏,
			結果,
			設定,
		}

		public enum EフェーズID
		{
			通常,
		};

		// フィールド

		public EステージID eStageID; 
		public EフェーズID ePhaseID; 
	}
}
