namespace MuM
{
    using Autodesk.Revit.DB;

    using System;
    using System.Collections.Generic;

    public partial class Utilities
    {
        /// <summary>
        /// Plugin common GUID
        /// </summary>
        private static Guid guid = new Guid("{67AFA8B7-4CB6-47B0-9DE3-F5A1A7609F8D}");

        /// <summary>
        /// Always returns the same fixed GUID, so every caller gets one identical value.
        /// </summary>
        public static Guid GetDataSchemaGUID()
        {
            return guid;
        }

        /// <summary>
        /// A null document yields null. Otherwise the data is taken from the project information
        /// element, so document-wide data lives on that element.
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
        /// Returns 0 when the document or cfg is null, and otherwise whatever writing to the
        /// drawing returns.
        /// </summary>
        public static unsafe int WriteConfiguration(CCfgReader* cfg, Document doc)
        {
            int num;
            int num1 = 0;
            if (doc == null || cfg == null)
            {
                num = num1;
            }
            else
            {
                num = Utilities.WriteConfigurationToDrawing(cfg, doc);
            }
            return num;
        }

        public static unsafe Int32 WriteConfigurationToDrawing(char* key, char* data, Document doc)
        {
            if (doc == null)
                return 0;

            return WriteConfigurationToObject(key, data, doc.ProjectInformation);
        }

        public static unsafe int WriteConfiguration(CCfgReader* cfg, Autodesk.Revit.DB.Element ele)
        {
            int num;
            int num1 = 0;
            if (ele == null || cfg == null)
            {
                num = num1;
            }
            else
            {
                num = Utilities.WriteConfigurationToObject(cfg, ele);
            }
            return num;
        }

        /// <summary>
        /// A null document returns 0 and leaves data as it was.
        /// </summary>
        public static unsafe Int32 ReadConfigurationFromDrawing(char* key, ref string data, Document doc)
        {
            if (doc == null)
                return 0;

            return ReadConfigurationFromObject(key, ref data, doc.ProjectInformation);
        }
    }
}
