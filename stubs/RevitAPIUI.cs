// Stand-in for the Revit API's user interface part: see RevitAPI.cs. Tabs, panels and buttons are
// kept so that a host can list them; TaskDialog writes to the console.
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

using System;
using System.Collections.Generic;

namespace Autodesk.Revit.UI;

public enum Result { Cancelled = 1, Succeeded = 0, Failed = -1 }

public interface IExternalApplication
{
    Result OnStartup(UIControlledApplication application);
    Result OnShutdown(UIControlledApplication application);
}

public interface IExternalCommand
{
    Result Execute(ExternalCommandData commandData, ref String message, ElementSet elements);
}

public class UIDocument(Document document)
{
    public Document Document { get; } = document;
    public Selection.Selection Selection { get; } = new Selection.Selection();
}

public class UIApplication
{
    // Host side: set when the host opens a model.
    public UIDocument ActiveUIDocument { get; set; }
}

public class ExternalCommandData(UIApplication application)
{
    public UIApplication Application { get; } = application;
}

public class PushButtonData(String name, String text, String assemblyName, String className)
{
    public String Name { get; } = name;
    public String AssemblyName { get; } = assemblyName;
    public String ClassName { get; } = className;
}

public class RibbonPanel(String name)
{
    private readonly List<PushButtonData> items = new List<PushButtonData>();

    public String Name { get; } = name;

    public PushButtonData AddItem(PushButtonData data)
    {
        items.Add(data);
        return data;
    }

    public IList<PushButtonData> GetItems() => items;
}

// Host side: the constructor takes the UIApplication that Idling is raised with.
public class UIControlledApplication(UIApplication application)
{
    public ControlledApplication ControlledApplication { get; } = new ControlledApplication();

    // Host side: each tab with its panels.
    public Dictionary<String, List<RibbonPanel>> RibbonTabs { get; } = new Dictionary<String, List<RibbonPanel>>();

    public event EventHandler<IdlingEventArgs> Idling;

    public void CreateRibbonTab(String tabName)
    {
        if (!RibbonTabs.TryAdd(tabName, new List<RibbonPanel>()))
            throw new Exceptions.ArgumentException("Tab " + tabName + " exists.");
    }

    public RibbonPanel CreateRibbonPanel(String tabName, String panelName)
    {
        RibbonPanel panel = new RibbonPanel(panelName);
        GetRibbonPanels(tabName).Add(panel);
        return panel;
    }

    public List<RibbonPanel> GetRibbonPanels(String tabName)
    {
        return RibbonTabs.TryGetValue(tabName, out List<RibbonPanel> panels) ? panels : throw new Exceptions.ArgumentException("No tab " + tabName + ".");
    }

    // Host side.
    public void RaiseIdling() => Idling?.Invoke(application, new IdlingEventArgs());
}

public static class TaskDialog
{
    public static void Show(String title, String mainInstruction) => Console.WriteLine(title + ": " + mainInstruction);
}
