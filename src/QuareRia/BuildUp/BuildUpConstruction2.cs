/*
 * Revit command that copies the built-in construction parameters of each selected element's type
 * into that element's own data. It reuses BuildUpConstruction1.AddConstructionData with the type
 * as source.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using System;
using System.Windows;

using static MuM.Module1;
using static MuM.BuildUp.Module1;
using static QuareRia.Module1;

namespace QuareRia.BuildUp
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public partial class BuildUpConstruction2 : IExternalCommand, IDisposable
    {

        #region Konstruktoren Destruktoren

        public BuildUpConstruction2()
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
            // Declared outside the lambda and reassigned on each call.
            ElementType type = null;

            return ChangeSelectedElements(commandData, ref message, "BuildUpConstruction2", element =>
            {
                // An element without a type has an invalid type id, for which GetElement returns
                // null, so the element is skipped and left unchanged.
                type = element.Document.GetElement(element.GetTypeId()) as ElementType;
                if (type != null)
                    BuildUpConstruction1.AddConstructionData(type, element);
            });
        }

        #endregion Ausführen
    }
}
