/*
 * Revit command that shows the text of Hilfe.txt, read from the add-in assembly's folder, in a
 * task dialog. It changes no document and opens no transaction.
 */
using ATL;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using System;
using System.IO;

using static MuM.Module1;
using static MuM.BuildUp.Module1;

namespace QuareRia.BuildUp
{
    #region Namespaces

    #endregion Namespaces

    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public partial class Hilfe : IExternalCommand, IDisposable
    {
        #region Konstruktoren Destruktoren

        public Hilfe()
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
            String path = null;

            // The help file must sit beside the assembly; the working folder is not searched.
            path = Path.Combine(Path.GetDirectoryName(typeof(Hilfe).Assembly.Location), "Hilfe.txt");
            // A missing file fails the command with a message giving the full path it looked for.
            if (!File.Exists(path))
            {
                message = "Die Datei " + path + " fehlt.";
                return Result.Failed;
            }

            // The whole file is shown at once in one dialog titled "Hilfe".
            TaskDialog.Show("Hilfe", File.ReadAllText(path));
            return Result.Succeeded;
        }

        #endregion Ausführen
    }
}
