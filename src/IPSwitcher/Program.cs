/*
 * Opens the profile dialog to add, then reopens it to edit the same Property after every OK,
 * stopping on any other result.
 */
using System;
using System.Windows.Forms;

namespace IPSwitcher
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var pro = new Property();
            var isEdit = false;
            while (frmAddIP.ShowfrmAddIP(isEdit, ref pro) == DialogResult.OK)
            {
                isEdit = true;
            }
        }
    }
}
