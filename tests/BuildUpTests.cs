/*
 * xUnit tests that drive the add-in through the example Host: the utility functions on elements
 * and the document, each ribbon command pressed by name, and startup, ribbon lookup and selection
 * tracking on Idling. Every test class instance builds its own Host, so each test starts from a
 * wall type with id 2 and walls with ids 3 and 4. Parallel runs are turned off because tests
 * redirect the shared Console output and read static fields of SelectionChangeHandler.
 */
using ATL;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MuM;
using QuareRia;
using QuareRia.BuildUp;
using RevitHost;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Unsafe because the utilities take char pointers and pointers to CStringArray and CCfgReader.
/// </summary>
public unsafe class UtilitiesTests
{
    private readonly Host host = new Host();
    private readonly Transaction trans;

    public UtilitiesTests()
    {
        trans = new Transaction(host.Document, "Test");
        // Started in the constructor, which xUnit runs for each test, so every write in these
        // tests happens inside an open transaction.
        trans.Start();
    }

    private Element Wall => host.Document.GetElement(new ElementId(3));

    private static String[] Strings(CStringArray array)
    {
        String[] strings = new String[array.GetSize()];
        for (Int32 i = 0; i < strings.Length; i++)
            strings[i] = array.GetAt(i);
        return strings;
    }

    [Fact]
    public void DataIsKeptOnElementAndDocument()
    {
        String data = null;

        // Writes a map with Land = AT onto wall 3; the later reads show it was stored on that
        // element only.
        Utilities.GetDataDictionary(Wall, new Dictionary<String, String> { ["Land"] = "AT" });
        fixed (char* key = "Norm", value = "SIA 180", other = "Land")
        {
            Assert.Equal(1, Utilities.WriteConfigurationToDrawing(key, value, host.Document));
            Assert.Equal(1, Utilities.ReadConfigurationFromDrawing(key, ref data, host.Document));
            // A key that was never written gives 0 and leaves data at the value of the previous
            // read.
            Assert.Equal(0, Utilities.ReadConfigurationFromDrawing(other, ref data, host.Document));
        }
        Assert.Equal("SIA 180", data);
        Assert.Equal("AT", Utilities.GetDataDictionary(Wall)["Land"]);
        Assert.Empty(Utilities.GetDataDictionary(host.Document.GetElement(new ElementId(4))));
    }

    [Fact]
    public void ConfigurationFileIsReadAndWritten()
    {
        String path = Path.GetTempFileName();
        CCfgReader cfg = new CCfgReader();

        // The middle line has no '=' and is skipped, so 2 pairs are read with keys and values
        // trimmed: "Land = DE" gives Land and DE.
        File.WriteAllLines(path, new[] { "Land = DE", "ohne Gleichheitszeichen", "Norm=DIN 4108" });
        Assert.Equal(2, cfg.Read(path));
        Assert.Equal(0, new CCfgReader().Read(path + ".fehlt"));
        Assert.Equal(2, Utilities.WriteConfiguration(&cfg, Wall));
        Assert.Equal("DE", Utilities.GetDataDictionary(Wall)["Land"]);
        Assert.Equal("DIN 4108", Utilities.GetDataDictionary(Wall)["Norm"]);
    }

    [Fact]
    public void BuiltInParametersAreListedByGroupAndUse()
    {
        CStringArray ids = new CStringArray(), names = new CStringArray(), group = new CStringArray(), used = new CStringArray();

        // Only built-in parameters are listed, in the element's order; Norm is plain and left out,
        // and ids are the enum values as text, so ALL_MODEL_MARK gives "0".
        Assert.True(BuildUpUtilities.GetBuildInParanmeters(Wall, &ids, &names));
        Assert.Equal(new[] { "Markierung", "Erweiterung oben" }, Strings(names));
        Assert.Equal(((Int32)BuiltInParameter.ALL_MODEL_MARK).ToString(), ids.GetAt(0));
        // With a group, only PG_CONSTRUCTION parameters are kept, so Markierung, which is in
        // PG_IDENTITY_DATA, drops out.
        Assert.True(BuildUpUtilities.GetBuildInParanmeters(Wall, &ids, &group, BuiltInParameterGroup.PG_CONSTRUCTION));
        Assert.Equal(new[] { "Erweiterung oben" }, Strings(group));
        Assert.False(BuildUpUtilities.GetBuildInParanmeters(host.Document, &ids, &group));

        // Clearing Markierung on both walls removes it from the used list, which then holds the
        // type's Breite and Funktion and the walls' Erweiterung oben once.
        Wall.LookupParameter("Markierung").Set(null);
        host.Document.GetElement(new ElementId(4)).LookupParameter("Markierung").Set(null);
        Assert.True(BuildUpUtilities.GetUsedBuildInParanmeters(host.Document, &ids, &used));
        Assert.Equal(new[] { "Breite", "Funktion", "Erweiterung oben" }, Strings(used));
    }

