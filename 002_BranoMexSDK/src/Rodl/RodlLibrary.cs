/*
 * Holds a whole RODL document in memory: eight entity collections (structs, arrays, enums,
 * exceptions, groups, uses, services, event sinks), a namespace and the file name it came from.
 * Loading parses XML into a DOM and hands each section element to its collection. Each RodlUse met
 * on the way calls back into LoadUsedFibraryFromFile, so entities of used files land in these same
 * collections, tied to that use. Saving reverses this section by section, and validation walks
 * every collection while tracking names across all of them.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using BranoMex.SDK.Rodl.Base;

namespace BranoMex.SDK.Rodl
{
    public class RodlLibrary : RodlEntity
    {
        /// <summary>
        /// Written as the Version attribute of the library element on every save.
        /// </summary>
        private const string CONST_RODL_VERSION = "3.2";

        #region fields
        /// <summary>
        /// Set only by LoadFromFile or the Filename setter; RodlUse takes its directory to resolve
        /// relative used-file paths.
        /// </summary>
        private string fFilename;
        private string fNamespace;

        /// <summary>
        /// Each collection is created in Init with this library as owner, the XML element name of
        /// its items and the entity type to create.
        /// </summary>
        private EntityCollection fStructs;
        private EntityCollection fArrays;
        private EntityCollection fEnums;
        private EntityCollection fExceptions;
        private EntityCollection fGroups;
        private EntityCollection fUses;
        private EntityCollection fServices;
        private EntityCollection fEventSinks;
        #endregion
        #region constructors

        public RodlLibrary() : base()
        {
            Init();
        }

        /// <summary>
        /// Init must run before loading, because LoadFromNode writes straight into the collections.
        /// </summary>
        public RodlLibrary(String aFilename)
        {
            Init();
            LoadFromFile(aFilename);
        }

        public RodlLibrary(Stream aStream)
        {
            Init();
            LoadFromStream(aStream);
        }

        private void Init()
        {
            fStructs = new EntityCollection(this, "Struct", typeof(RodlStruct));
            fArrays = new EntityCollection(this, "Array", typeof(RodlArray));
            fEnums = new EntityCollection(this, "Enum", typeof(RodlEnum));
            fExceptions = new EntityCollection(this, "Exception", typeof(RodlException));
            fGroups = new EntityCollection(this, "Group", typeof(RodlGroup));
            fUses = new EntityCollection(this, "Use", typeof(RodlUse));
            fServices = new EntityCollection(this, "Service", typeof(RodlService));
            fEventSinks = new EntityCollection(this, "EventSink", typeof(RodlEventSink));
        }

        /// <summary>
        /// The path is recorded before parsing so that used files named by a relative path can be
        /// found next to this file while it loads.
        /// </summary>
        public void LoadFromFile(String aFilename)
        {
            fFilename = aFilename;
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the DOM from fetching external DTDs or entities that the
            // document references.
            doc.XmlResolver = null;
			doc.Load(aFilename);
            LoadFromNode(doc.DocumentElement);
        }

        /// <summary>
        /// Unlike LoadFromFile, this leaves Filename as it was, so relative used-file paths rely on
        /// the working directory, an earlier Filename or AbsoluteRodl.
        /// </summary>
        public void LoadFromStream(Stream aXmlStream)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
			doc.Load(aXmlStream);
            LoadFromNode(doc.DocumentElement);
        }

        public void LoadFromString(String aXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
			doc.LoadXml(aXml);
            LoadFromNode(doc.DocumentElement);
        }

        #endregion

        protected internal override void LoadFromNode(XmlNode aNode)
        {
            LoadFromNode(aNode, null);
        }

        /// <summary>
        /// With no use, the node is this library's own root, so base data and Namespace go to the
        /// library. With a use, the root belongs to a used file: its Namespace goes onto that use,
        /// and the library's own attributes stay untouched. Either way the section elements are
        /// loaded into this library's collections with the use passed along.
        /// </summary>
        protected internal void LoadFromNode(XmlNode aNode, RodlUse aUse)
        {
            if (aUse == null)
            {
                base.LoadFromNode(aNode);

                if (aNode.Attributes["Namespace"] != null)
                {
                    fNamespace = aNode.Attributes["Namespace"].Value;
                }
            }
            else
            {
                if (aNode.Attributes["Namespace"] != null)
                {
                    aUse.Namespace = aNode.Attributes["Namespace"].Value;
                }
            }

            fStructs.LoadFromNode(aNode["Structs"], aUse);
            fArrays.LoadFromNode(aNode["Arrays"], aUse);
            fEnums.LoadFromNode(aNode["Enums"], aUse);
            fExceptions.LoadFromNode(aNode["Exceptions"], aUse);
            fGroups.LoadFromNode(aNode["Groups"], aUse);
            // Loading Uses can recurse, since each RodlUse loads its file back into these same
            // collections. At top level, used-file entities are therefore added after this file's
            // structs through groups and before its services and event sinks.
            fUses.LoadFromNode(aNode["Uses"], aUse);
            fServices.LoadFromNode(aNode["Services"], aUse);
            fEventSinks.LoadFromNode(aNode["EventSinks"], aUse);
        }

        /// <summary>
        /// Parses a used file and loads it as a non-root node tied to aUse. Filename is not
        /// changed, so relative paths inside nested used files resolve against the top-level
        /// library's directory.
        /// </summary>
        protected internal void LoadUsedFibraryFromFile(String aFilename, RodlUse aUse)
        {
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(aFilename);
			LoadFromNode(doc.DocumentElement, aUse);
		}

        #region Saving
        public void SaveToFile(String aFilename, bool aFlattenUsedRODLs)
        {
			XmlDocument doc = new XmlDocument();
			SaveToXml(doc, aFlattenUsedRODLs);
			doc.Save(aFilename);
        }

        public void SaveToStream(Stream aXmlStream, bool aFlattenUsedRODLs)
        {
			XmlDocument doc = new XmlDocument();
			SaveToXml(doc, aFlattenUsedRODLs);
			doc.Save(aXmlStream);
        }

        /// <summary>
        /// Writes into an existing document if it has a root element and otherwise creates a
        /// Library root. It then makes sure an XML declaration comes first and saves the library
        /// into the root.
        /// </summary>
        public void SaveToXml(XmlDocument aDocument, bool aFlattenUsedRODLs)
        {
            XmlElement doc = aDocument.DocumentElement;
            if (doc == null)
            {
                doc = aDocument.CreateElement("Library");
                aDocument.AppendChild(doc);
            }

            // For a fresh document the new root is child 0 and is not a declaration, so a version
            // 1.0 declaration with no encoding or standalone value is inserted ahead of it.
            if (!(aDocument.ChildNodes[0] is XmlDeclaration))
            {
                var declaration = aDocument.CreateXmlDeclaration("1.0", null, null);
                aDocument.InsertBefore(declaration, doc);
            }

            SaveToNode(aDocument.DocumentElement, aFlattenUsedRODLs);
        }

        /// <summary>
        /// Writes base data, the fixed Version and Namespace only when it is non-empty, then fills
        /// each section element obtained through GetOrAddElement.
        /// </summary>
        protected internal override void SaveToNode(XmlNode aNode, bool aFlattenUsedRODLs)
        {
            base.SaveToNode(aNode, aFlattenUsedRODLs);

            (aNode as XmlElement).SetAttribute("Version", CONST_RODL_VERSION);
            if ((fNamespace != null) && (fNamespace.Length != 0))
            {
                (aNode as XmlElement).SetAttribute("Namespace", fNamespace);
            }

            fStructs.SaveToNode(GetOrAddElement(aNode, "Structs"), aFlattenUsedRODLs);
            fArrays.SaveToNode(GetOrAddElement(aNode, "Arrays"), aFlattenUsedRODLs);
            fEnums.SaveToNode(GetOrAddElement(aNode, "Enums"), aFlattenUsedRODLs);
            fExceptions.SaveToNode(GetOrAddElement(aNode, "Exceptions"), aFlattenUsedRODLs);
            fGroups.SaveToNode(GetOrAddElement(aNode, "Groups"), aFlattenUsedRODLs);
            fServices.SaveToNode(GetOrAddElement(aNode, "Services"), aFlattenUsedRODLs);
            fEventSinks.SaveToNode(GetOrAddElement(aNode, "EventSinks"), aFlattenUsedRODLs);
            // Uses is written last; with aFlattenUsedRODLs each RodlUse removes the node it is
            // given instead of writing into it.
            XmlElement el = GetOrAddElement(aNode, "Uses");
            fUses.SaveToNode(el, aFlattenUsedRODLs);
        }
        #endregion
        #region properties

        public string Filename
        {
            get
            {
                return fFilename;
            }
            set
            {
                fFilename = value;
            }
        }

        /// <summary>
        /// Applies only to this library's own root; namespaces of used files are stored on their
        /// RodlUse.
        /// </summary>
        public string Namespace
        {
            get
            {
                return fNamespace;
            }
            set
            {
                fNamespace = value;
            }
        }        

        public EntityCollection Structs
        {
            get
            {
                return fStructs;
            }
        }

        public EntityCollection Arrays
        {
            get
            {
                return fArrays;
            }
        }

        public EntityCollection Enums
        {
            get
            {
                return fEnums;
            } 
        }

        public EntityCollection Exceptions
        {
            get
            {
                return fExceptions;
            }
        }

        public EntityCollection Groups
        {
            get
            {
                return fGroups;
            }
        }

        public EntityCollection Uses
        {
            get
            {
                return fUses;
            }
        }

        public EntityCollection Services
        {
            get
            {
                return fServices;
            }
        }

        public EntityCollection EventSinks
        {
            get
            {
                return fEventSinks;
            }
        }

        #endregion

        /// <summary>
        /// Searches the collections in a fixed order and returns the first hit, or null when none
        /// matches. A name present in two collections therefore resolves to the earlier one, so a
        /// struct wins over an enum of the same name.
        /// </summary>
        public RodlEntity FindEntity(String aName)
        {
            RodlEntity result = null;
            
            result = Structs.FindEntity(aName);
            if (result == null)
            {
                result = Arrays.FindEntity(aName);
            }

            if (result == null)
            {
                result = Enums.FindEntity(aName);
            }

            if (result == null)
            {
                result = Exceptions.FindEntity(aName);
            }

            if (result == null)
            {
                result = Groups.FindEntity(aName);
            }

            if (result == null)
            {
                result = Uses.FindEntity(aName);
            }

            if (result == null)
            {
                result = Services.FindEntity(aName);
            }

            if (result == null)
            {
                result = EventSinks.FindEntity(aName);
            }

            return result;
        }

        /// <summary>
        /// Only arrays, structs and enums count as custom types, including those loaded from used
        /// files. Matching is ordinal and ignores case, so "point" matches a struct named Point;
        /// exceptions, services and the other kinds never match here.
        /// </summary>
        public bool IsValidCustomType(String aTypeName)
        {
            int count = Arrays.Count;
            for (int i = 0; i < count; i++)
            {
                if (String.Compare(aTypeName, (Arrays[i] as RodlEntity).Name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }

            count = Structs.Count;
            for (int i = 0; i < count; i++)
            {
                if (String.Compare(aTypeName, (Structs[i] as RodlEntity).Name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }

            count = Enums.Count;
            for (int i = 0; i < count; i++)
            {
                if (String.Compare(aTypeName, (Enums[i] as RodlEntity).Name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Static, so it needs no library instance; compares against TypeManager.StandardTypes
        /// ignoring case.
        /// </summary>
        public static bool IsValidSimpleType(String aTypeName)
        {
            foreach (String name in TypeManager.StandardTypes)
            {
                if (String.Compare(aTypeName, name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Standard types are checked first; the custom scan runs only when that check fails.
        /// </summary>
        public bool IsValidType(String aTypeName)
        {
            return IsValidSimpleType(aTypeName) || IsValidCustomType(aTypeName);
        }

        /// <summary>
        /// One name list is shared by all eight collections, so uniqueness holds library-wide
        /// across kinds. For example, a struct Foo followed by an enum foo reports NameNotUnique on
        /// the enum. Used-file entities sit in the same collections, so clashes with them are
        /// reported too, and 128 is only the list's initial capacity.
        /// </summary>
        public override void Validate(System.Collections.Generic.IList<ValidationError> aErrorList, bool aSkipWarnings)
        {
            base.Validate(aErrorList, aSkipWarnings);
            System.Collections.Generic.IList<String> namesList = new System.Collections.Generic.List<String>(128);
            ValidateCollection(fStructs, namesList, aErrorList, aSkipWarnings);
            ValidateCollection(fArrays, namesList, aErrorList, aSkipWarnings);
            ValidateCollection(fEnums, namesList, aErrorList, aSkipWarnings);
            ValidateCollection(fExceptions, namesList, aErrorList, aSkipWarnings);
            ValidateCollection(fGroups, namesList, aErrorList, aSkipWarnings);
            ValidateCollection(fUses, namesList, aErrorList, aSkipWarnings);
            ValidateCollection(fServices, namesList, aErrorList, aSkipWarnings);
            ValidateCollection(fEventSinks, namesList, aErrorList, aSkipWarnings);
        }

        /// <summary>
        /// Validates each entity first, then records its lower-cased name. The first holder of a
        /// name is kept and every later one is reported.
        /// </summary>
        private static void ValidateCollection(EntityCollection aCollection, System.Collections.Generic.IList<String> aNameList, System.Collections.Generic.IList<ValidationError> aErrorList, bool aSkipWarnings)
        {
			RodlEntity e;
            foreach (Object o in aCollection)
            {
                e = (o as RodlEntity);
                e.Validate(aErrorList, aSkipWarnings);
				if (aNameList.Contains(e.Name.ToLower()))
				{
					aErrorList.Add(new ValidationError(ValidationErrorType.NameNotUnique, e));
				}
				else
				{
					aNameList.Add(e.Name.ToLower());
				}
            }
        }
    }
}
