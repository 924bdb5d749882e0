using System;
using System.Windows.Forms;

namespace RemoteDataLog
{
    public static class Program
    {
        /// <summary>
        /// Opens the editor on the project file named by the first argument, else on the sample project.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(CreateForm(args.Length > 0 ? args[0] : Application.StartupPath + "\\SampleProject.xml"));
        }

        public static ProcedureMainForm CreateForm(string projectPath)
        {
            Project.XMLDefaultConfig config = new Project.XMLDefaultConfig();
            config.SystemFilePath = Application.StartupPath + "\\LANNOTRA_eLogger.xml";
            ProcedureMainForm form = new ProcedureMainForm();
            form.Project = new Project.XMLProject(projectPath);
            form.Config = config;
            return form;
        }
    }
}
