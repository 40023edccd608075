/*
 * Declares the result codes that the play stage's On進行 returns each frame.
 */
using FDK;

namespace StrokeStyleT
{
	partial class C演奏ステージ
	{
		public enum E戻り値 : int
		{
			継続	= 0,
			演奏中止,
			Clear,
			Failed
		}
    }
}
