/*
 * Revit command that writes each selected element's stored data back into its parameters. Each key
 * names a parameter, looked up first on the element and then on its type, and the value is set as
 * text.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using System;
using System.Collections.Generic;


using static MuM.Module1;

namespace QuareRia.BuildUp
{
    #region Namespaces

    #endregion Namespaces

    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public partial class Update : IExternalCommand, IDisposable
    {
        #region Konstruktoren Destruktoren

        public Update()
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
        /// Sets each parameter of the element, else of its type, that is named by a key of the
        /// element's data and is not read-only, to the key's value.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Parameter param = null;
            // Shared by all calls of the lambda; GetTypeParameter sets it to the type the
            // parameter came from, or to null.
            ElementType type = null;

            return Module1.ChangeSelectedElements(commandData, ref message, "Update", element =>
            {
                foreach (KeyValuePair<String, String> pair in MuM.Utilities.GetDataDictionary(element))
                {
                    param = BuildUpUtilities.GetParameter(pair.Key, element);
                    if (param == null)
                        param = BuildUpUtilities.GetTypeParameter(element, pair.Key, ref type);

                    if (param != null && !param.IsReadOnly)
                        param.Set(pair.Value);
                }
            });
        }

        #endregion Ausführen
    }
}
