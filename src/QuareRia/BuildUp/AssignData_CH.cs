/*
 * Revit command whose whole work is AssignData.AssignFromFile with "AssignData_CH.cfg". The file
 * beside the assembly is read and its values are merged into each selected element's data, in a
 * transaction named "AssignData_CH".
 */
using ATL;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using MuM;

using System;

using static MuM.BuildUp.Module1;
using static QuareRia.Module1;

namespace QuareRia.BuildUp
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public partial class AssignData_CH : IExternalCommand, IDisposable
    {
        #region Konstruktoren Destruktoren

        public AssignData_CH()
        {
        }

        #region Finalize Methoden

        /// <summary>
        /// Empty, so Dispose has no resources to free.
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
            // Keys already stored on an element but absent from the file are kept; keys in both
            // take the file's value.
            return AssignData.AssignFromFile(commandData, ref message, "AssignData_CH.cfg");
        }

        #endregion Ausführen
    }
}
