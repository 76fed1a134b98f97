using System.Windows.Forms;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Menu strip of the client, drawn like EdrToolStrip. FrameTaskPage merges it into the main
    /// menu of its form.
    /// </summary>
    public class EdrMenuStrip : MenuStrip
    {
        public EdrMenuStrip()
        {
            Renderer = new ToolStripProfessionalRenderer() { RoundedEdges = false };
        }
    }
}
