using System.Windows.Forms;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Grid of the client: double-buffered, so long lists scroll and repaint without flicker.
    /// </summary>
    public class EdrDataGridView : DataGridView
    {
        public EdrDataGridView()
        {
            DoubleBuffered = true;
        }
    }
}
