using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace IPSwitcher.Tests
{
    /// <summary>
    /// Opens the 属性 dialog through frmAddIP.ShowfrmAddIP, as Program does, and drives it from a
    /// timer once it shows.
    /// </summary>
    internal static class DialogDriver
    {
        public static DialogResult Show(bool isEdit, ref Property pro, Action<Form> drive)
        {
            Exception failure = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                var form = Application.OpenForms["frmAddIP"];
                try
                {
                    drive(form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                    form.Close();
                }
            };
            timer.Start();
            var dr = frmAddIP.ShowfrmAddIP(isEdit, ref pro);
            timer.Dispose();
            if (failure != null)
            {
                throw new Exception("driving the dialog failed", failure);
            }
            return dr;
        }

        public static T Get<T>(this Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Raises KeyPress on the field as a typed key does; true when the field swallows the key.
        /// </summary>
        public static bool Swallows(this TextBox field, char key)
        {
            var args = new KeyPressEventArgs(key);
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(field, new object[] { args });
            return args.Handled;
        }

        /// <summary>
        /// Runs action, which opens a message box; closes the box and gives back its text and caption.
        /// </summary>
        public static string CloseMessageBox(Action action)
        {
            string seen = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name != "frmAddIP");
                if (box == null)
                {
                    return;
                }
                timer.Stop();
                seen = box.Text + "|" + string.Join("|", box.GetType()
                    .GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(string))
                    .Select(f => f.GetValue(box)));
                box.Close();
            };
            timer.Start();
            action();
            timer.Dispose();
            return seen;
        }
    }
}
