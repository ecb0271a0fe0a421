/*
 * Follows the Revit selection from the Idling event, keeping the currently selected ids and one of
 * them as selId in static fields. The constructor allocates the shared list and hooks Idling, and
 * Dispose unhooks it. Since the fields are static, all instances share them, and the constructor
 * must run before the first Idling call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

partial class SelectionChangeHandler : IDisposable
{
    #region properties

    public static ICollection<ElementId> Selection = null;
    public static ElementId selId = null;

    #endregion properties

    #region methods

    public static void OnIdling(object sender, IdlingEventArgs e)
    {
        UIApplication uiApp = null;

        ICollection<ElementId> ids = null;
        ElementId newId = null;
        IEnumerator<ElementId> iter = null;

        uiApp = sender as UIApplication;

        // No active document gives null, which is handled like an empty selection.
        ids = uiApp.ActiveUIDocument?.Selection.GetElementIds();

        if (ids == null || ids.Count == 0)
        {
            Selection.Clear();
            ElementIdReseted(uiApp);
            return;
        }

        // An unchanged set of ids returns early and leaves selId as it is.
        if (ids.Count == Selection.Count && ids.All(Selection.Contains))
            return;

        newId = null;

        Selection.Clear();

        // Every id is copied, and newId ends as the last one the enumeration yields; for example,
        // ids enumerated as 5 then 7 make selId 7.
        iter = ids.GetEnumerator();

        using (iter)
        {
            while (iter.MoveNext())
            {
                newId = iter.Current;
                Selection.Add(newId);
            }
        }

        if (newId != null)
        {//neues selektiertes element
            ElementIdAdded(newId, uiApp);
        }
    }

    public static void ElementIdReseted(UIApplication app)
    {
        selId = null;
    }

    public static void ElementIdAdded(ElementId id, UIApplication app)
    {
        selId = id;
    }

    #region IDisposable

    public EventHandler<IdlingEventArgs> handler;
    public UIControlledApplication theApp;

    public SelectionChangeHandler(UIControlledApplication app)
    {
        theApp = app;
        handler = new EventHandler<IdlingEventArgs>(OnIdling);
        // Replaces the shared list, so a second instance starts the tracking over.
        Selection = new List<ElementId>();
        theApp.Idling += handler;
    }

    public void ReleaseResources()
    {
        theApp.Idling -= handler;
    }

    #region Finalize Methoden

    protected virtual void Dispose(bool disposing)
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

    #endregion IDisposable
    #endregion methods
}
