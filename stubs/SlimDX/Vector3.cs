// Stand-in for SlimDX.Vector3 (SlimDX can't be had here): a plain three-float vector, used as a scale factor.
namespace SlimDX
{
	public struct Vector3
	{
		public float X, Y, Z;

		public Vector3( float x, float y, float z )
		{
			this.X = x;
			this.Y = y;
			this.Z = z;
		}
	}
}
