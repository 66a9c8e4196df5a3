using System;
using System.Windows.Forms;

namespace LC
{
    /// <summary>
    /// Shows one SkinningControl in a window.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "Skins";
            form.AutoSize = true;
            form.Controls.Add(new SkinningControl());
            Application.Run(form);
        }
    }
}
