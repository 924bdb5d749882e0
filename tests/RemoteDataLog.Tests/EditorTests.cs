/*
 * Drives the whole editor through its named controls to check that it loads the sample project,
 * lists tags by type, adds, renames and deletes tables and columns, keeps server settings, bounds
 * the scan interval, opens help and checks server connectivity. Each test builds an Editor, which
 * copies the sample project to a temp file and shows the form, and disposes it at the end, which
 * closes the form and deletes the copied settings file. Modal dialogs are handled through
 * Editor.Answer, whose answers are used in the order the dialogs appear, so each answer list must
 * match its click sequence. What was saved is checked either by Restart, which reopens the same
 * project file, or by reading that file directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace RemoteDataLog.Tests
{
    /// <summary>
    /// Every Editor writes and then deletes the one settings file beside the test host, so these
    /// tests depend on the assembly-wide setting that stops xUnit from running tests in parallel.
    /// </summary>
    public class EditorTests
    {
        [Fact]
        public void OpensOnTheSampleProject()
        {
            using (Editor editor = new Editor())
            {
                // The sample project starts with no tables, and the tag list already holds
                // SetPoint and FanSpeed before any tag type is chosen.
                Assert.Equal("Remote Data Log Editor", editor.Form.Text);
                Assert.Empty(editor.Get<ListView>("lvTable").Items);
                Assert.Equal("127.0.0.1,1433", editor.Get<TextBox>("txtServerIP").Text);
                Assert.Equal(new[] { "AO Tags", "AI Tags", "DO Tags", "DI Tags" }, editor.Get<ComboBox>("cmbTagType").Items.Cast<string>());
                Assert.Equal(new[] { "SetPoint", "FanSpeed" }, editor.Texts("lstTagView", 0));
                // Reading the copied file rather than the form checks that the project on disk
                // holds the RemoteDataLog procedure under its title.
                Assert.Equal("MS SQL Data Log", XDocument.Load(editor.ProjectPath).Root.Element("Procedures").Element("RemoteDataLog").Attribute("Title").Value);
            }
        }

        [Fact]
        public void ListsTheTagsOfEachType()
        {
            using (Editor editor = new Editor())
            {
                // Setting the combo's selected item refills lstTagView; subitem 0 holds the tag
                // name, and subitem 1 holds 30001 and 30002 for the AI tags.
                editor.SelectTagType("AI Tags");
                Assert.Equal(new[] { "Temp", "Humidity" }, editor.Texts("lstTagView", 0));
                Assert.Equal(new[] { "30001", "30002" }, editor.Texts("lstTagView", 1));
                editor.SelectTagType("DO Tags");
                Assert.Equal(new[] { "Pump", "Alarm" }, editor.Texts("lstTagView", 0));
                editor.SelectTagType("DI Tags");
                Assert.Equal(new[] { "Door open", "Tank level high" }, editor.Texts("lstTagView", 2));
            }
        }

        [Fact]
        public void AddsRenamesAndDeletesTables()
        {
            using (Editor editor = new Editor())
            {
                // Each editing test ticks chkSQLEnable before it touches the table and column
                // buttons.
                editor.Enable();
                // Three clicks open three input boxes in turn, and the table names come from the
                // three Type answers, which are dequeued in that order.
                List<string> messages = Editor.Answer(() =>
                {
                    foreach (string name in new[] { "Boiler", "Tank", "Pumps" }) editor.Click("btNewTable");
                }, Editor.Type("Boiler"), Editor.Type("Tank"), Editor.Type("Pumps"));
                Assert.Equal("Input the table name", messages[0]);
                Assert.Equal(new[] { "Boiler", "Tank", "Pumps" }, editor.Texts("lvTable", 0));

                // Select clears the selection first, so Tank at index 1 is the only selected row;
                // the second edit is cancelled and must leave Water in place.
                editor.Select("lvTable", 1);
                messages = Editor.Answer(() => editor.Click("btEditTable"), Editor.Type("Water"));
                Assert.StartsWith("Table name:Tank.", messages[0]);
                Editor.Answer(() => editor.Click("btEditTable"), Editor.Cancel);
                Assert.Equal(new[] { "Boiler", "Water", "Pumps" }, editor.Texts("lvTable", 0));

                editor.Select("lvTable", 0);
                // The delete confirmation is answered by setting DialogResult directly, because it
                // is not an input box with a text field.
                messages = Editor.Answer(() => editor.Click("btDelTable"), Editor.Reply(DialogResult.Yes));
                Assert.StartsWith("Boiler and its columns", messages[0]);

                // Restart reopens the project file, so the list afterwards shows what was saved
                // rather than what the form held in memory.
                editor.Restart();
                Assert.Equal(new[] { "Water", "Pumps" }, editor.Texts("lvTable", 0));
            }
        }

        [Fact]
        public void RefusesBadTableNames()
        {
            using (Editor editor = new Editor())
            {
                editor.Enable();
                Editor.Answer(() => editor.Click("btNewTable"), Editor.Type("Boiler"));
                List<string> messages = Editor.Answer(() =>
                {
                    // Each of the four rejected names shows an input box and then an error box
                    // that is answered with OK, so the answers alternate between Type and Reply,
                    // and the error texts land at indexes 1, 3, 5 and 7.
                    for (int i = 0; i < 4; i++) editor.Click("btNewTable");
                }, Editor.Type(""), Editor.Reply(DialogResult.OK), Editor.Type("1st"), Editor.Reply(DialogResult.OK),
                   Editor.Type("My Table"), Editor.Reply(DialogResult.OK), Editor.Type("Boiler"), Editor.Reply(DialogResult.OK));
                Assert.Equal("Table name can't not be null.", messages[1]);
                Assert.StartsWith("Table name should be started with letter.", messages[3]);
                Assert.Equal("Table name can't include a space.", messages[5]);
                Assert.Equal("Table name:Boiler already exists.", messages[7]);

                editor.Select("lvTable", 0);
                // Renaming Boiler to its own name is also refused, so the list must still hold
                // only Boiler.
                messages = Editor.Answer(() => editor.Click("btEditTable"), Editor.Type("Boiler"), Editor.Reply(DialogResult.OK));
                Assert.Equal("Table name:Boiler already exists in the table.", messages[1]);
                Assert.Equal(new[] { "Boiler" }, editor.Texts("lvTable", 0));
            }
        }

        [Fact]
        public void AddsRenamesAndDeletesColumns()
        {
            using (Editor editor = new Editor())
            {
                editor.Enable();
                Editor.Answer(() => editor.Click("btNewTable"), Editor.Type("Boiler"));
                editor.Select("lvTable", 0);
                editor.Select("lstTagView", 0);
                editor.Click("btNewColumn");
                editor.SelectTagType("DI Tags");
                editor.Select("lstTagView", 1);
                editor.Click("btNewColumn");
                // Both subitems of a new column start out equal, so joining subitem 0 with subitem
                // 1 reads SetPoint, Level twice; after the rename below, only subitem 0 changes.
                List<string> added = editor.Texts("lvColumn", 0).Concat(editor.Texts("lvColumn", 1)).ToList();
                Assert.Equal(new[] { "SetPoint", "Level", "SetPoint", "Level" }, added);
                // The second DI tag is still selected, so a third click tries to add it again, and
                // the message names it by its text rather than by Level.
                List<string> messages = Editor.Answer(() => editor.Click("btNewColumn"), Editor.Reply(DialogResult.OK));
                Assert.Equal("Tag:Tank level high already exists in the table.", messages[0]);

                editor.Select("lvColumn", 1);
                messages = Editor.Answer(() => editor.Click("btEditColName"), Editor.Type("HighLevel"));
                Assert.StartsWith("Column nanme:Level.", messages[0]);
                editor.Select("lvColumn", 0);
                // Deleting column 0 removes SetPoint, which leaves the renamed Level column as the
                // only one.
                messages = Editor.Answer(() => editor.Click("btDelColumn"), Editor.Reply(DialogResult.Yes));
                Assert.Equal("SetPoint will be removed. Click Yes to continue.", messages[0]);

                editor.Restart();
                editor.Select("lvTable", 0);
                Assert.Equal(new[] { "HighLevel" }, editor.Texts("lvColumn", 0));
                Assert.Equal(new[] { "Level" }, editor.Texts("lvColumn", 1));
                DataGridView preview = editor.Get<DataGridView>("dgvPreview");
                // The preview grid starts with SamplingTime, and each further header follows a
                // column's subitem 0; the first data row's HighLevel cell must hold the string 1.
                Assert.Equal(new[] { "SamplingTime", "HighLevel" }, preview.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal("1", preview.Rows[0].Cells[1].Value);
            }
        }

        [Fact]
        public void KeepsTheServerSettingsAndThePassword()
        {
            using (Editor editor = new Editor())
            {
                editor.Enable();
                editor.Get<TextBox>("txtServerIP").Text = "127.0.0.1,14330";
                editor.Get<TextBox>("txtUserID").Text = "logger";
                editor.Get<TextBox>("txtUserPwd").Text = "s3cret!";
                editor.Get<TextBox>("txtDBName").Text = "PlantLog";
                // The test requires the server address and the database name to appear in the
                // project file after saving, while the password text itself must not appear there
                // and must still come back into txtUserPwd after Restart.
                editor.Click("btSetSetting");
                string file = File.ReadAllText(editor.ProjectPath);
                Assert.Contains("ServerIP=\"127.0.0.1,14330\"", file);
                Assert.Contains("PlantLog", file);
                Assert.DoesNotContain("s3cret!", file);

                editor.Restart();
                Assert.True(editor.Get<CheckBox>("chkSQLEnable").Checked);
                Assert.Equal("127.0.0.1,14330", editor.Get<TextBox>("txtServerIP").Text);
                Assert.Equal("logger", editor.Get<TextBox>("txtUserID").Text);
                Assert.Equal("s3cret!", editor.Get<TextBox>("txtUserPwd").Text);
                Assert.Equal("PlantLog", editor.Get<TextBox>("txtDBName").Text);
            }
        }

        [Fact]
        public void LeavesTheServerEmptyWithoutTheSettingsFile()
        {
            // Editor(false) skips copying the settings file, which is absent because every earlier
            // Editor deleted it on Dispose, so the server box must come up empty instead of
            // holding the sample's address.
            using (Editor editor = new Editor(false))
            {
                Assert.Equal("", editor.Get<TextBox>("txtServerIP").Text);
            }
        }

        [Fact]
        public void TakesAScanIntervalWithinRangeAndStepsThePreviewByIt()
        {
            using (Editor editor = new Editor())
            {
                editor.Enable();
                Iocomp.Instrumentation.Standard.EditInteger scan = editor.Get<Iocomp.Instrumentation.Standard.EditInteger>("txtScanInter");
                Assert.Equal("60", scan.Text);
                foreach (string typed in new[] { "30", "0", "601", "abc" })
                {
                    scan.Text = typed;
                    // OnLeave is protected, so reflection raises it as if focus had left the box;
                    // 30 is accepted, while 0, 601 and non-numeric text are each rejected and
                    // leave 30, so the accepted range lies within 1 to 600.
                    typeof(Control).GetMethod("OnLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(scan, new object[] { EventArgs.Empty });
                    Assert.Equal("30", scan.Text);
                }
                // The accepted value is written to the project file as soon as focus leaves the
                // box, without any save button.
                Assert.Contains("ScanInterval=\"30\"", File.ReadAllText(editor.ProjectPath));

                Editor.Answer(() => editor.Click("btNewTable"), Editor.Type("Boiler"));
                editor.Select("lvTable", 0);
                DataGridView preview = editor.Get<DataGridView>("dgvPreview");
                // With the new table selected, the first four preview rows must parse as times
                // that are each exactly 30 seconds apart, matching the scan interval set above.
                DateTime[] times = Enumerable.Range(0, 4).Select(i => DateTime.Parse((string)preview.Rows[i].Cells[0].Value)).ToArray();
                for (int i = 1; i < 4; i++) Assert.Equal(30, (times[i] - times[i - 1]).TotalSeconds);
            }
        }

        [Fact]
        public void OpensHelpFromTheButtonAndF1()
        {
            using (Editor editor = new Editor())
            {
                editor.Click("btHelp");
                // btHelp opens one HelpForm and raising the protected OnHelpRequested, as F1 does,
                // opens a second, so two must be open; they are closed here because Dispose closes
                // only the main form.
                typeof(Control).GetMethod("OnHelpRequested", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(editor.Form, new object[] { new HelpEventArgs(System.Drawing.Point.Empty) });
                List<HelpForm> help = Application.OpenForms.OfType<HelpForm>().ToList();
                Assert.Equal(2, help.Count);
                help.ForEach(f => f.Close());
            }
        }

        [Fact]
        public void ChecksServerConnectivityAgainstTheStandIn()
        {
            int port = FreePort();
            // SqlServerStub.Program.Main runs on a background thread with the chosen port, the
            // user, the password and two database names, so the thread ends when the test process
            // does.
            Thread server = new Thread(() => SqlServerStub.Program.Main(new[] { port.ToString(), "logger", "s3cret", "PlantLog", "master" }));
            server.IsBackground = true;
            server.Start();
            using (Editor editor = new Editor())
            {
                editor.Enable();
                editor.Get<TextBox>("txtServerIP").Text = "127.0.0.1," + port;
                editor.Get<TextBox>("txtUserID").Text = "logger";
                editor.Get<TextBox>("txtUserPwd").Text = "s3cret";
                editor.Get<TextBox>("txtDBName").Text = "PlantLog";
                // Each check clicks btSQLCheck and answers the one message box with OK; Single
                // fails the test if no box or more than one box appears.
                Func<string> check = () => Editor.Answer(() => editor.Click("btSQLCheck"), Editor.Reply(DialogResult.OK)).Single();
                // Waiting until the port accepts a connection keeps the first check from running
                // before the server thread is listening.
                WaitForListener(port);
                Assert.Equal("SQL server connectivity is OK.", check());

                // Only one field changes at a time, so each message can be tied to that input: an
                // unknown database still connects, a wrong password returns the login error, a
                // port with nothing listening fails, and an empty password gets its own message.
                editor.Get<TextBox>("txtDBName").Text = "Other";
                Assert.Equal("SQL server connectivity is OK. Database Other is not exist.", check());

                editor.Get<TextBox>("txtUserPwd").Text = "wrong";
                string refused = check();
                Assert.StartsWith("Connectivity error:", refused);
                Assert.Contains("Login failed for user 'logger'.", refused);

                editor.Get<TextBox>("txtServerIP").Text = "127.0.0.1," + FreePort();
                Assert.StartsWith("Connectivity error:", check());

                editor.Get<TextBox>("txtUserPwd").Text = "";
                Assert.Equal("Password can't be null.", check());
            }
        }

        /// <summary>
        /// Tries up to 50 connections 100 ms apart, about five seconds in all, and returns quietly
        /// if none succeeds, so a server that never starts shows up as a failed check instead.
        /// </summary>
        private static void WaitForListener(int port)
        {
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the system pick an unused loopback port, which is read back
            // and released so the caller can use it, or can rely on nothing listening there.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
