// Stand-in for the Revit API's database part: see RevitAPI.cs.
using Autodesk.Revit.DB.ExtensibleStorage;

using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB;

public enum BuiltInParameter { INVALID = -1, ALL_MODEL_MARK, FUNCTION_PARAM, WALL_ATTR_WIDTH_PARAM, WALL_TOP_EXTENSION_DIST_PARAM }
public enum BuiltInParameterGroup { INVALID = -1, PG_CONSTRUCTION, PG_IDENTITY_DATA }

public record ElementId(Int32 IntegerValue);

public class ElementSet { }

public class Document
{
    internal readonly List<Element> elements = new List<Element>();

    // Host side: a new model that holds only its project information.
    public Document() => ProjectInformation = new ProjectInfo(this);

    public ProjectInfo ProjectInformation { get; }
    public Boolean IsModifiable { get; internal set; }

    public Element GetElement(ElementId id) => elements.Find(e => e.Id.IntegerValue == id.IntegerValue);

    internal void CheckModifiable()
    {
        if (!IsModifiable)
            throw new InvalidOperationException("Modification outside of a transaction.");
    }
}

/// <summary>
/// Enumerating without a filter yields every element in this stub, unlike Revit, which throws until
/// a filter is applied.
/// </summary>
public class FilteredElementCollector(Document document) : IEnumerable<Element>
{
    public IEnumerator<Element> GetEnumerator() => document.elements.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

/// <summary>
/// The name is ignored in this stub; Revit shows it as the entry in the undo list.
/// </summary>
public class Transaction(Document document, String name) : IDisposable
{
    public void Start()
    {
        if (document.IsModifiable)
            throw new InvalidOperationException("A transaction is already started.");
        document.IsModifiable = true;
    }

    public void Commit() => document.IsModifiable = false;
    /// <summary>
    /// In this stub Dispose only ends modifiability and keeps the writes of an uncommitted
    /// transaction, unlike Revit, which rolls them back.
    /// </summary>
    public void Dispose() => document.IsModifiable = false;
}

public class Element
{
    private readonly Dictionary<Guid, Entity> entities = new Dictionary<Guid, Entity>();
    private readonly ElementId typeId;

    // Host side: adds the element to the document under the next id.
    public Element(Document document, String name, ElementType type = null)
    {
        document.elements.Add(this);
        Document = document;
        Name = name;
        Id = new ElementId(document.elements.Count);
        typeId = type?.Id ?? new ElementId(-1);
    }

    public Document Document { get; }
    public ElementId Id { get; }
    public String Name { get; }
    public ParameterSet Parameters { get; } = new ParameterSet();

    public ElementId GetTypeId() => typeId;
    public Parameter LookupParameter(String name) => Parameters.Find(p => p.Definition.Name == name);
    public Entity GetEntity(Schema schema) => entities.TryGetValue(schema.GUID, out Entity entity) ? entity : new Entity();

    public void SetEntity(Entity entity)
    {
        Document.CheckModifiable();
        entities[entity.Schema.GUID] = entity;
    }
}

public class ElementType(Document document, String name) : Element(document, name) { }
public class ProjectInfo(Document document) : Element(document, "Projektinformationen") { }
public class ParameterSet : List<Parameter> { }

public class Definition
{
    public String Name { get; internal set; }
}

public class InternalDefinition : Definition
{
    public BuiltInParameter BuiltInParameter { get; internal set; }
    public BuiltInParameterGroup ParameterGroup { get; internal set; }
}

public class Parameter
{
    private readonly Element element;
    private String value;

    // Host side: adds the parameter to the element; a plain one is BuiltInParameter.INVALID.
    public Parameter(Element element, String name, BuiltInParameter id, BuiltInParameterGroup group, Boolean readOnly, String value)
    {
        this.element = element;
        this.value = value;
        Definition = new InternalDefinition { Name = name, BuiltInParameter = id, ParameterGroup = group };
        IsReadOnly = readOnly;
        element.Parameters.Add(this);
    }

    public Definition Definition { get; }
    public Boolean IsReadOnly { get; }
    public Boolean HasValue => value != null;

    public String AsValueString() => value;

    public Boolean Set(String value)
    {
        element.Document.CheckModifiable();
        if (IsReadOnly)
            return false;
        this.value = value;
        return true;
    }
}
