using System;
using System.Windows.Forms;

namespace MelleNor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            throw new NotImplementedException();
        }
    }
}
