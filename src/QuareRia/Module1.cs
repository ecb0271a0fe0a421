/*
 * Commands use these helpers to turn the host's current selection into elements and to change
 * those elements; ChangeSelectedElements builds on GetSelectedElements and wraps all changes in
 * one transaction of the active document.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using System;
using System.Collections.Generic;

namespace QuareRia
{
    public static class Module1
    {
        /// <summary>
        /// Additional DLLs loaded; -1 until LoadAdditinalDLLs has run.
        /// </summary>
        public static Int32 ps = -1;

        public static IList<Element> GetSelectedElements(ExternalCommandData commandData)
        {
            UIDocument uiDoc = null;
            IList<Element> selected = null;

            // Needs an active UIDocument; without one, reading Selection throws
            // NullReferenceException.
            uiDoc = commandData.Application.ActiveUIDocument;
            selected = new List<Element>();

            foreach (ElementId id in uiDoc.Selection.GetElementIds())
            {
                selected.Add(uiDoc.Document.GetElement(id));
            }
            return selected;
        }

        /// <summary>
        /// Calls change for each selected element inside one transaction named after the command.
        /// Without a selection it sets message and returns Failed.
        /// </summary>
        public static Result ChangeSelectedElements(ExternalCommandData commandData, ref String message, String commandName, Action<Element> change)
        {
            IList<Element> selected = null;
            Transaction trans = null;

            selected = GetSelectedElements(commandData);
            // The check comes before the transaction, so an empty selection starts and changes
            // nothing.
            if (selected.Count == 0)
            {
                message = "Keine Elemente ausgewählt.";
                return Result.Failed;
            }

            trans = new Transaction(commandData.Application.ActiveUIDocument.Document, commandName);
            // If change throws, Commit is skipped and disposing ends the transaction.
            using (trans)
            {
                trans.Start();
                foreach (Element element in selected)
                {
                    change(element);
                }
                trans.Commit();
            }
            return Result.Succeeded;
        }
    }
}
