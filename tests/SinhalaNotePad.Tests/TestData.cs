using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SinhalaNotePad;
using SinhalaNotePad.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SinhalaNotePad.Tests
{
    /// <summary>
    /// Each test works on its own copy of the shipped data files, and drives the forms as the
    /// program joins them: key events go through the controls' own handlers.
    /// </summary>
    public abstract class TestData : IDisposable
    {
        protected readonly string strDataPath;

        protected TestData()
        {
            string strShipped = Path.Combine(Path.GetDirectoryName(typeof(TestData).Assembly.Location), "DataFiles");
            strDataPath = Path.Combine(Path.GetTempPath(), "snp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDataPath);
            foreach (string f in Directory.GetFiles(strShipped))
            {
                File.Copy(f, Path.Combine(strDataPath, Path.GetFileName(f)));
            }
            clsGlobal.glbDataFilesPath = strDataPath + Path.DirectorySeparatorChar;
            clsGlobal.glbCharacterMapsFile = Path.Combine(strDataPath, "CharacterMaps.enc");
            clsGlobal.glbSinglisDictionaryFile = Path.Combine(strDataPath, "SinglishDictionary.enc");
        }

        public virtual void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                f.Dispose();
            }
            Directory.Delete(strDataPath, true);
        }

        protected static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        protected static KeyEventArgs KeyDown(Control c, Keys key)
        {
            KeyEventArgs e = new KeyEventArgs(key);
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
            return e;
        }

        protected static void KeyPress(Control c, char ch)
        {
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new KeyPressEventArgs(ch) });
        }

        protected static frmNotePad ShowNotePad()
        {
            frmNotePad form = new frmNotePad();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Runs open, which shows a modal dialog of type T (the character list, or a message box
        /// as a Form), and acts on it once it is on screen. Returns whether a dialog was shown;
        /// an exception in act is thrown after the dialog has closed.
        /// </summary>
        protected static bool WithDialog<T>(Action open, Action<T> act) where T : Form
        {
            Exception error = null;
            bool blShown = false;
            int intTicks = 0;
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal);
                    if (dlg == null || !dlg.Visible || ++intTicks < 3)
                        return;
                    timer.Stop();
                    blShown = true;
                    try
                    {
                        act(dlg);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                        dlg.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                open();
            }
            if (error != null)
                throw error;
            return blShown;
        }

        /// <summary>The one list of the dialog that is visible.</summary>
        protected static ListBox Shown(dlgSinhalaCharList dlg)
        {
            return dlg.Controls.OfType<ListBox>().Single(lb => lb.Visible);
        }

        protected static string[] Items(ListBox lb)
        {
            return lb.Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }
    }
}
