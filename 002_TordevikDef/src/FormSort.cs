using System.Windows.Forms;
namespace TordevikDef
{
    public class FormSort : Form
    {
        public string[] Namen;
        public FormSort(string[] namen) { Namen = namen; }
    }
}
