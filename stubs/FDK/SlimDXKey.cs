// Stand-in for FDK's SlimDXKey (the maker's framework FDK can't be had here): the key codes the game uses,
// numbered exactly like SlimDX.DirectInput.Key and System.Windows.Forms.Keys.
namespace FDK
{
	public enum SlimDXKey
	{
		Return = 13,
		Escape = 27,
		UpArrow = 38,
		DownArrow = 40,
		F1 = 112,
	}
}
