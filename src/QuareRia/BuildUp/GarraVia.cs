using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using MuM;
using Autodesk.Revit.UI.Selection;

using System;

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

        /// <summary>
        /// With manual transaction mode Revit starts no transaction, so model changes need one
        /// opened by this command.
        /// </summary>
        public GarraVia()
        {
        }

        #region Finalize Methoden

        private void ReleaseResources()
        {
        }

        /// <summary>
        /// Resources are released only when the argument is true.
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
