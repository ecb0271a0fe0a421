/*
 * Revit command that makes the stored data of the first selected element the data of every other
 * selected element, in one transaction named "GarraVia".
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using MuM;
using Autodesk.Revit.UI.Selection;

using System;
using System.Collections.Generic;

namespace QuareRia.BuildUp
{
    #region Namespaces

    #endregion Namespaces

    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public partial class GarraVia : IExternalCommand, IDisposable
    {
        #region Konstruktoren Destruktoren

        public GarraVia()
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

        /// <summary>
        /// The data of the first selected element replaces that of every other selected element.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            IList<Element> selected = null;
            IDictionary<String, String> data = null;
            Transaction trans = null;
            Int32 i = 0;

            selected = Module1.GetSelectedElements(commandData);
            // With fewer than two elements there is no target, so the command fails before any
            // transaction.
            if (selected.Count < 2)
            {
                message = "Mindestens zwei Elemente auswählen.";
                return Result.Failed;
            }

            // Read once before the transaction; the same dictionary is then stored on each target.
            data = Utilities.GetDataDictionary(selected[0]);
            trans = new Transaction(commandData.Application.ActiveUIDocument.Document, "GarraVia");
            using (trans)
            {
                trans.Start();
                for (i = 1; i < selected.Count; i++)
                {
                    // Storing replaces the target's whole data, so keys the source lacks are lost.
                    // A source with no data leaves every target with an empty dictionary.
                    Utilities.GetDataDictionary(selected[i], data);
                }
                trans.Commit();
            }
            return Result.Succeeded;
        }

        #endregion Ausführen
    }
}
