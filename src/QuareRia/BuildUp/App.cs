/*
 * Revit application entry point. OnStartup gets or creates the "QuareRia" ribbon tab with its
 * "BuildUp" panel, adds one push button per command class, hooks document and file events, and
 * starts a SelectionChangeHandler that follows the selection on Idling. OnShutdown unhooks the
 * same handlers and disposes the selection handler, so it relies on OnStartup having run. Of the
 * event handlers, only those for opened and created documents call anything: AddParameters, which
 * returns false without changing the document.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;

using System;

using static QuareRia.Module1;

namespace QuareRia.BuildUp
{
    #region Namespaces

    #endregion Namespaces

    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public partial class App : IExternalApplication, IDisposable
    {
        #region properties
        /// <summary>
        /// Kept static between OnStartup, which creates it, and OnShutdown, which disposes it.
        /// </summary>
        private static SelectionChangeHandler selChangeHandler = null;
        #endregion properties
        #region methods
        #region Konstruktoren Destruktoren

        public App()
        {
        }

        #region Finalize Methoden

        private void ReleaseResources()
        {
        }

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

        #endregion Konstruktoren Destruktoren

        #region Starten Beenden

        public Result OnStartup(UIControlledApplication application)
        {
            RibbonPanel panel = null;
            String assemblyPath = null;
            Type[] commands = null;
            ControlledApplication controlled = null;

            // Its result is not used here.
            LoadAdditinalDLLs();

            // With create true, the tab and panel are made on the first start and found again
            // afterwards.
            panel = GetRibbonPanel("QuareRia", "BuildUp", application);
            assemblyPath = typeof(App).Assembly.Location;
            // Each type here becomes a button: its Name is the button's name and text, and its
            // FullName tells Revit which class in this assembly to run. A new command therefore
            // needs its type added to this array.
            commands = new Type[] { typeof(AssignData), typeof(AssignData_AT), typeof(AssignData_CH), typeof(AssignData_DE),
                typeof(ShowAssignedData), typeof(RemoveData), typeof(Update), typeof(BuildUpConstruction1),
                typeof(BuildUpConstruction2), typeof(AlvaVel), typeof(GarraVia), typeof(Hilfe) };

            foreach (Type command in commands)
            {
                panel.AddItem(new PushButtonData(command.Name, command.Name, assemblyPath, command.FullName));
            }

            controlled = application.ControlledApplication;
            // Each handler added here is removed in OnShutdown with the same method, so the two
            // lists must stay in step.
            controlled.DocumentOpened += ControlledApplication_DocumentOpened;
            controlled.DocumentCreated += ControlledApplication_DocumentCreated;
            controlled.DocumentPrinting += ControlledApplication_DocumentPrinting;
            controlled.DocumentSaving += ControlledApplication_DocumentSaving;
            controlled.DocumentSavingAs += ControlledApplication_DocumentSavingAs;
            controlled.DocumentSynchronizingWithCentral += ControlledApplication_DocumentSynchronizingWithCentral;
            controlled.FileExporting += ControlledApplication_FileExporting;
            controlled.FileExported += ControlledApplication_FileExported;

            // The constructor hooks Idling at once.
            selChangeHandler = new SelectionChangeHandler(application);
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            ControlledApplication controlled = null;

            controlled = application.ControlledApplication;
            controlled.DocumentOpened -= ControlledApplication_DocumentOpened;
            controlled.DocumentCreated -= ControlledApplication_DocumentCreated;
            controlled.DocumentPrinting -= ControlledApplication_DocumentPrinting;
            controlled.DocumentSaving -= ControlledApplication_DocumentSaving;
            controlled.DocumentSavingAs -= ControlledApplication_DocumentSavingAs;
            controlled.DocumentSynchronizingWithCentral -= ControlledApplication_DocumentSynchronizingWithCentral;
            controlled.FileExporting -= ControlledApplication_FileExporting;
            controlled.FileExported -= ControlledApplication_FileExported;

            // Disposing removes the Idling handler the constructor added.
            selChangeHandler.Dispose();
            return Result.Succeeded;
        }

        #endregion Starten Beenden


        #region Misc

        /// <summary>
        /// Same as the three-argument overload with create true, so a missing tab is created.
        /// </summary>
        public static bool IsTabDefined(string tabName, UIControlledApplication application)
        {
            return IsTabDefined(tabName, application, true);
        }

        public static RibbonPanel GetRibbonPanel(string tabName, string panelName, UIControlledApplication application)
        {
            return GetRibbonPanel(tabName, panelName, application, true);
        }

        /// <summary>
        /// True when the tab exists; a missing tab is created when create is true, and then true is
        /// returned.
        /// </summary>
        public static Boolean IsTabDefined(String tabName, UIControlledApplication application, Boolean create)
        {
            try
            {
                // The returned panels are not used; only whether the call throws for an unknown
                // tab matters.
                application.GetRibbonPanels(tabName);
                return true;
            }
            catch (Autodesk.Revit.Exceptions.ArgumentException)
            {
                if (!create)
                    return false;

                application.CreateRibbonTab(tabName);
                return true;
            }
        }

        /// <summary>
        /// The tab's panel of that name; a missing one is created with its tab when create is true,
        /// else null is returned.
        /// </summary>
        public static RibbonPanel GetRibbonPanel(String tabName, String panelName, UIControlledApplication application, Boolean create)
        {
            // With create false, a missing tab ends the search with null.
            if (!IsTabDefined(tabName, application, create))
                return null;

            foreach (RibbonPanel panel in application.GetRibbonPanels(tabName))
            {
                // Names compare with string ==, exact and case-sensitive, so "Buildup" does not
                // find "BuildUp".
                if (panel.Name == panelName)
                    return panel;
            }

            // With create true, a missing panel is added to the tab, which the check above has
            // just made sure exists.
            return create ? application.CreateRibbonPanel(tabName, panelName) : null;
        }

        /// <summary>
        /// Turns ps from -1 into 0 and returns its value; any other value is returned as it is.
        /// </summary>
        public static Int32 LoadAdditinalDLLs()
        {
            if (ps == -1)
            {
                ps = 0;
            }

            return ps;
        }

        #endregion Misc


        #region Eventhandling

        /// <summary>
        /// Opened and created documents go through the same AddParameters call.
        /// </summary>
        static void ControlledApplication_DocumentOpened(object sender, DocumentOpenedEventArgs e)
        {
            AddParameters(e.Document);
        }

        static void ControlledApplication_DocumentCreated(object sender, DocumentCreatedEventArgs e)
        {
            AddParameters(e.Document);
        }

        /// <summary>
        /// The printing, saving, syncing and export handlers are subscribed but have empty bodies.
        /// </summary>
        static void ControlledApplication_DocumentPrinting(object sender, DocumentPrintingEventArgs e)
        {
        }

        static void ControlledApplication_DocumentSaving(object sender, DocumentSavingEventArgs e)
        {
        }

        static void ControlledApplication_DocumentSavingAs(object sender, DocumentSavingAsEventArgs e)
        {
        }

        static void ControlledApplication_DocumentSynchronizingWithCentral(object sender, DocumentSynchronizingWithCentralEventArgs e)
        {
        }

        static void ControlledApplication_FileExporting(object sender, FileExportingEventArgs e)
        {
        }

        static void ControlledApplication_FileExported(object sender, FileExportedEventArgs e)
        {
        }

        #endregion Eventhandling

        #endregion methods
        /// <summary>
        /// Returns false for every document and touches nothing.
        /// </summary>
        public static bool AddParameters(Document doc)
        {
            return false;
        }
    }
}
