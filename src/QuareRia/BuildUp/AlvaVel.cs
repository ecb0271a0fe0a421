using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using System;

namespace QuareRia.BuildUp
{
    #region Namespaces

    #endregion Namespaces

    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public partial class AlvaVel : IExternalCommand, IDisposable
    {
        #region Konstruktoren Destruktoren

        /// <summary>
        /// Manual transaction mode: Revit opens no transaction here, so model changes need a
        /// transaction this command starts.
        /// </summary>
        public AlvaVel()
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
    }
}
