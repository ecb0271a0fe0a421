/*
 * Revit command that lists, in one task dialog, each selected element's name and id followed by
 * its stored key/value pairs. It only reads, so it opens no transaction.
 */
using ATL;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using MuM;

using System;
using System.Collections.Generic;

using static MuM.Module1;
using static QuareRia.Module1;

namespace QuareRia.BuildUp
{
    #region Namespaces
    #endregion Namespaces

    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public partial class ShowAssignedData : IExternalCommand, IDisposable
    {
        #region Class Implementation

        #region Konstruktoren Destruktoren

        public ShowAssignedData()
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
            IList<Element> selected = null;
            IDictionary<String, String> data = null;
            String text = null;

            selected = GetSelectedElements(commandData);
            // An empty selection fails with a message instead of showing an empty dialog.
            if (selected.Count == 0)
            {
                message = "Keine Elemente ausgewählt.";
                return Result.Failed;
            }

            text = "";
            foreach (Element element in selected)
            {
                // Each element gets a header line of the form "name (id)", with the id as its
                // integer value.
                text += element.Name + " (" + element.Id.IntegerValue + ")\n";
                // No null check is needed, because for a non-null element the result is either the
                // stored dictionary or an empty one.
                data = Utilities.GetDataDictionary(element);
                // An element without data shows "keine Daten", and the loop below then adds
                // nothing.
                if (data.Count == 0)
                    text += "    keine Daten\n";

                foreach (KeyValuePair<String, String> pair in data)
                {
                    // Pairs are indented four spaces as "key = value", in the order the dictionary
                    // yields them.
                    text += "    " + pair.Key + " = " + pair.Value + "\n";
                }
            }

            // All elements go into one dialog, so a large selection makes one long text.
            TaskDialog.Show("Zugewiesene Daten", text);
            return Result.Succeeded;
        }

        #endregion Ausführen

        #endregion Class Implementation

    }
}
