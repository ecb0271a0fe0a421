// Stand-in for the Revit API (RevitAPI.dll, RevitAPIUI.dll), a CAD host that is not rebuilt here:
// only what the add-in, its example host and its tests call. "Host side" marks what a host uses to
// build a model and raise events. Writes need a started Transaction of the element's document.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual }
    public enum RegenerationOption { Manual }
    public enum JournalingMode { NoCommandData }
    public class TransactionAttribute(TransactionMode mode) : Attribute { }
    public class RegenerationAttribute(RegenerationOption option) : Attribute { }
    public class JournalingAttribute(JournalingMode mode) : Attribute { }
}

namespace Autodesk.Revit.Exceptions
{
    public class ArgumentException(String message) : System.ArgumentException(message) { }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class Room { }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural }
}

namespace Autodesk.Revit.DB.Events
{
    public class DocumentOpenedEventArgs(Document document) : EventArgs
    {
        public Document Document { get; } = document;
    }

    public class DocumentCreatedEventArgs : EventArgs
    {
        /// <summary>
        /// Document is never set in this stub and is always null, unlike Revit, which gives the
        /// created document.
        /// </summary>
        public Document Document { get; }
    }

    public class DocumentPrintingEventArgs : EventArgs { }
    public class DocumentSavingEventArgs : EventArgs { }
    public class DocumentSavingAsEventArgs : EventArgs { }
    public class DocumentSynchronizingWithCentralEventArgs : EventArgs { }
    public class FileExportingEventArgs : EventArgs { }
    public class FileExportedEventArgs : EventArgs { }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Events;

    public class ControlledApplication
    {
        /// <summary>
        /// Only DocumentOpened is ever raised in this stub, through RaiseDocumentOpened; Revit
        /// raises each of these events when its action happens.
        /// </summary>
        public event EventHandler<DocumentOpenedEventArgs> DocumentOpened;
        public event EventHandler<DocumentCreatedEventArgs> DocumentCreated;
        public event EventHandler<DocumentPrintingEventArgs> DocumentPrinting;
        public event EventHandler<DocumentSavingEventArgs> DocumentSaving;
        public event EventHandler<DocumentSavingAsEventArgs> DocumentSavingAs;
        public event EventHandler<DocumentSynchronizingWithCentralEventArgs> DocumentSynchronizingWithCentral;
        public event EventHandler<FileExportingEventArgs> FileExporting;
        public event EventHandler<FileExportedEventArgs> FileExported;

        // Host side.
        public void RaiseDocumentOpened(Document document) => DocumentOpened?.Invoke(this, new DocumentOpenedEventArgs(document));
    }
}

namespace Autodesk.Revit.UI.Selection
{
    using Autodesk.Revit.DB;

    public class Selection
    {
        private List<ElementId> ids = new List<ElementId>();

        public ICollection<ElementId> GetElementIds() => new List<ElementId>(ids);
        public void SetElementIds(ICollection<ElementId> elementIds) => ids = new List<ElementId>(elementIds);
    }
}

namespace Autodesk.Revit.UI.Events
{
    public class IdlingEventArgs : EventArgs { }
}
