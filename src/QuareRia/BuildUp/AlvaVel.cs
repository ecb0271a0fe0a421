/*
 * Revit command that copies parameter values from the first selected element onto every other
 * selected element. Parameters are matched by name, and all writes happen in one transaction named
 * "AlvaVel".
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using System;
using System.Collections.Generic;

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

        public AlvaVel()
        {
        }

        #region Finalize Methoden

        /// <summary>
        /// Holds nothing to release; Dispose only runs the standard pattern.
        /// </summary>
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
        /// Copies each parameter of the first selected element that has a value and is not read-only
        /// onto the writable parameter of that name of every other selected element.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            IList<Element> selected = null;
            Transaction trans = null;
            Parameter target = null;
            Int32 i = 0;

            selected = Module1.GetSelectedElements(commandData);
            // Copying needs one source and at least one target, so fewer than two selected
            // elements fail with a message and no transaction is opened.
            if (selected.Count < 2)
            {
                message = "Mindestens zwei Elemente auswählen.";
                return Result.Failed;
            }

            trans = new Transaction(commandData.Application.ActiveUIDocument.Document, "AlvaVel");
            using (trans)
            {
                trans.Start();
                // Index 0 is the source, so targets start at 1.
                for (i = 1; i < selected.Count; i++)
                {
                    foreach (Parameter source in selected[0].Parameters)
                    {
                        // Source parameters without a value, or that cannot be written, are
                        // skipped.
                        if (!source.HasValue || source.IsReadOnly)
                            continue;

                        // Lookup is by the source definition's display name, so a target parameter
                        // of the same name receives the value even when it is a different
                        // parameter.
                        target = BuildUpUtilities.GetParameter(source.Definition.Name, selected[i]);
                        if (target != null && !target.IsReadOnly)
                            target.Set(source.AsValueString());
                    }
                }
                trans.Commit();
            }
            return Result.Succeeded;
        }

        #endregion Ausführen
    }
}
