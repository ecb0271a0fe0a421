using ATL;
using Autodesk.Revit.DB;

using MuM;

using Selector;

using System;

using static MuM.Module1;

namespace QuareRia
{
    public partial class BuildUpUtilities
    {
        /// <summary>
        /// Both pointers are null until assigned, so each use needs a null check first.
        /// </summary>
        public static unsafe CCfgReader* textTranslations = null;
        public static unsafe ag* rootFolder = null;

        #region BuiltIn Paramters

        /// <summary>
        /// Holt sich alle eingebtuten Parameter des Dokumentes 
        /// </summary>
        public static unsafe Boolean GetBuildInParanmeters(Document doc, CStringArray* ids, CStringArray* names)
        {
            // Same as the four-argument overload, with BuiltInParameterGroup.INVALID as the group.
            return GetBuildInParanmeters(doc, ids, names, BuiltInParameterGroup.INVALID);
        }

        public static unsafe Boolean GetBuildInParanmeters(Autodesk.Revit.DB.Element e, CStringArray* ids, CStringArray* names)
        {
            return GetBuildInParanmeters(e, ids, names, BuiltInParameterGroup.INVALID);
        }

        public static unsafe Boolean GetUsedBuildInParanmeters(Document doc, CStringArray* ids, CStringArray* names)
        {
            return GetUsedBuildInParanmeters(doc, ids, names, BuiltInParameterGroup.INVALID);
        }

        #endregion BuiltIn Paramters

        #region Helper functions

        public static unsafe Parameter GetParameter(char* valueName, Autodesk.Revit.DB.Element e)
        {
            // A null or empty name returns null without reading e.
            if (valueName == null || valueName[0] == 0)
                return null;

            return GetParameter(mSTR(valueName), e);
            
        }

        public static unsafe Parameter GetTypeParameter(Autodesk.Revit.DB.Element e, char* name, ref Autodesk.Revit.DB.ElementType foundedInType)
        {
            // foundedInType is cleared too, so the caller never keeps a type left from an earlier
            // call.
            if (name == null || name[0] == 0)
            {
                foundedInType = null;
                return null;
            }

            return GetTypeParameter(e, mSTR(name), ref foundedInType);
        }

        #endregion Helper functions
    }
}