    [Fact]
    public void TypeParameterIsFoundOnTheType()
    {
        ElementType type = null;

        // Land sits on the wall type, so it is found there and type is set to the type with id 2;
        // Norm is only on the wall, so null comes back and type is reset to null.
        Assert.Equal("Land", BuildUpUtilities.GetTypeParameter(Wall, "Land", ref type).Definition.Name);
        Assert.Equal(2, type.Id.IntegerValue);
        Assert.Null(BuildUpUtilities.GetTypeParameter(Wall, "Norm", ref type));
        Assert.Null(type);
    }

    [Fact]
    public void WriteOutsideTransactionFails()
    {
        trans.Commit();
        // After Commit no transaction is open, so writing the map throws.
        Assert.Throws<InvalidOperationException>(() => Utilities.GetDataDictionary(Wall, new Dictionary<String, String>()));
    }
}

public class CommandTests
{
    private readonly Host host = new Host();
    private String message = "";

    private Result Press(String name) => host.Press(name, ref message);
    private IDictionary<String, String> Data(Int32 id) => Utilities.GetDataDictionary(host.Document.GetElement(new ElementId(id)));
    private String Value(Int32 id, String name) => host.Document.GetElement(new ElementId(id)).LookupParameter(name).AsValueString();

    /// <summary>
    /// Plain AssignData writes no Land entry, so TryGetValue leaves found null.
    /// </summary>
    [Theory]
    [InlineData("AssignData", null, "EN ISO 6946")]
    [InlineData("AssignData_AT", "AT", "ÖNORM B 8110")]
    [InlineData("AssignData_CH", "CH", "SIA 180")]
    [InlineData("AssignData_DE", "DE", "DIN 4108")]
    public void AssignDataWritesItsFile(String command, String land, String norm)
    {
        host.Select(3, 4);
        Assert.Equal(Result.Succeeded, Press(command));
        Assert.Equal(norm, Data(4)["Norm"]);
        Data(4).TryGetValue("Land", out String found);
        Assert.Equal(land, found);
    }

    [Fact]
    public void ShowAssignedDataListsEachElement()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();

