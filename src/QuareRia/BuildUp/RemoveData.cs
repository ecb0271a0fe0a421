/*
 * Revit command that clears the add-in data of every selected element in a transaction named
 * "RemoveData".
 */
using ATL;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using MuM;
using System;
using System.Collections.Generic;

namespace QuareRia.BuildUp
{
    #region Namespaces

    #endregion Namespaces

    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public partial class RemoveData : IExternalCommand, IDisposable
    {
        #region Konstruktoren Destruktoren

        public RemoveData()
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
            // Clearing stores an empty dictionary rather than deleting the entity, so the element
            // still carries the schema's entity. Later reads return an empty dictionary, as they
            // do for elements that never had data.
            return Module1.ChangeSelectedElements(commandData, ref message, "RemoveData",
                element => Utilities.GetDataDictionary(element, new Dictionary<String, String>()));
        }

        #endregion Ausführen
    }
}
