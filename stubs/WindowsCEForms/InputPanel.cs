// Stand-in for Microsoft.WindowsCE.Forms, the Windows CE device's own assembly, which the desktop
// lacks. It holds only what the forms use: the soft input panel, which a desktop has not, so
// Enabled only keeps its value.
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        public bool Enabled { get; set; }
    }
}
