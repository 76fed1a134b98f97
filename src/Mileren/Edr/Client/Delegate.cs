/*
 * Declares a delegate with the same parameters as the Windows Forms item-check event handler.
 */
using System.Windows.Forms;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client {
	public delegate void ListItemCheckDelegate( object sender, ItemCheckEventArgs e );	
	
}
