/*
 * Helpers for Revit parameters used by the BuildUp commands. One group collects built-in
 * parameters, of one parameter group or of all, into a pair of string arrays: each numeric id as
 * text goes into ids and its name into names at the same index. The other group finds a parameter
 * by name on an element or on the element's type, with character-pointer overloads that convert
 * the name through mSTR. Document overloads of the collectors read the ProjectInformation element,
 * except the used-parameter search, which scans every element of the document.
 */
using ATL;
using Autodesk.Revit.DB;

using MuM;

using Selector;

using System;
using System.Collections.Generic;

using static MuM.Module1;

namespace QuareRia
{
    public partial class BuildUpUtilities
    {
        public static unsafe CCfgReader* textTranslations = null;
        public static unsafe ag* rootFolder = null;

        #region BuiltIn Paramters

        /// <summary>
        /// Holt sich alle eingebtuten Parameter des Dokumentes 
        /// </summary>
        public static unsafe Boolean GetBuildInParanmeters(Document doc, CStringArray* ids, CStringArray* names)
        {
            // INVALID as group means no group filter.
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

        public static unsafe Boolean GetBuildInParanmeters(Document doc, CStringArray* ids, CStringArray* names, BuiltInParameterGroup group)
        {
            // "Parameters of the document" here are those of its ProjectInformation element.
            return GetBuildInParanmeters(doc.ProjectInformation, ids, names, group);
        }

        /// <summary>
        /// Each built-in parameter of e, of the group unless it is INVALID: its number into ids, its
        /// name into names. Returns whether one was found.
        /// </summary>
        public static unsafe Boolean GetBuildInParanmeters(Autodesk.Revit.DB.Element e, CStringArray* ids, CStringArray* names, BuiltInParameterGroup group)
        {
            Boolean found = false;

            foreach (Parameter param in e.Parameters)
            {
                // Shared and project parameters are dropped here, as are parameters outside the
                // group.
                if (!IsBuildInParameter(param, group))
                    continue;

                // The arrays are appended to, not cleared, so entries from earlier calls stay; ids
                // and names grow together and keep matching indexes.
                ids->Add(((Int32)((InternalDefinition)param.Definition).BuiltInParameter).ToString());
                names->Add(param.Definition.Name);
                found = true;
            }
            return found;
        }

        /// <summary>
        /// The built-in parameters, by the rule of GetBuildInParanmeters, that have a value on at
        /// least one element of the document, each once.
        /// </summary>
        public static unsafe Boolean GetUsedBuildInParanmeters(Document doc, CStringArray* ids, CStringArray* names, BuiltInParameterGroup group)
        {
            // Holds each built-in parameter once, however many elements carry it, so the arrays
            // keep the order of first sighting.
            HashSet<BuiltInParameter> used = null;
            BuiltInParameter id = BuiltInParameter.INVALID;

            used = new HashSet<BuiltInParameter>();

            foreach (Autodesk.Revit.DB.Element e in new FilteredElementCollector(doc))
            {
                foreach (Parameter param in e.Parameters)
                {
                    // A parameter without a value on this element does not count as used here,
                    // though it may still count on another element.
                    if (!param.HasValue || !IsBuildInParameter(param, group))
                        continue;

                    id = ((InternalDefinition)param.Definition).BuiltInParameter;
                    // Add returns false for an id already seen, which skips repeats.
                    if (!used.Add(id))
                        continue;

                    ids->Add(((Int32)id).ToString());
                    names->Add(param.Definition.Name);
                }
            }
            // True when at least one used parameter was found.
            return used.Count > 0;
        }

        private static Boolean IsBuildInParameter(Parameter param, BuiltInParameterGroup group)
        {
            InternalDefinition definition = null;

            // Shared parameters have a definition that is not an InternalDefinition, and project
            // parameters report BuiltInParameter.INVALID, so both count as not built in.
            definition = param.Definition as InternalDefinition;
            if (definition == null || definition.BuiltInParameter == BuiltInParameter.INVALID)
                return false;

            // Group INVALID accepts every built-in parameter.
            return group == BuiltInParameterGroup.INVALID || definition.ParameterGroup == group;
        }

        #endregion BuiltIn Paramters

        #region Helper functions

        public static unsafe Parameter GetParameter(char* valueName, Autodesk.Revit.DB.Element e)
        {
            // A null or empty name gives null without being converted.
            if (valueName == null || valueName[0] == 0)
                return null;

            return GetParameter(mSTR(valueName), e);
            
        }

        public static unsafe Parameter GetTypeParameter(Autodesk.Revit.DB.Element e, char* name, ref Autodesk.Revit.DB.ElementType foundedInType)
        {
            if (name == null || name[0] == 0)
            {
                // foundedInType is reset too, so it never keeps a type from an earlier call.
                foundedInType = null;
                return null;
            }

            return GetTypeParameter(e, mSTR(name), ref foundedInType);
        }

        public static Parameter GetParameter(String name, Autodesk.Revit.DB.Element e)
        {
            // Finds a parameter by display name; returns null when the element has none of that
            // name.
            return e.LookupParameter(name);
        }

        public static Parameter GetTypeParameter(Autodesk.Revit.DB.Element e, String name, ref Autodesk.Revit.DB.ElementType foundedInType)
        {
            Autodesk.Revit.DB.ElementType type = null;
            Parameter param = null;

            // An element without a type yields null here, and the lookup is skipped.
            type = e.Document.GetElement(e.GetTypeId()) as Autodesk.Revit.DB.ElementType;
            if (type != null)
                param = type.LookupParameter(name);

            // Example: a name found only on the type returns that type's parameter, with
            // foundedInType set to the type; a name found nowhere returns null, with foundedInType
            // null.
            foundedInType = param == null ? null : type;
            return param;
        }

        #endregion Helper functions
    }
}
