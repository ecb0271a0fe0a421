// Stand-in for the Revit API's extensible storage: see RevitAPI.cs. An element keeps one Entity
// per Schema; a map is stored and handed out as a copy.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.ExtensibleStorage;

public class Schema
{
    private static readonly Dictionary<Guid, Schema> schemas = new Dictionary<Guid, Schema>();

    internal Schema(Guid guid) => schemas[GUID = guid] = this;

    public Guid GUID { get; }

    public static Schema Lookup(Guid guid) => schemas.GetValueOrDefault(guid);
}

public class SchemaBuilder(Guid guid)
{
    public void SetSchemaName(String schemaName) { }
    public void AddMapField(String fieldName, Type keyType, Type valueType) { }
    public Schema Finish() => new Schema(guid);
}

public class Entity
{
    private readonly Dictionary<String, Object> values = new Dictionary<String, Object>();

    public Entity() { }
    public Entity(Schema schema) => Schema = schema;

    public Schema Schema { get; }

    public Boolean IsValid() => Schema != null;
    public T Get<T>(String fieldName) => (T)Copy(values[fieldName]);
    public void Set<T>(String fieldName, T value) => values[fieldName] = Copy(value);

    private static Object Copy(Object value) => value is IDictionary<String, String> map ? new Dictionary<String, String>(map) : value;
}
