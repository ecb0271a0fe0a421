// Example host: does the CAD host's part on the stand-in API of stubs/. It reads the .addin manifest,
// starts the add-in, opens a small model, selects elements and presses ribbon buttons.
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace RevitHost
{
    /// <summary>
    /// Plays the host's part in its constructor: each new Host loads a fresh add-in instance, runs
    /// its startup and opens a new model, so tests that build one per test get separate ribbons and
    /// documents.
    /// </summary>
    public class Host
    {
        public readonly UIApplication UIApplication = new UIApplication();
        /// <summary>
        /// Built around UIApplication, so Idling handlers receive that same object as sender.
        /// </summary>
        public readonly UIControlledApplication Application;
        public readonly IExternalApplication AddIn;
        public readonly Document Document;

        public Host()
        {
            XElement addIn = null;
            Assembly assembly = null;

            Application = new UIControlledApplication(UIApplication);
            // The manifest must sit next to the executable; its root holds an AddIn element whose
            // Assembly and FullClassName children name the add-in's file and class.
            addIn = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "QuareRia.BuildUp.addin")).Root.Element("AddIn");
            assembly = Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, addIn.Element("Assembly").Value));
            AddIn = (IExternalApplication)assembly.CreateInstance(addIn.Element("FullClassName").Value);
            // Startup runs before the model is opened, so handlers the add-in attaches to
            // DocumentOpened are already in place when OpenModel raises it.
            AddIn.OnStartup(Application);
            Document = OpenModel();
        }

        /// <summary>
        /// A wall type (id 2) and two walls of it (ids 3 and 4), opened as the active document.
        /// </summary>
        private Document OpenModel()
        {
            Document doc = null;
            ElementType wallType = null;
            Element wall = null;

            // Ids follow insertion order: the document's project information takes id 1, so the
            // wall type gets 2 and the walls get 3 and 4.
            doc = new Document();
            wallType = new ElementType(doc, "Basiswand");
            new Parameter(wallType, "Breite", BuiltInParameter.WALL_ATTR_WIDTH_PARAM, BuiltInParameterGroup.PG_CONSTRUCTION, true, "300");
            new Parameter(wallType, "Funktion", BuiltInParameter.FUNCTION_PARAM, BuiltInParameterGroup.PG_CONSTRUCTION, false, "Außen");
            new Parameter(wallType, "Land", BuiltInParameter.INVALID, BuiltInParameterGroup.INVALID, false, null);

            for (Int32 i = 1; i <= 2; i++)
            {
                wall = new Element(doc, "Wand " + i, wallType);
                new Parameter(wall, "Markierung", BuiltInParameter.ALL_MODEL_MARK, BuiltInParameterGroup.PG_IDENTITY_DATA, false, "W" + i);
                // For i = 1 this gives "100", for i = 2 it gives "200".
                new Parameter(wall, "Erweiterung oben", BuiltInParameter.WALL_TOP_EXTENSION_DIST_PARAM, BuiltInParameterGroup.PG_CONSTRUCTION, false, i + "00");
                new Parameter(wall, "Norm", BuiltInParameter.INVALID, BuiltInParameterGroup.INVALID, false, null);
            }

            // The active UIDocument is set before DocumentOpened is raised, so handlers can
            // already reach the document's selection.
            UIApplication.ActiveUIDocument = new UIDocument(doc);
            Application.ControlledApplication.RaiseDocumentOpened(doc);
            return doc;
        }

        public void Select(params Int32[] ids)
        {
            UIApplication.ActiveUIDocument.Selection.SetElementIds(ids.Select(id => new ElementId(id)).ToList());
            // Idling is raised after the selection has changed, so idling handlers see the new
            // ids.
            Application.RaiseIdling();
        }

        /// <summary>
        /// Presses the ribbon button of that name: creates the class it names and calls Execute.
        /// </summary>
        public Result Press(String name, ref String message)
        {
            PushButtonData button = null;
            IExternalCommand command = null;

            // Searches every panel of every tab; First throws InvalidOperationException when no
            // button has that name.
            button = Application.RibbonTabs.Values.SelectMany(panels => panels).SelectMany(panel => panel.GetItems()).First(item => item.Name == name);
            command = (IExternalCommand)Assembly.LoadFrom(button.AssemblyName).CreateInstance(button.ClassName);
            // The element set passed to the command is always empty.
            return command.Execute(new ExternalCommandData(UIApplication), ref message, new ElementSet());
        }

        public static void Main(String[] args)
        {
            Host host = null;
            String message = null;
            Result result = Result.Failed;

            host = new Host();
            foreach (String arg in args)
            {
                if (arg.StartsWith("select="))
                {
                    // "select=3,4" becomes [3, 4]; an empty or non-numeric id makes Int32.Parse
                    // throw.
                    host.Select(Array.ConvertAll(arg.Substring(7).Split(','), Int32.Parse));
                    continue;
                }

                // Reset before each press so that a message left by the previous command is not
                // printed again.
                message = "";
                result = host.Press(arg, ref message);
                Console.WriteLine(arg + ": " + result + " " + message);
            }

            // Lists all elements in id order with their parameters; a parameter without a value
            // prints nothing after "=".
            foreach (Element element in new FilteredElementCollector(host.Document))
            {
                Console.WriteLine(element.Id.IntegerValue + " " + element.Name);
                foreach (Parameter param in element.Parameters)
                {
                    Console.WriteLine("    " + param.Definition.Name + " = " + param.AsValueString());
                }
            }
            host.AddIn.OnShutdown(host.Application);
        }
    }
}
