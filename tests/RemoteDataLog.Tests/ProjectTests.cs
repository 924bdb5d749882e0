/*
 * Exercises the project model directly, without the form, to check that removing a table or column
 * moves the later ones down one key and that new entries go on the end. It works on a temp copy of
 * the sample project, then saves and reloads the file to check that the numbering was kept.
 */
using System;
using System.IO;
using Project;
using Xunit;

namespace RemoteDataLog.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void RemovingATableOrColumnMovesTheLaterOnesUp()
        {
            string path = Path.GetTempFileName();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleProject.xml"), path, true);
            XMLProject project = new XMLProject(path);
            // ProcedureInstall must return true here on the fresh copy, and false after the reload
            // below, when the procedure is already in the file.
            Assert.True(project.ProcedureInstall("RemoteDataLog", "MS SQL Data Log"));
            foreach (string name in new[] { "A", "B", "C" }) project.TableAdd(name);
            project.TableKey = "Table0";
            foreach (string name in new[] { "c0", "c1", "c2" }) project.ColumnAdd(name, name, "InputRegister");

            project.ColumnKey = "Column1";
            // Removing Column1 from c0, c1, c2 moves c2 into Column1, and the count drops to 2 in
            // both the property and the table's stored value; c3 then goes into Column2.
            project.ColumnRemove();
            Assert.Equal(2, project.ColumnNum);
            Assert.Equal("2", project.GetTable("ColumnNum"));
            Assert.Equal("c2", project.GetColumn("ColumnName"));
            Assert.True(project.ColumnAdd("c3", "c3", "InputRegister"));

            project.TableKey = "Table1";
            // Removing Table1 from A, B, C moves C into Table1, so D takes Table2, which the
            // reload confirms along with the count of 3.
            project.TableRemove();
            Assert.True(project.TableAdd("D"));
            project.Save();

            project = new XMLProject(path);
            Assert.False(project.ProcedureInstall("RemoteDataLog", "MS SQL Data Log"));
            Assert.Equal(3, project.TableNum);
            project.TableKey = "Table1";
            Assert.Equal("C", project.GetTable("Name"));
            project.TableKey = "Table2";
            Assert.Equal("D", project.GetTable("Name"));
            project.TableKey = "Table0";
            project.ColumnKey = "Column2";
            Assert.Equal("c3", project.GetColumn("ColumnName"));
        }
    }
}
