/*
 * Revit command that, through AssignData.AssignFromFile, merges the values of "AssignData_DE.cfg"
 * from the assembly's folder into every selected element's data, inside a transaction named
 * "AssignData_DE".
 */
using ATL;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using MuM;

using System;

using static MuM.Module1;
using static QuareRia.Module1;

namespace QuareRia.BuildUp
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public partial class AssignData_DE : IExternalCommand, IDisposable
    {
        #region Konstruktoren Destruktoren

        public AssignData_DE()
        {
        }

        #region Finalize Methoden

        /// <summary>
        /// No resources are held, so this stays empty.
        /// </summary>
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
            // For keys present both in storage and in the file, the file's value wins; other
            // stored keys remain.
            return AssignData.AssignFromFile(commandData, ref message, "AssignData_DE.cfg");
        }

        #endregion Ausführen
    }
}
