using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using System;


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

        /// <summary>
        /// Manual transaction mode: no transaction is started by Revit, so this command must open
        /// its own before any model change.
        /// </summary>
        public Update()
        {
        }

        #region Finalize Methoden

        private void ReleaseResources()
        {
        }

        /// <summary>
        /// Resources are released only for true; false does nothing.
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
