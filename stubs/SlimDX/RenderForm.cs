// Stand-in for SlimDX.Windows.RenderForm (SlimDX can't be had here): just a plain WinForms Form,
// which the game's main window derives from.
using System.Windows.Forms;

namespace SlimDX.Windows
{
	public class RenderForm : Form
	{
	}
}