        host.Select(3);
        Press("AssignData_CH");
        host.Select(3, 4);
        Console.SetOut(output);
        Assert.Equal(Result.Succeeded, Press("ShowAssignedData"));
        Console.SetOut(console);
        // ShowAssignedData reaches the console through the stub TaskDialog; wall 4 has no data and
        // shows "keine Daten".
        Assert.Contains("Zugewiesene Daten: Wand 1 (3)\n    Land = CH\n    Norm = SIA 180\nWand 2 (4)\n    keine Daten", output.ToString());
    }

    [Fact]
    public void RemoveDataClearsTheData()
    {
        host.Select(3);
        Press("AssignData_DE");
        Assert.Equal(Result.Succeeded, Press("RemoveData"));
        Assert.Empty(Data(3));
    }

    [Fact]
    public void UpdateSetsParametersOfElementAndType()
    {
        host.Select(3);
        Press("AssignData_AT");
        Assert.Equal(Result.Succeeded, Press("Update"));
        Assert.Equal("ÖNORM B 8110", Value(3, "Norm"));
        Assert.Equal("AT", Value(2, "Land"));
        Assert.Null(Value(4, "Norm"));
    }

    [Fact]
    public void BuildUpConstructionTakesConstructionParameters()
    {
        host.Select(3);
        Assert.Equal(Result.Succeeded, Press("BuildUpConstruction1"));
        // BuildUpConstruction1 keeps only the wall's own PG_CONSTRUCTION parameter;
        // BuildUpConstruction2 adds those of its type, Breite and Funktion.
        Assert.Equal(new[] { "Erweiterung oben" }, Data(3).Keys);
        Assert.Equal(Result.Succeeded, Press("BuildUpConstruction2"));
        Assert.Equal(("100", "300", "Außen"), (Data(3)["Erweiterung oben"], Data(3)["Breite"], Data(3)["Funktion"]));
    }

    [Fact]
    public void AlvaVelCopiesParametersToTheOthers()
    {
        host.Select(4);
        Press("AssignData_DE");
        Press("Update");
        host.Select(3, 4);
        Assert.Equal(Result.Succeeded, Press("AlvaVel"));
        // Wall 4 ends with wall 3's mark and top extension but keeps its own Norm, which wall 3
        // has no value for.
        Assert.Equal(("W1", "100", "DIN 4108"), (Value(4, "Markierung"), Value(4, "Erweiterung oben"), Value(4, "Norm")));
    }

    [Fact]
    public void GarraViaCopiesDataToTheOthers()
    {
        host.Select(3);
        Press("AssignData_CH");
        host.Select(3, 4);
        Assert.Equal(Result.Succeeded, Press("GarraVia"));
        Assert.Equal(Data(3), Data(4));
    }

    [Fact]
    public void HilfeShowsItsFile()
    {
        Assert.Equal(Result.Succeeded, Press("Hilfe"));
    }

    [Fact]
    public void CommandsFailWithoutSelectionOrFile()
    {
        Assert.Equal(Result.Failed, Press("RemoveData"));
        Assert.Equal("Keine Elemente ausgewählt.", message);
        host.Select(3);
        Assert.Equal(Result.Failed, Press("GarraVia"));
        Assert.Equal("Mindestens zwei Elemente auswählen.", message);
        // Called directly with a file that does not exist; wall 3 is still selected, so the
        // failure comes from the file.
        Assert.Equal(Result.Failed, AssignData.AssignFromFile(new ExternalCommandData(host.UIApplication), ref message, "Fehlt.cfg"));
        Assert.Contains("Fehlt.cfg", message);
    }
}

public class StartTests
{
    private readonly Host host = new Host();

    [Fact]
    public void StartupAddsTwelveCommandButtons()
    {
        IList<PushButtonData> buttons = host.Application.GetRibbonPanels("QuareRia")[0].GetItems();

        // A class name not found in the add-in assembly gives null, which IsAssignableFrom
        // rejects, and the failing name is reported.
        Assert.Equal(12, buttons.Count);
        foreach (PushButtonData button in buttons)
            Assert.True(typeof(IExternalCommand).IsAssignableFrom(typeof(App).Assembly.GetType(button.ClassName)), button.ClassName);
    }

    [Fact]
    public void RibbonPanelIsFoundAgainAndUnknownTabIsNotCreated()
    {
        RibbonPanel panel = App.GetRibbonPanel("QuareRia", "BuildUp", host.Application);

        Assert.Same(panel, App.GetRibbonPanel("QuareRia", "BuildUp", host.Application, false));
        // The second lookup returns the first panel and adds no other panel to the tab.
        Assert.Single(host.Application.GetRibbonPanels("QuareRia"));
        Assert.False(App.IsTabDefined("Unbekannt", host.Application, false));
        // With false, an unknown tab is not created and the panel lookup gives null.
        Assert.Null(App.GetRibbonPanel("Unbekannt", "BuildUp", host.Application, false));
    }

    [Fact]
    public void IdlingKeepsTheSelectionUntilShutdown()
    {
        host.Select(3, 4);
        // Each Select raises Idling; after selecting 3 and 4 the tracked id is the last one, 4,
        // and the selection holds 2 ids.
        Assert.Equal((4, 2), (SelectionChangeHandler.selId.IntegerValue, SelectionChangeHandler.Selection.Count));
        host.Select(3);
        host.Select(4);
        Assert.Equal(4, SelectionChangeHandler.selId.IntegerValue);
        // Without an active document, Idling clears the tracked id.
        host.UIApplication.ActiveUIDocument = null;
        host.Application.RaiseIdling();
        Assert.Null(SelectionChangeHandler.selId);
        host.UIApplication.ActiveUIDocument = new UIDocument(host.Document);
        host.Select();
        Assert.Null(SelectionChangeHandler.selId);
        Assert.Empty(SelectionChangeHandler.Selection);
        // After shutdown, Idling no longer updates the tracked id, so selecting 3 leaves it null.
        host.AddIn.OnShutdown(host.Application);
        host.Select(3);
        Assert.Null(SelectionChangeHandler.selId);
    }
}
