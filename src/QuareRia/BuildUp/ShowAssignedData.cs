using ATL;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using MuM;

using System;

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

        /// <summary>
        /// Manual transaction mode: Revit opens no transaction for this command, so anything it
        /// writes to the model needs a transaction of its own.
        /// </summary>
        public ShowAssignedData()
        {
        }

        #region Finalize Methoden

        private void ReleaseResources()
        {
        }

        /// <summary>
        /// Only the true path releases resources; false returns without doing anything.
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
