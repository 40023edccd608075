// Stand-in for SlimDX.DirectInput.Key (SlimDX can't be had here): only the keys the game uses,
// numbered with the values of System.Windows.Forms.Keys so a WinForms key code maps straight to it.
namespace SlimDX.DirectInput
{
	public enum Key
	{
		Escape = 27,
		Space = 32,
		UpArrow = 38,
		DownArrow = 40,
		A = 65,
		D = 68,
		F = 70,
		J = 74,
		K = 75,
		L = 76,
		S = 83,
		Z = 90,
		LeftShift = 160,
		RightShift = 161,
	}
}
