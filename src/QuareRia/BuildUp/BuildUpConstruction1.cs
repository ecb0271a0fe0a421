using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Selector;
using MuM;
using System;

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

        /// <summary>
        /// Manual transaction mode: Revit opens no transaction for this command, so any change to
        /// the model must run inside one it starts itself.
        /// </summary>
        public BuildUpConstruction1()
        {
        }

        #region Finalize Methoden

        private void ReleaseResources()
        {
        }

        /// <summary>
        /// Only a true argument releases resources; false does nothing.
        /// </summary>
        protected virtual void Dispose(Boolean A_0)
        {
            if (A_0)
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

        #endregion Class Implementation
    }
}
