/*
 * Runs MainForm as a Windows Forms application on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace TrsRmt_CSharp_Example {
    static class Program {
        [STAThread]
        static void Main() {
            Application.Run(new MainForm());
        }
    }
}
