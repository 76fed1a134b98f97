using System.Windows.Forms;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Tool strip of the client, drawn flat with square edges.
    /// </summary>
    public class EdrToolStrip : ToolStrip
    {
        public EdrToolStrip()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            Renderer = new ToolStripProfessionalRenderer() { RoundedEdges = false };
        }
    }
}
