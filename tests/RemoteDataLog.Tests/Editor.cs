using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RemoteDataLog;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RemoteDataLog.Tests
{
    /// <summary>
    /// The editor as the start joins it, on a copy of the sample project, with the dialogs it opens answered.
    /// </summary>
    public sealed class Editor : IDisposable
    {
        public readonly string ProjectPath;
        public ProcedureMainForm Form;

        /// <summary>
        /// Load reads the settings file beside the running exe, which under dotnet test is the test host.
        /// </summary>
        private static readonly string SettingsPath = Path.Combine(Application.StartupPath, "LANNOTRA_eLogger.xml");

        public Editor(bool withSettings = true)
        {
            if (withSettings) File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LANNOTRA_eLogger.xml"), SettingsPath, true);
            ProjectPath = Path.GetTempFileName();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleProject.xml"), ProjectPath, true);
            Form = Program.CreateForm(ProjectPath);
            Form.Show();
        }

        /// <summary>
        /// Closes the editor and opens the same project file again, as a restart does.
        /// </summary>
        public void Restart()
        {
            Form.Close();
            Form = Program.CreateForm(ProjectPath);
            Form.Show();
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true)[0];
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        public void Enable()
        {
            Get<CheckBox>("chkSQLEnable").Checked = true;
        }

        public void Select(string listView, int index)
        {
            ListView list = Get<ListView>(listView);
            list.SelectedIndices.Clear();
            list.Items[index].Selected = true;
        }

        public List<string> Texts(string listView, int subItem)
        {
            List<string> texts = new List<string>();
            foreach (ListViewItem item in Get<ListView>(listView).Items) texts.Add(item.SubItems[subItem].Text);
            return texts;
        }

        public void SelectTagType(string type)
        {
            Get<ComboBox>("cmbTagType").SelectedItem = type;
        }

        /// <summary>
        /// Runs what opens modal dialogs and answers each in turn; returns the message that each showed.
        /// A dialog left without an answer is cancelled, so that no test hangs on it.
        /// </summary>
        public static List<string> Answer(Action action, params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            List<string> messages = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form dialog in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    if (!dialog.Modal || !dialog.Visible || answered.Contains(dialog)) continue;
                    answered.Add(dialog);
                    frmInputBox input = dialog as frmInputBox;
                    messages.Add(input != null ? input.lbMsg.Text
                        : (string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                    if (queue.Count > 0) queue.Dequeue()(dialog);
                    else dialog.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return messages;
        }

        public static Action<Form> Type(string name)
        {
            return dialog =>
            {
                ((frmInputBox)dialog).txtName.Text = name;
                ((Button)dialog.AcceptButton).PerformClick();
            };
        }

        public static readonly Action<Form> Cancel = dialog => ((Button)dialog.CancelButton).PerformClick();

        public static Action<Form> Reply(DialogResult result)
        {
            return dialog => dialog.DialogResult = result;
        }

        public void Dispose()
        {
            Form.Close();
            File.Delete(SettingsPath);
        }
    }
}
