/*
 * Revit command that stores, on each selected element, the names and formatted values of that
 * element's own built-in construction parameters in its add-in data. AddConstructionData takes
 * separate source and target so that BuildUpConstruction2 can read from a type and write to an
 * instance.
 */
using ATL;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Selector;
using MuM;
using System;
using System.Collections.Generic;

namespace QuareRia.BuildUp
{
    #region Namespaces
    #endregion Namespaces

    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public partial class BuildUpConstruction1 : IExternalCommand, IDisposable
    {
        #region Class Implementation

        #region Konstruktoren Destruktoren

        public BuildUpConstruction1()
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
            // Source and target are the same element here.
            return Module1.ChangeSelectedElements(commandData, ref message, "BuildUpConstruction1", element => AddConstructionData(element, element));
        }

        /// <summary>
        /// The built-in parameters of the group PG_CONSTRUCTION of source, each name with its value,
        /// go into the data dictionary of target beside what is there.
        /// </summary>
        public static unsafe void AddConstructionData(Element source, Element target)
        {
            CStringArray ids = new CStringArray();
            CStringArray names = new CStringArray();
            IDictionary<String, String> data = null;
            Int32 i = 0;

            // Fills ids and names with the matching built-in parameters of source; names drives
            // the copy below.
            BuildUpUtilities.GetBuildInParanmeters(source, &ids, &names, BuiltInParameterGroup.PG_CONSTRUCTION);
            // Existing keys on target stay unless a construction parameter of the same name
            // replaces them.
            data = Utilities.GetDataDictionary(target);

            for (i = 0; i < names.GetSize(); i++)
            {
                // The key is the parameter's display name and the value its formatted text; the
                // name is looked up again on source to get the parameter.
                data[names.GetAt(i)] = BuildUpUtilities.GetParameter(names.GetAt(i), source).AsValueString();
            }
            // Storing replaces the whole entity and needs a transaction open on the target's
            // document.
            Utilities.GetDataDictionary(target, data);
        }

        #endregion Ausführen

        #endregion Class Implementation
    }
}
