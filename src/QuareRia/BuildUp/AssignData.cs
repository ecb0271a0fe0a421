/*
 * Revit command that merges the values read from a file beside the add-in assembly into the stored
 * data of each selected element. AssignFromFile is shared with the AssignData_AT, _CH and _DE
 * commands, which differ only in the file name.
 */
using ATL;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using MuM;

using System;
using System.IO;
using System.Windows;

using static MuM.Module1;
using static QuareRia.Module1;

namespace QuareRia.BuildUp
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public partial class AssignData : IExternalCommand, IDisposable
    {
        #region Konstruktoren Destruktoren

        public AssignData()
        {
        }

        #region Finalize Methoden

        private void ReleaseResources()
        {
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion Finalize Methoden

        #endregion Konstruktoren Destruktoren

        #region Ausführen

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Uses "AssignData.cfg", so the transaction is named "AssignData".
            return AssignFromFile(commandData, ref message, "AssignData.cfg");
        }

        /// <summary>
        /// Writes the key=value lines of the file beside the add-in onto each selected element, in a
        /// transaction named after the file.
        /// </summary>
        public static unsafe Result AssignFromFile(ExternalCommandData commandData, ref string message, String fileName)
        {
            String path = null;
            CCfgReader cfg = new CCfgReader();
            CCfgReader* values = null;

            // The file is looked up in the assembly's folder, not the working folder.
            path = Path.Combine(Path.GetDirectoryName(typeof(AssignData).Assembly.Location), fileName);
            // A Read result of 0 is reported as a missing or empty file, and nothing is changed.
            if (cfg.Read(path) == 0)
            {
                message = "Die Datei " + path + " fehlt oder ist leer.";
                return Result.Failed;
            }

            // values points at the local cfg, so the lambda may only run before AssignFromFile
            // returns.
            values = &cfg;
            // The transaction is named after the file without its extension; for example,
            // "AssignData_AT.cfg" gives "AssignData_AT".
            return ChangeSelectedElements(commandData, ref message, Path.GetFileNameWithoutExtension(fileName),
                element => Utilities.WriteConfiguration(values, element));
        }

        #endregion Ausführen
    }
}
