using System;
using System.Windows.Forms;
using TalnoZa.Security;

namespace SoldaTro {
    static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Registration.Instance.SetRegistration(Caldazo.Academy.Lib.Security.BlebsGen.Generate());
            Application.Run(new MainForm());
        }
    }
}
