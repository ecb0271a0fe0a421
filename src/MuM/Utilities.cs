/*
 * Keeps the add-in's string key/value data on Revit elements in extensible storage, under one
 * schema with a single string-to-string map field. Document overloads store on the document's
 * ProjectInformation element, so document data is simply that element's data. Every writer reads
 * the whole dictionary, changes it and writes it whole back through GetDataDictionary(ele,
 * saveThis). That call uses SetEntity and therefore needs a transaction open on the document.
 * Write methods return the number of values written and readers return 1 or 0, with 0 also when
 * the document or element is null.
 */
namespace MuM
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.ExtensibleStorage;

    using System;
    using System.Collections.Generic;

    public partial class Utilities
    {
        /// <summary>
        /// Plugin common GUID
        /// </summary>
        private static Guid guid = new Guid("{67AFA8B7-4CB6-47B0-9DE3-F5A1A7609F8D}");

        /// <summary>
        /// The same GUID is used both to look up and to build the schema, so data stored under
        /// another GUID is not found by these methods.
        /// </summary>
        public static Guid GetDataSchemaGUID()
        {
            return guid;
        }

        /// <summary>
        /// A null document yields null; otherwise the call works on doc.ProjectInformation, reading
        /// when saveThis is null and storing saveThis when not.
        /// </summary>
        public static IDictionary<string, string> GetDataDictionary(Document doc, IDictionary<string, string> saveThis)
        {
            if (doc == null)
                return null;

            return GetDataDictionary(doc.ProjectInformation, saveThis);
        }

        public static IDictionary<string, string> GetDataDictionary(Document doc)
        {
            return GetDataDictionary(doc, null);
        }

        public static IDictionary<string, string> GetDataDictionary(Autodesk.Revit.DB.Element ele)
        {
            return GetDataDictionary(ele, null);
        }

        /// <summary>
        /// Returns 0 when either argument is null; otherwise it returns the number of reader values
        /// merged into the document's data.
        /// </summary>
        public static unsafe int WriteConfiguration(CCfgReader* cfg, Document doc)
        {
            if (doc == null || cfg == null)
                return 0;

            return WriteConfigurationToDrawing(cfg, doc);
        }

        /// <summary>
        /// Stores one key/value pair, both converted from character pointers by Module1.mSTR, into
        /// the document's data; returns 1, or 0 for a null document.
        /// </summary>
        public static unsafe Int32 WriteConfigurationToDrawing(char* key, char* data, Document doc)
        {
            if (doc == null)
                return 0;

            return WriteConfigurationToObject(key, data, doc.ProjectInformation);
        }

        public static unsafe int WriteConfiguration(CCfgReader* cfg, Autodesk.Revit.DB.Element ele)
        {
            if (ele == null || cfg == null)
                return 0;

            return WriteConfigurationToObject(cfg, ele);
        }

        /// <summary>
        /// data is changed only when the key is stored in the document's data, and the return value
        /// tells which.
        /// </summary>
        public static unsafe Int32 ReadConfigurationFromDrawing(char* key, ref string data, Document doc)
        {
            if (doc == null)
                return 0;

            return ReadConfigurationFromObject(key, ref data, doc.ProjectInformation);
        }

        /// <summary>
        /// The add-in's data on an element, kept in extensible storage under the schema of
        /// GetDataSchemaGUID() in one map field. With saveThis null the stored dictionary is returned,
        /// empty when there is none; otherwise saveThis is stored, inside the caller's transaction.
        /// </summary>
        public static IDictionary<string, string> GetDataDictionary(Autodesk.Revit.DB.Element ele, IDictionary<string, string> saveThis)
        {
            Schema schema = null;
            SchemaBuilder builder = null;
            Entity entity = null;

            if (ele == null)
                return null;

            // The schema is built only when Lookup finds none registered, so later calls reuse it.
            schema = Schema.Lookup(GetDataSchemaGUID());
            if (schema == null)
            {
                builder = new SchemaBuilder(GetDataSchemaGUID());
                builder.SetSchemaName("BuildUpData");
                // The field name "Data" must match the names passed to Get and Set below.
                builder.AddMapField("Data", typeof(string), typeof(string));
                schema = builder.Finish();
            }

            if (saveThis == null)
            {
                // GetEntity gives an entity even when the element has none stored, so IsValid
                // decides whether there is data.
                entity = ele.GetEntity(schema);
                if (entity.IsValid())
                    return entity.Get<IDictionary<string, string>>("Data");

                // This dictionary is not attached to the element; additions reach storage only
                // when it is passed back as saveThis.
                return new Dictionary<string, string>();
            }

            // A new entity replaces any stored one, so saveThis must hold every key to keep, and
            // keys absent from it are lost. The writers therefore read, merge and then store.
            entity = new Entity(schema);
            entity.Set<IDictionary<string, string>>("Data", saveThis);
            ele.SetEntity(entity);
            return saveThis;
        }

        public static unsafe int WriteConfigurationToDrawing(CCfgReader* cfg, Document doc)
        {
            if (doc == null)
                return 0;

            return WriteConfigurationToObject(cfg, doc.ProjectInformation);
        }

        /// <summary>
        /// Reader values overwrite stored values of the same key, and each reader pair counts even
        /// when it overwrites. Example: stored {A=1} and reader values {A=2, B=3} give stored {A=2,
        /// B=3} and a return of 2.
        /// </summary>
        public static unsafe int WriteConfigurationToObject(CCfgReader* cfg, Autodesk.Revit.DB.Element ele)
        {
            IDictionary<string, string> data = null;
            int num = 0;

            data = GetDataDictionary(ele);
            // Null only for a null element; an element without data gives an empty dictionary.
            if (data == null)
                return 0;

            foreach (KeyValuePair<string, string> pair in cfg->Values)
            {
                data[pair.Key] = pair.Value;
                num++;
            }
            GetDataDictionary(ele, data);
            return num;
        }

        public static unsafe Int32 WriteConfigurationToObject(char* key, char* data, Autodesk.Revit.DB.Element ele)
        {
            IDictionary<string, string> values = null;

            values = GetDataDictionary(ele);
            if (values == null)
                return 0;

            // An existing key gets the new value; the element's other keys stay.
            values[Module1.mSTR(key)] = Module1.mSTR(data);
            GetDataDictionary(ele, values);
            return 1;
        }

        /// <summary>
        /// A key that is there sets data and returns 1; otherwise 0, with data as it was.
        /// </summary>
        public static unsafe Int32 ReadConfigurationFromObject(char* key, ref string data, Autodesk.Revit.DB.Element ele)
        {
            IDictionary<string, string> values = null;
            string value = null;

            values = GetDataDictionary(ele);
            // values is null only for a null element.
            if (values == null || !values.TryGetValue(Module1.mSTR(key), out value))
                return 0;

            data = value;
            return 1;
        }
    }
}
