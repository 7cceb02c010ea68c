/*
 * Names which of up to three dialog buttons was chosen.
 */
using System.Windows.Forms;

namespace QuaveDex
{
	internal enum DialogBoxResult
	{
		Button1,
		Button2,
		Button3
	}
}
