/*
 * Reads and writes typed values as SOAP-encoded XML under a current element, for an owning
 * SoapMessage whose serialization options, library name and body node shape the output. Most
 * writes add one child element under fNode, or an attribute for names that start with '#', with an
 * xsi:type attribute unless type information is turned off. Reads find a child by local name and
 * follow href references to elements that carry a matching id. Complex values, objects and arrays
 * move fNode into the new element and restore it afterwards through fPrevNodeList, which holds
 * fNode and lCurrentArrayNode pairs that are popped in reverse order. While array elements are
 * read, lCurrentArrayNode replaces the name lookup, and enum names and xsd:dateTime text are
 * converted through static helpers. SetCurrentNode must run before any write, because it supplies
 * fDocument.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using BranoMex.SDK;
using BranoMex.SDK.Helpers;
using BranoMex.SDK.Exceptions;
using BranoMex.SDK.Types;
namespace BranoMex.SDK {
    public class SoapSerializer : Serializer {

        #region SoapEnumNamesCacheEntry Nested Types
        /// <summary>
        /// Two-way name map for one enum type, between its field names and the names given by
        /// RODLOriginalSOAPNameAttribute. Names that have no entry pass through unchanged in both
        /// directions.
        /// </summary>
        private sealed class SoapEnumNamesCacheEntry {

            /// <summary>
            /// A type that is not an enum leaves both maps empty, so Encode and Decode then return
            /// their input. Each public static field is one enum member; its wire name is the first
            /// attribute's Name, or the field name when there is no attribute or the name is empty.
            /// Example: field Red with attribute name "red" gives fRodlToSoap["Red"] = "red" and
            /// fSoapToRodl["red"] = "Red".
            /// </summary>
            public SoapEnumNamesCacheEntry(Type aEnumType) {
                this.fRodlToSoap = new Dictionary<String, String>(8);
                this.fSoapToRodl = new Dictionary<String, String>(8);
                if (!aEnumType.IsEnum) {
                    return;
                }

                Type lUnderlyingType = Enum.GetUnderlyingType(aEnumType);
                var lInfoEnumerator = aEnumType.GetFields(BindingFlags.GetField | BindingFlags.Public | BindingFlags.Static).GetEnumerator();
                while (lInfoEnumerator.MoveNext()) {
                    FieldInfo lInfo = (FieldInfo)lInfoEnumerator.Current;
                    String lEncodedName = String.Empty;
                    String lDecodedName = lInfo.Name;
                    object[] lAttributeObjects = lInfo.GetCustomAttributes(typeof(RODLOriginalSOAPNameAttribute), true);
                    // Only the first attribute counts; the loop stops after reading it.
                    for (int lIndex0 = 0; lIndex0 < lAttributeObjects.Length; ++lIndex0) {
                        Attribute lAttribute = (Attribute)lAttributeObjects[lIndex0];
                        lEncodedName = ((RODLOriginalSOAPNameAttribute)lAttribute).Name;
                        break;
                    }

                    if (String.IsNullOrEmpty(lEncodedName)) {
                        lEncodedName = lDecodedName;
                    }
                    // AddToDictionary keeps the first pair for a key, so if two fields share a
                    // wire name, Decode returns the field that was added first.
                    AddToDictionary(this.fSoapToRodl, lEncodedName, lDecodedName);
                    AddToDictionary(this.fRodlToSoap, lDecodedName, lEncodedName);
                }
            }

            public String Encode(String aRodlName) {
                return GetFromDictionary(fRodlToSoap, aRodlName);
            }

            public String Decode(String aSoapName) {
                return GetFromDictionary(fSoapToRodl, aSoapName);
            }

            /// <summary>
            /// Ignores a duplicate key instead of letting Dictionary.Add throw ArgumentException.
            /// </summary>
            private static void AddToDictionary(IDictionary<String, String> aDictionary, String aKey, String aValue) {
                if (aDictionary.ContainsKey(aKey)) {
                    return;
                }
                aDictionary.Add(aKey, aValue);
            }

            /// <summary>
            /// Falls back to the key itself, so an unmapped name reaches the caller unchanged.
            /// ReadEnum then hands that text straight to Enum.Parse.
            /// </summary>
            private static String GetFromDictionary(IDictionary<String, String> aDictionary, String aKey) {
                if (aDictionary.ContainsKey(aKey)) {
                    return aDictionary[aKey];
                }

                return aKey;
            }

            /// <summary>
            /// Wire name to field name, used by Decode when reading.
            /// </summary>
            private IDictionary<String, String> fSoapToRodl;
            /// <summary>
            /// Field name to wire name, used by Encode when writing.
            /// </summary>
            private IDictionary<String, String> fRodlToSoap;
        }
        #endregion SoapEnumNamesCacheEntry Nested Types

        /// <summary>
        /// Stack of saved state for nested complex values and objects. Each entry point pushes
        /// fNode and then lCurrentArrayNode, and the matching exit pops lCurrentArrayNode first and
        /// fNode second; changing either order breaks the restore.
        /// </summary>
        private System.Collections.ArrayList fPrevNodeList = new System.Collections.ArrayList();
        /// <summary>
        /// Supplies SerializationOptions, LibraryName and BodyNode, all of which are read during
        /// writes and reference lookups.
        /// </summary>
        private SoapMessage fOwner;
        /// <summary>
        /// Element under which writes add children and under which reads look up children by name.
        /// </summary>
        private XmlNode fNode;
        /// <summary>
        /// Document used to create every node and attribute; set only by SetCurrentNode.
        /// </summary>
        private XmlDocument fDocument;
        /// <summary>
        /// Next id for multi-ref nodes. It starts at 0, grows by one for each GetReferenceNode call
        /// and is never reset here, so ids stay unique for the life of this serializer.
        /// </summary>
        private int fRefCounter;
        /// <summary>
        /// When not null, ReadCurrentNode returns this node and ignores the name. Array reads set
        /// it for each element, and ReadComplex and BeginReadObject clear it while members are
        /// read.
        /// </summary>
        private XmlNode lCurrentArrayNode;

        /// <summary>
        /// Prefix given to new elements by WriteCurrentNode; SetCurrentNamespace sets it to "v1",
        /// "v2" and so on.
        /// </summary>
        private string fPrefix;
        private string fCurrentNamespace;
        /// <summary>
        /// Namespaces in the order they were first set; the namespace at index i is given prefix
        /// v(i+1).
        /// </summary>
        private List<string> fPrefixMap;

        /// <summary>
        /// The setter stores the prefix as it is and adds no namespace declaration, unlike setting
        /// CurrentNamespace.
        /// </summary>
        public string Prefix {
            get {
                return fPrefix;
            }
            set {
                fPrefix = value;
            }
        }

        /// <summary>
        /// Setting this goes through SetCurrentNamespace, which also picks the prefix and may
        /// declare it on the root element.
        /// </summary>
        public string CurrentNamespace {
            get {
                return fCurrentNamespace;
            }
            set {
                SetCurrentNamespace(value);
            }
        }

        /// <summary>
        /// Static, so every instance shares it. Each enum type gets one entry on first use, and
        /// entries are never removed here.
        /// </summary>
        private static IDictionary<Type, SoapEnumNamesCacheEntry> fSoapEnumNamesCache = new Dictionary<Type, SoapEnumNamesCacheEntry>();

        /// <summary>
        /// Builds the entry the first time a type is asked for, then returns the same entry on
        /// every later call.
        /// </summary>
        private static SoapEnumNamesCacheEntry GetSoapEnumNamesCacheEntry(Type aEnumType) {
            if (!fSoapEnumNamesCache.ContainsKey(aEnumType)) {
                fSoapEnumNamesCache.Add(aEnumType, new SoapEnumNamesCacheEntry(aEnumType));
            }
            return fSoapEnumNamesCache[aEnumType];
        }

        private static String EncodeEnumElementName(Type aEnumType, String aRodlName) {
            return GetSoapEnumNamesCacheEntry(aEnumType).Encode(aRodlName);
        }

        private static String DecodeEnumElementName(Type aEnumType, String aSoapName) {
            return GetSoapEnumNamesCacheEntry(aEnumType).Decode(aSoapName);
        }

        /// <summary>
        /// fNode and fDocument stay null until SetCurrentNode is called, so writing before that
        /// fails.
        /// </summary>
        public SoapSerializer(SoapMessage aOwner)
            : base() {
            fOwner = aOwner;

            fPrefixMap = new List<string>();
        }

        /// <summary>
        /// fDocument is taken from the node's OwnerDocument, so later nodes are created in the same
        /// document as the target element.
        /// </summary>
        public void SetCurrentNode(XmlNode aNode) {
            fNode = aNode;
            fDocument = aNode.OwnerDocument;
        }

        /// <summary>
        /// An empty string is ignored and keeps the earlier namespace and prefix. A new namespace
        /// is appended to fPrefixMap and declared as xmlns:vN on the document element, but only
        /// when fNode is set and the document has a root. A namespace registered before
        /// SetCurrentNode gets its prefix without a declaration, and setting it again later adds
        /// none, because it is already in the map. Example: "urn:a" first gives v1, "urn:b" then
        /// gives v2, and "urn:a" again gives v1 with no new attribute.
        /// </summary>
        private void SetCurrentNamespace(string aValue) {
            if (aValue != "") {
                fCurrentNamespace = aValue;
                int lIndex = fPrefixMap.IndexOf(aValue);
                if (lIndex == -1) {
                    fPrefixMap.Add(aValue);
                    // The new entry is last, so this lookup gives Count - 1.
                    lIndex = fPrefixMap.IndexOf(aValue);
                    if (fNode != null) {
                        XmlNode lX = fNode.OwnerDocument.DocumentElement;
                        if (lX != null) {
                            XmlAttribute lAttr;
                            lAttr = fDocument.CreateAttribute(String.Format("xmlns:v{0}", lIndex + 1));
                            lAttr.Value = aValue;

                            lX.Attributes.Append(lAttr);
                        }
                    }
                }

                // Runs for both new and known namespaces, so switching back to an earlier
                // namespace restores its prefix.
                fPrefix = String.Format("v{0}", lIndex + 1);
            }
        }

        /// <summary>
        /// Scans the struct's attribute name and value pairs. A value of exactly "1" means true and
        /// anything else means false, and a later pair with the same name overrides an earlier one.
        /// A null struct gives false for both outputs.
        /// </summary>
        private static void IsAnonymous(ComplexType aStruct, out bool aAnonymous, out bool aNillable) {
            aAnonymous = false;
            aNillable = false;

            if (aStruct == null) {
                return;
            }

            for (int index = 0; index < aStruct.GetAttributeCount(); index++) {
                if (aStruct.GetAttributeName(index).Equals("Anonymous")) {
                    aAnonymous = aStruct.GetAttributeValue(index).Equals("1");
                } else if (aStruct.GetAttributeName(index).Equals("Nillable")) {
                    aNillable = aStruct.GetAttributeValue(index).Equals("1");
                }
            }
        }

        /// <summary>
        /// Maps a CLR type to the type name written in arrayType attributes and, after stripping
        /// the part before the colon, to array element names. The listed types map to xsd names,
        /// and a null type gives "null". An array type gives "array". Any other type gives "ro:"
        /// plus the last dot-separated part of lOptionalName or of the type name. Example:
        /// lOptionalName "Lib.Order" gives "ro:Order", and typeof(Int32) gives "xsd:int" whatever
        /// lOptionalName is.
        /// </summary>
        private static String GetSoapType(Type iType, String lOptionalName) {
            if (iType == null) {
                return "null";
            }
            if (iType == typeof(String)) {
                return "xsd:string";
            }
            if (iType == typeof(Int32)) {
                return "xsd:int";
            }
            if (iType == typeof(Int64)) {
                return "xsd:long";
            }
            if (iType == typeof(Boolean)) {
                return "xsd:boolean";
            }
            if (iType == typeof(DateTime)) {
                return "xsd:dateTime";
            }
            if (iType == typeof(XsDateTime)) {
                return "xsd:dateTime";
            }
            if (iType == typeof(Double)) {
                return "xsd:double";
            }
            if (iType == typeof(Decimal)) {
                return "xsd:decimal";
            }
            if (iType == typeof(Binary)) {
                return "xsd:base64Binary";
            }
            if (iType == typeof(Object)) {
                return "xsd:object";
            }
            if (iType.IsArray) {
                return "array";
            }
            return String.Concat("ro:", RemoveNamespace(lOptionalName ?? iType.Name));
        }

        /// <summary>
        /// Looks up an attribute whose full name is "nil". StrToBool is called with default 1, so
        /// any value other than "0" or "false" counts as nil. For example, "yes" is read as nil.
        /// </summary>
        private static Boolean TagIsNil(XmlNode aNode) {
            XmlAttribute lAttr;
            if (aNode.Attributes == null) {
                return false;
            }
            lAttr = aNode.Attributes["nil"];
            if (lAttr == null) {
                return false;
            }
            return StrToBool(lAttr.Value, 1);
        }

        /// <summary>
        /// A text with no zone returns Int32.MaxValue as its offset and is returned exactly as
        /// parsed. "Z" gives offset 0, so the result is still shifted by the local offset.
        /// </summary>
        public static DateTime StrToSOAPDateTime(String s) {
            int lOffset;
            DateTime lResult = StrToSOAPDateTime(s, out lOffset);
            if (lOffset != Int32.MaxValue) {
                try {
                    // The shift is the local offset minus the wire offset, in minutes. With a wire
                    // offset of +60 and a local offset of +120 the result moves by +60 minutes.
                    // The empty catch keeps the unshifted value when the shift would pass
                    // DateTime.MinValue or MaxValue.
                    lResult = lResult.AddMinutes(XsDateTime.LocalOffset() - lOffset);
                } catch {
                }
            }
            return lResult;
        }

        /// <summary>
        /// Builds a DateTime from fixed character positions and reports the zone offset in minutes,
        /// or Int32.MaxValue when there is none. Any failed parse or out-of-range substring is
        /// caught and rethrown as SoapException "Invalid SOAP date", and so is an invalid date or
        /// time.
        /// </summary>
        public static DateTime StrToSOAPDateTime(String s, out int lOffset) {
            int hour = 0;
            int min = 0;
            int sec = 0;
            double msec = 0;
            int year = 1;
            int month = 1;
            int day = 1;
            int offmin = 0;
            lOffset = Int32.MaxValue;

            try {
                // Time-only branch: text shorter than 10 characters, text with no '-', or text
                // whose first '-' is at index 8, as in "12:30:45-05:00". Here hours are read from
                // characters 0-1, minutes from 3-4 and seconds from 6-7.
                if (s.Length < 10 || s.IndexOf('-') == -1 || s.IndexOf('-') == 8) {
                    hour = int.Parse(s.Substring(0, 2));
                    min = int.Parse(s.Substring(3, 2));
                    sec = int.Parse(s.Substring(6, 2));

                    // In time-only text a zone right after the seconds empties s, so the zone is
                    // dropped and lOffset stays MaxValue. Otherwise exactly three fraction digits
                    // are read: "12:30:45.250" gives 0.25 seconds. s is left whole here, so its
                    // first character is a digit and no offset is parsed below.
                    if (s.Length > 10) {
                        if ((s[8] == '+') || (s[8] == '-') || (s[8] == 'z') || (s[8] == 'Z')) {
                            s = "";
                        } else {
                            msec = Double.Parse("0." + s.Substring(9, 3), CultureInfo.InvariantCulture);
                        }
                    }
                } else {
                    // Date branch: the year is read from characters 0-3, the month from 5-6 and
                    // the day from 8-9. The hour comes from 11-12, the minute from 14-15 and the
                    // second from 17-18, each only when the text is long enough.
                    year = int.Parse(s.Substring(0, 4));
                    month = int.Parse(s.Substring(5, 2));
                    day = int.Parse(s.Substring(8, 2));

                    if (s.Length > 11) {
                        // A zone mark right after the date empties s, so the time stays at
                        // midnight and the zone is dropped.
                        if ((s[10] == '+') || (s[10] == '-') || (s[10] == 'z') || (s[10] == 'Z')) {
                            s = "";
                        } else {
                            hour = int.Parse(s.Substring(11, 2));
                            if (s.Length > 14) {
                                min = int.Parse(s.Substring(14, 2));
                                if (s.Length > 17) {
                                    sec = int.Parse(s.Substring(17, 2));
                                    // careful: this is not part of the official ISO 8601 format, but rather a vestigal
                                    // leftover of a non-ISO implementation
                                    // don't 'fix' this to a wrong implementation w/o first testing against other products
                                    if (s.Length > 21 && s[19] == '.') {
                                        // Fraction digits run from index 20 up to the first zone
                                        // or separator character. Example: a tail ".789+01:00"
                                        // after the seconds gives 0.789 seconds and leaves s as
                                        // "+01:00".
                                        int end = s.IndexOfAny(new char[] { '+', '-', 'z', '.', ':', 'Z' }, 20);
                                        if (end == -1) {
                                            msec = Double.Parse("0." + s.Substring(20), CultureInfo.InvariantCulture);
                                            s = "";
                                        } else {
                                            msec = Double.Parse("0." + s.Substring(20, end - 20), CultureInfo.InvariantCulture);
                                            s = s.Substring(end);
                                        }
                                    } else {
                                        // Leaves whatever follows the seconds, such as "Z" or
                                        // "+02:00", for the zone checks below.
                                        s = s.Substring(19);
                                    }
                                }
                            }
                        }
                    }
                }

                // After parsing, s holds only the zone part, or is empty, or still starts with a
                // digit when the text was too short to trim. Only a leading z, Z, + or - sets
                // lOffset.
                if (s.Length > 0) {
                    if (s[0] == 'z' || s[0] == 'Z') {
                        lOffset = 0;
                    }
                }

                if (s.Length > 0) {
                    if (s[0] == '+' || s[0] == '-') {
                        int pos = s.IndexOf(':');
                        if (pos > 0) {
                            // With a colon the offset is hours times 60 plus minutes: "+05:30"
                            // gives 330. Without a colon the digits are taken as minutes as
                            // written: "+90" gives 90.
                            offmin = int.Parse(s.Substring(1, pos - 1)) * 60 + int.Parse(s.Substring(pos + 1));
                        } else {
                            offmin = int.Parse(s.Substring(1));
                        }
                        if (s[0] == '-') {
                            offmin = -offmin;
                        }
                        lOffset = offmin;
                    }
                }

                // Milliseconds are passed as 0 and the fraction is then added as seconds, so
                // digits beyond three are kept as far as AddSeconds keeps them.
                DateTime dt = new DateTime(year, month, day, hour, min, sec, 0);
                if (msec != 0) {
                    dt = dt.AddSeconds(msec);
                }
                return dt;
            } catch {
                throw new SoapException("Invalid SOAP date");
            }
        }

        /// <summary>
        /// Each separator is quoted as a literal, so the output does not depend on culture. The
        /// pattern has no zone suffix.
        /// </summary>
        static string DateFormat = "yyyy'-'MM'-'dd'T'HH':'mm':'ss";

        /// <summary>
        /// Adds ".fff" only when milliseconds are not zero, so whole-second values have no
        /// fraction. DateTime.Kind is ignored and no offset is written.
        /// </summary>
        public static string SOAPDateTimeToStr(DateTime d) {
            var lFormat = d.Millisecond == 0 ? DateFormat : DateFormat + ".fff";
            return d.ToString(lFormat, DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Matches are case-sensitive: only "1", "true", "0" and "false" are recognized. For any
        /// other text, aDefault 0 gives false and 1 gives true, and any other default throws.
        /// ReadBoolean passes -1, so it rejects "True".
        /// </summary>
        public static Boolean StrToBool(String s, int aDefault) {
            if (s == "1" || s == "true") {
                return true;
            } else if (s == "0" || s == "false") {
                return false;
            } else if (aDefault == 0) {
                return false;
            } else if (aDefault == 1) {
                return true;
            } else {
                throw new Exception("\"" + s + "\" is not a valid boolean value");
            }
        }

        /// <summary>
        /// Keeps the text after the last dot: "A.B.C" gives "C", and text without a dot is returned
        /// as it is.
        /// </summary>
        public static String RemoveNamespace(String s) {
            int lPos = s.LastIndexOf('.');
            if (lPos == -1) {
                return s;
            } else {
                return s.Substring(lPos + 1);
            }
        }

        /// <summary>
        /// Matches LocalName only, so the prefix and namespace are ignored, and returns the first
        /// matching child or null.
        /// </summary>
        internal static XmlNode GetNodeByLocalName(XmlNode aNode, String aName) {
            for (int i = 0; i < aNode.ChildNodes.Count; i++) {
                if (aNode.ChildNodes[i].LocalName == aName) {
                    return aNode.ChildNodes[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Writes a placeholder under fNode whose href is "#" plus the next counter value. It also
        /// appends the real element, named aClassName in the ro prefix and namespace "urn:" plus
        /// LibraryName with the same id, to the owner's body. The body element is returned, so the
        /// caller writes the value's content there. Example: with the counter at 0 this writes
        /// aName with href="#0" and a body element with id="0", then moves the counter to 1.
        /// </summary>
        private XmlNode GetReferenceNode(String aName, String aClassName) {
            XmlNode result = fDocument.CreateElement(aName);
            fNode.AppendChild(result);

            int id = fRefCounter;
            fRefCounter++;

            XmlAttribute lAttr;
            lAttr = fDocument.CreateAttribute("href");
            lAttr.Value = "#" + id.ToString();
            result.Attributes.Append(lAttr);

            // add local declaration node
            XmlNode node = fDocument.CreateElement("ro", aClassName, "urn:" + fOwner.LibraryName);
            lAttr = fDocument.CreateAttribute("id");
            lAttr.Value = id.ToString();
            node.Attributes.Append(lAttr);
            fOwner.BodyNode.AppendChild(node);

            return node;
        }

        /// <summary>
        /// True only when there is an owner and its options include the StrictOrder flag.
        /// </summary>
        public override bool RecordStrictOrder {
            get {
                return ((fOwner != null) && ((fOwner.SerializationOptions & SoapSerializationOptions.StrictOrder) == SoapSerializationOptions.StrictOrder));
            }
        }

        /// <summary>
        /// A node counts as a reference when it has an href attribute whose value starts with '#'.
        /// </summary>
        private bool IsReferenceNode(XmlNode aNode) {
            if (aNode == null) {
                return false;
            }
            XmlAttribute lAttr;
            lAttr = aNode.Attributes["href"];
            return (lAttr != null) && lAttr.Value.StartsWith("#");
        }

        /// <summary>
        /// Resolves an href placeholder to its target. The search looks in the body's children,
        /// then in aNode's own children, then in aNode's siblings. Each later search runs only when
        /// the earlier ones found nothing. None of the loops breaks, so the last match in a list
        /// wins. A missing or nil target returns null, and a node that is not a reference comes
        /// back unchanged.
        /// </summary>
        private XmlNode CheckForReferenceNode(XmlNode aNode) {
            if (aNode == null) {
                return null;
            }

            XmlAttribute lAttr;
            lAttr = aNode.Attributes["href"];
            if ((lAttr != null) && lAttr.Value.StartsWith("#")) {
                XmlNode lTmp = null;
                String lId = lAttr.Value.Substring(1);

                if (fOwner.BodyNode != null) {
                    for (int i = 0; i < fOwner.BodyNode.ChildNodes.Count; i++) {
                        XmlNode node = fOwner.BodyNode.ChildNodes[i];
                        if ((node.Attributes["id"] != null) && (node.Attributes["id"].Value == lId)) {
                            lTmp = node;
                        }
                    }
                }

                if (lTmp == null) {
                    for (int i = 0; i < aNode.ChildNodes.Count; i++) {
                        XmlNode node = aNode.ChildNodes[i];
                        if ((node.Attributes["id"] != null) && (node.Attributes["id"].Value == lId)) {
                            lTmp = node;
                        }
                    }

                    XmlNode lParent = aNode.ParentNode;
                    if ((lTmp == null) && (lParent != null)) {
                        for (int i = 0; i < lParent.ChildNodes.Count; i++) {
                            XmlNode node = lParent.ChildNodes[i];
                            if ((node.Attributes["id"] != null) && (node.Attributes["id"].Value == lId)) {
                                lTmp = node;
                            }
                        }
                    }
                }

                if ((lTmp == null) || TagIsNil(lTmp)) {
                    return null;
                } else {
                    aNode = lTmp;
                }
            }
            return aNode;
        }

        /// <summary>
        /// Resolves the node to read for a name. Inside an array read, lCurrentArrayNode is
        /// returned whatever the name is.
        /// </summary>
        private XmlNode ReadCurrentNode(String aName) {
            if (lCurrentArrayNode != null) {
                return lCurrentArrayNode;
            }

            aName = SoapMessage.RemoveROPrefix(aName);
            XmlNode lResult = fNode;

            // A '#' name selects an attribute of fNode, which is returned as it is.
            if (aName.StartsWith("#")) {
                return fNode.Attributes[aName.Substring(1)];
            }

            // Follows a chain of href links from fNode, so members of a value written by
            // GetReferenceNode are looked up in its body element.
            while (IsReferenceNode(lResult)) {
                lResult = CheckForReferenceNode(lResult);
            }

            return GetNodeByLocalName(lResult, aName);
        }

        /// <summary>
        /// A name starting with '#' creates an empty attribute on fNode, and the caller fills it
        /// through InnerText. Any other name creates a child element, in fCurrentNamespace when a
        /// prefix is set. An xsi:type attribute is added unless the owner's options include
        /// OmitTypeInformation or aType is null. Callers pass null when writing nil markers.
        /// </summary>
        private XmlNode WriteCurrentNode(String aName, String aType) {
            String lName = SoapMessage.RemoveROPrefix(aName);

            if (lName.StartsWith("#")) {
                XmlAttribute lAttr = fDocument.CreateAttribute(lName.Substring(1));
                fNode.Attributes.Append(lAttr);
                return lAttr;
            } else {
                XmlNode result = null;
                if (fPrefix != "") {
                    result = fDocument.CreateElement(fPrefix, lName, fCurrentNamespace);
                } else {
                    result = fDocument.CreateElement(lName);
                }
                fNode.AppendChild(result);

                if (((fOwner.SerializationOptions & SoapSerializationOptions.OmitTypeInformation) == 0) && (aType != null)) {
                    XmlAttribute lAttr;
                    lAttr = fDocument.CreateAttribute("xsi", "type", "http://www.w3.org/2001/XMLSchema-instance");
                    lAttr.Value = aType;
                    result.Attributes.Append(lAttr);
                }
                return result;
            }
        }

        /// <summary>
        /// A missing or nil element gives null. Otherwise the element text is decoded as base64,
        /// and Convert throws FormatException on malformed text.
        /// </summary>
        public override Binary ReadBinary(String iName) {
            XmlNode lNode = ReadCurrentNode(iName);
            if ((lNode == null) || TagIsNil(lNode)) {
                return null;
            }
            Binary lBinary = new Binary(Convert.FromBase64String(lNode.InnerText));
            return lBinary;
        }

        /// <summary>
        /// A null stream writes an untyped element with nil="true". Otherwise
        /// StreamHelpers.StreamToBuffer reads the stream into a buffer, which is written as base64
        /// text.
        /// </summary>
        public override void WriteBinary(String iName, Stream iValue) {
            if (iValue != null) {
                XmlNode lNode = WriteCurrentNode(iName, "xsd:base64Binary");
                Byte[] lData = StreamHelpers.StreamToBuffer(iValue);
                lNode.InnerText = Convert.ToBase64String(lData);
            } else {
                XmlNode lNode = WriteCurrentNode(iName, null);
                XmlAttribute lAttr;
                lAttr = fDocument.CreateAttribute("nil");
                lAttr.Value = "true";
                lNode.Attributes.Append(lAttr);
            }
        }

        /// <summary>
        /// Unlike the string readers, a missing or nil element throws here. Because the default
        /// passed is -1, text other than the four boolean words also throws.
        /// </summary>
        public override Boolean ReadBoolean(String iName) {
            XmlNode lNode = ReadCurrentNode(iName);
            if ((lNode == null) || TagIsNil(lNode)) {
                throw new Exception("value cannot be null for \"" + iName + "\"");
            }
            return StrToBool(lNode.InnerText, -1);
        }

        public override void WriteBoolean(String iName, Boolean iValue) {
            XmlNode lNode = WriteCurrentNode(iName, "xsd:boolean");
            lNode.InnerText = iValue ? "true" : "false";
        }

        /// <summary>
        /// Currency uses the same text and xsd:decimal type as Decimal, so both read and write the
        /// same way.
        /// </summary>
        public override Decimal ReadCurrency(String iName) {
            return ReadDecimal(iName);
        }

        public override void WriteCurrency(String iName, Decimal iValue) {
            WriteDecimal(iName, iValue);
        }

        /// <summary>
        /// A missing or nil element throws. When the text has a zone, StrToSOAPDateTime(s) shifts
        /// the result to local time, and text without a zone is returned as written.
        /// </summary>
        public override DateTime ReadDateTime(String iName) {
            XmlNode lNode = ReadCurrentNode(iName);
            if ((lNode == null) || TagIsNil(lNode)) {
                throw new Exception("value cannot be null for \"" + iName + "\"");
            }
            String lValue = lNode.InnerText;
            return StrToSOAPDateTime(lValue);
        }

        /// <summary>
        /// Writes no zone, so reading the text back returns the same wall-clock value without any
        /// shift.
        /// </summary>
        public override void WriteDateTime(String iName, DateTime iValue) {
            XmlNode lNode = WriteCurrentNode(iName, "xsd:dateTime");
            lNode.InnerText = SOAPDateTimeToStr(iValue);
        }

        /// <summary>
        /// Keeps the wire offset next to the unshifted value instead of converting to local time. A
        /// missing or nil element gives null, and an offset of Int32.MaxValue means the text had no
        /// zone.
        /// </summary>
        public XsDateTime ReadXsDateTime(String iName) {
            XmlNode lNode = ReadCurrentNode(iName);
            if ((lNode == null) || TagIsNil(lNode)) {
                return null;
            }
            String lValue = lNode.InnerText;
            Int32 lOffset;
            DateTime lDate = StrToSOAPDateTime(lValue, out lOffset);
            return new XsDateTime(lDate, lOffset);
        }

        /// <summary>
        /// Null writes an untyped element with nil="true". Offset 0 appends "Z", and Int32.MaxValue
        /// appends nothing. Any other offset appends a sign and hh:mm: -330 gives "-05:30" and 90
        /// gives "+01:30".
        /// </summary>
        public void WriteXsDateTime(String iName, XsDateTime iValue) {
            if (iValue == null) {
                XmlNode lNode = WriteCurrentNode(iName, null);
                XmlAttribute lAttr;
                lAttr = fDocument.CreateAttribute("nil");
                lAttr.Value = "true";
                lNode.Attributes.Append(lAttr);
            } else {
                XmlNode lNode = WriteCurrentNode(iName, "xsd:dateTime");
                String lValue = SOAPDateTimeToStr(iValue.DateTime);

                Int32 lOffset = iValue.TimeZoneOffset;
                if (lOffset == 0) {
                    lValue += "Z";
                } else if (lOffset != Int32.MaxValue) {
                    if (lOffset < 0) {
                        lValue += "-";
                        lOffset = -lOffset;
                    } else {
                        lValue += "+";
                    }
                    lValue += String.Format("{0:00}:{1:00}", lOffset / 60, lOffset % 60);
                }

                lNode.InnerText = lValue;
            }
        }

        /// <summary>
        /// NumberStyles.Float with the invariant culture accepts a sign, a '.' decimal point and an
        /// exponent: "1.5E2" reads as 150. A missing or nil element throws.
        /// </summary>
        public override decimal ReadDecimal(String aName) {
            XmlNode lNode = ReadCurrentNode(aName);
            if ((lNode == null) || TagIsNil(lNode)) {
                throw new Exception("value cannot be null for \"" + aName + "\"");
            }
            return decimal.Parse(lNode.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The invariant culture keeps '.' as the decimal point, matching ReadDecimal.
        /// </summary>
        public override void WriteDecimal(String aName, decimal aValue) {
            XmlNode lNode = WriteCurrentNode(aName, "xsd:decimal");
            lNode.InnerText = aValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parsed with the invariant culture, so the text must use '.' as the decimal point. A
        /// missing or nil element throws.
        /// </summary>
        public override double ReadDouble(String aName) {
            XmlNode lNode = ReadCurrentNode(aName);
            if ((lNode == null) || TagIsNil(lNode)) {
                throw new Exception("value cannot be null for \"" + aName + "\"");
            }
            return Double.Parse(lNode.InnerText, CultureInfo.InvariantCulture);
        }

        public override void WriteDouble(String aName, Double aValue) {
            XmlNode lNode = WriteCurrentNode(aName, "xsd:double");
            lNode.InnerText = aValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The wire name is mapped back to a field name through the cache and then parsed ignoring
        /// case. A name that matches no member makes Enum.Parse throw ArgumentException.
        /// </summary>
        public override Enum ReadEnum(String iName, Type iType) {
            XmlNode lNode = ReadCurrentNode(iName);
            if ((lNode == null) || TagIsNil(lNode)) {
                throw new Exception("value cannot be null for \"" + iName + "\"");
            }
            return (Enum)Enum.Parse(iType, DecodeEnumElementName(iType, lNode.InnerText), true);
        }

        /// <summary>
        /// The raw element text becomes StringValue with no name mapping. A missing or nil element
        /// throws.
        /// </summary>
        public override ICustomEnum ReadCustomEnum(String iName) {
            XmlNode lNode = ReadCurrentNode(iName);
            if ((lNode == null) || TagIsNil(lNode)) {
                throw new Exception("value cannot be null for \"" + iName + "\"");
            }
            ICustomEnum result = TypeFactory.CreateEnum();
            result.StringValue = lNode.InnerText;
            return result;
        }

        /// <summary>
        /// The type attribute is "ro:" plus the enum's type name. The text is the wire name for
        /// iValue.ToString(), and a flags combination such as "A, B" has no entry, so it is written
        /// unchanged.
        /// </summary>
        public override void WriteEnum(String iName, Enum iValue) {
            XmlNode lNode = WriteCurrentNode(iName, "ro:" + SoapSerializer.RemoveNamespace(iValue.GetType().Name));
            lNode.InnerText = EncodeEnumElementName(iValue.GetType(), iValue.ToString());
        }

        /// <summary>
        /// Null writes an untyped element with nil="true". Otherwise the type comes from the
        /// value's TypeName and the text is StringValue as it is.
        /// </summary>
        public override void WriteCustomEnum(String iName, ICustomEnum iValue) {
            if (iValue == null) {
                XmlNode lNode = WriteCurrentNode(iName, null);
                XmlAttribute lAttr;
                lAttr = fDocument.CreateAttribute("nil");
                lAttr.Value = "true";
                lNode.Attributes.Append(lAttr);
            } else {
                XmlNode lNode = WriteCurrentNode(iName, "ro:" + SoapSerializer.RemoveNamespace(iValue.TypeName));
                lNode.InnerText = iValue.StringValue;
            }
        }

        /// <summary>
        /// A missing or nil element gives a null string, and new Guid(null) throws
        /// ArgumentNullException.
        /// </summary>
        public override Guid ReadGuid(String iName) {
            String lValue = ReadWideString(iName);
            return new Guid(lValue);
        }

        /// <summary>
        /// Format "D" gives 32 hex digits in hyphenated groups with no braces.
        /// </summary>
        public override void WriteGuid(String iName, Guid iValue) {
            WriteWideString(iName, iValue.ToString("D"));
        }

        /// <summary>
        /// A missing or nil element throws. The text is parsed with the invariant culture, and a
        /// value outside Int32 throws OverflowException.
        /// </summary>
        public override Int32 ReadInt32(String iName) {
            XmlNode lNode = ReadCurrentNode(iName);
            if ((lNode == null) || TagIsNil(lNode)) {
                throw new Exception("value cannot be null for \"" + iName + "\"");
            }
            return int.Parse(lNode.InnerText, CultureInfo.InvariantCulture);
        }

        public override void WriteInt32(String iName, Int32 iValue) {
            XmlNode lNode = WriteCurrentNode(iName, "xsd:int");
            lNode.InnerText = iValue.ToString();
        }

        /// <summary>
        /// Uses the same rules as ReadInt32, but over the Int64 range.
        /// </summary>
        public override Int64 ReadInt64(String iName) {
            XmlNode lNode = ReadCurrentNode(iName);
            if ((lNode == null) || TagIsNil(lNode)) {
                throw new Exception("value cannot be null for \"" + iName + "\"");
            }
            return long.Parse(lNode.InnerText, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public override void WriteInt64(String iName, Int64 iValue) {
            XmlNode lNode = WriteCurrentNode(iName, "xsd:long");
            lNode.InnerText = iValue.ToString();
        }

        /// <summary>
        /// A missing element and a nil element both give null. An element with no content gives an
        /// empty string.
        /// </summary>
        public override string ReadAnsiString(String iName) {
            XmlNode lNode = ReadCurrentNode(iName);
            if (lNode != null) {
                if (TagIsNil(lNode)) {
                    return null;
                }
                String lResult = lNode.InnerText;
                return lResult;
            } else {
                return null;
            }
        }

        /// <summary>
        /// No nil marker is written here, whatever iValue is.
        /// </summary>
        public override void WriteAnsiString(String iName, String iValue) {
            XmlNode lNode = WriteCurrentNode(iName, "xsd:string");
            lNode.InnerText = iValue;
        }

        /// <summary>
        /// Works the same way as ReadAnsiString; only the method called differs.
        /// </summary>
        public override string ReadUtf8String(String iName) {
            XmlNode lNode = ReadCurrentNode(iName);
            if (lNode != null) {
                if (TagIsNil(lNode)) {
                    return null;
                }
                String lResult = lNode.InnerText;
                return lResult;
            } else {
                return null;
            }
        }

        public override void WriteUtf8String(String iName, String iValue) {
            XmlNode lNode = WriteCurrentNode(iName, "xsd:string");
            lNode.InnerText = iValue;
        }

        /// <summary>
        /// ReadGuid and ReadVariant also use this reader for their text.
        /// </summary>
        public override string ReadWideString(String iName) {
            XmlNode lNode = ReadCurrentNode(iName);
            if (lNode != null) {
                if (TagIsNil(lNode)) {
                    return null;
                }
                String lResult = lNode.InnerText;
                return lResult;
            } else {
                return null;
            }
        }

        public override void WriteWideString(String iName, String iValue) {
            XmlNode lNode = WriteCurrentNode(iName, "xsd:string");
            lNode.InnerText = iValue;
        }

        /// <summary>
        /// With the EncodedXml option the element text is parsed as a separate document and its
        /// root is returned; empty or missing text gives null. XmlResolver is null, so no external
        /// entities or DTDs are fetched. Without the option the element's first child is returned,
        /// and xsi:null="1" gives null.
        /// </summary>
        public override XmlNode ReadXml(string iName) {
            if ((fOwner.SerializationOptions & (SoapSerializationOptions.EncodedXml)) != 0) {
                String s = ReadWideString(iName);
                if ((s == null) || (s.Length == 0)) {
                    return null;
                }
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(s);
                return doc.DocumentElement;
            } else {
                XmlNode lNode = ReadCurrentNode(iName);
                if ((lNode == null) || ((lNode.Attributes["xsi:null"] != null) && (lNode.Attributes["xsi:null"].Value == "1"))) {
                    return null;
                }
                return lNode.FirstChild;
            }
        }

        /// <summary>
        /// With EncodedXml the node's OuterXml is stored as string text. Otherwise the node is
        /// deep-copied through ImportNode, because a node from another document cannot be appended
        /// directly.
        /// </summary>
        public override void WriteXml(string iName, XmlNode iValue) {
            if ((fOwner.SerializationOptions & (SoapSerializationOptions.EncodedXml)) != 0) {
                WriteWideString(iName, (iValue == null) ? null : iValue.OuterXml);
            } else {
                XmlNode lNode = WriteCurrentNode(iName, null);

                if (iValue == null) {
                    XmlAttribute lAttr;
                    lAttr = fDocument.CreateAttribute("xsi:null");
                    lAttr.Value = "1";
                    lNode.Attributes.Append(lAttr);
                } else {
                    iValue = lNode.OwnerDocument.ImportNode(iValue, true);
                    lNode.AppendChild(iValue);
                }
            }
        }

        /// <summary>
        /// An attribute node returns its raw string value. A nil element, or xsi:null or xsi:empty
        /// set true, gives null. Otherwise the local part of xsi:type chooses a typed reader, with
        /// string as the default, and that reader looks the name up again. For example, xsi:type
        /// "xsd:unsignedInt" is read as Int32, so values above Int32.MaxValue throw. Unknown types
        /// throw SoapException.
        /// </summary>
        public override Object ReadVariant(String iName) {
            XmlNode lNode = ReadCurrentNode(iName);
            if ((lNode == null) || TagIsNil(lNode)) {
                return null;
            }
            if (lNode.NodeType == XmlNodeType.Attribute) {
                return lNode.Value;
            }
            XmlAttribute lAttr;
            lAttr = lNode.Attributes["xsi:null"];
            if ((lAttr != null) && StrToBool(lAttr.Value, 1)) {
                return null;
            }
            lAttr = lNode.Attributes["xsi:empty"];
            if ((lAttr != null) && StrToBool(lAttr.Value, 1)) {
                return null;
            }

            lAttr = lNode.Attributes["xsi:type"];
            String lType = (lAttr != null) ? lAttr.Value : "xsd:string";
            if (lType.LastIndexOf(':') != -1) {
                lType = lType.Substring(lType.LastIndexOf(':') + 1);
            }

            switch (lType) {
                case "string": return ReadWideString(iName);
                case "double":
                case "float": return ReadDouble(iName);
                case "unsignedInt":
                case "int":
                case "unsignedShort":
                case "short":
                case "unsignedByte":
                case "byte": return ReadInt32(iName);
                case "boolean": return ReadBoolean(iName);
                case "time":
                case "date":
                case "dateTime": return ReadDateTime(iName);
                case "guid": return ReadGuid(iName);
                case "long": return ReadInt64(iName);
                case "decimal": return ReadDecimal(iName);
                default: throw new SoapException("Variant type \"" + lType + "\" not supported for \"" + iName + "\"");
            }
        }

        /// <summary>
        /// Null writes an untyped element with xsi:null="1", which ReadVariant reads back as null.
        /// Other values are sent to the typed writer that matches their variant code, and any code
        /// without a case throws VariantException.
        /// </summary>
        public override void WriteVariant(String iName, Object iValue) {
            if (iValue == null) {
                XmlNode lNode = WriteCurrentNode(iName, null);
                XmlAttribute lAttr;
                lAttr = fDocument.CreateAttribute("xsi:null");
                lAttr.Value = "1";
                lNode.Attributes.Append(lAttr);
            } else {
                Type lType = iValue.GetType();
                VariantHelpers.VariantCodes lVarCode = VariantHelpers.GetVariantCodeForType(lType);

                switch (lVarCode) {
                    case VariantHelpers.VariantCodes.varBoolean:
                        WriteBoolean(iName, (Boolean)iValue);
                        break;
                    case VariantHelpers.VariantCodes.varDateTime:
                        WriteDateTime(iName, (DateTime)iValue);
                        break;
                    case VariantHelpers.VariantCodes.varDecimal:
                        WriteDecimal(iName, (Decimal)iValue);
                        break;
                    case VariantHelpers.VariantCodes.varDouble:
                        WriteDouble(iName, (Double)iValue);
                        break;
                    case VariantHelpers.VariantCodes.varCurrency:
                        WriteCurrency(iName, (Decimal)iValue);
                        break;
                    case VariantHelpers.VariantCodes.varInt16:
                    case VariantHelpers.VariantCodes.varInt32:
                    case VariantHelpers.VariantCodes.varInt8:
                    case VariantHelpers.VariantCodes.varByte:
                    case VariantHelpers.VariantCodes.varWord:
                    case VariantHelpers.VariantCodes.varLongWord:
                        // These codes are converted to Int32, so each of these integer widths is
                        // written as an int.
                        WriteInt32(iName, Convert.ToInt32(iValue, CultureInfo.InvariantCulture));
                        break;
                    case VariantHelpers.VariantCodes.varInt64:
                        WriteInt64(iName, (Int64)iValue);
                        break;
                    // Both string codes are written as xsd:string; they differ only in which
                    // writer method is called.
                    case VariantHelpers.VariantCodes.varString:
                        WriteUtf8String(iName, (String)iValue);
                        break;
                    case VariantHelpers.VariantCodes.varDelphiString:
                        WriteAnsiString(iName, (String)iValue);
                        break;
                    case VariantHelpers.VariantCodes.varGuid:
                        WriteGuid(iName, (Guid)iValue);
                        break;
                    default: throw new VariantException(String.Format("Type {0} is not supported for variants.", lType.FullName));
                }
            }
        }

        /// <summary>
        /// A missing or nil element gives null. An href is resolved by searching the body and then
        /// the element's own children, without the sibling search that CheckForReferenceNode adds.
        /// Each child node then gives one array slot, filled by calling Read with lCurrentArrayNode
        /// pointing at that child.
        /// </summary>
        public override Array ReadArray(String iName, Type iType, StreamingFormat aFormat) {
            XmlNode lNode = ReadCurrentNode(iName);
            if ((lNode == null) || TagIsNil(lNode)) {
                return null;
            }

            XmlAttribute lAttr;
            lAttr = lNode.Attributes["href"];
            if ((lAttr != null) && lAttr.Value.StartsWith("#")) {
                XmlNode lTmp = null;
                String lId = lAttr.Value.Substring(1);
                for (int i = 0; i < fOwner.BodyNode.ChildNodes.Count; i++) {
                    XmlNode node = fOwner.BodyNode.ChildNodes[i];
                    if ((node.Attributes["id"] != null) && (node.Attributes["id"].Value == lId)) {
                        lTmp = node;
                    }
                }

                if (lTmp == null) {
                    for (int i = 0; i < lNode.ChildNodes.Count; i++) {
                        XmlNode node = lNode.ChildNodes[i];
                        if ((node.Attributes["id"] != null) && (node.Attributes["id"].Value == lId)) {
                            lTmp = node;
                        }
                    }
                }

                if ((lTmp == null) || TagIsNil(lTmp)) {
                    return null;
                }
                lNode = lTmp;
            }

            // The array length equals the child node count, so any child node counts as an
            // element.
            Array lResult = Array.CreateInstance(iType.GetElementType(), lNode.ChildNodes.Count);
            for (int i = 0; i < lResult.Length; i++) {
                // A nested array or complex read clears lCurrentArrayNode when it finishes, but
                // the loop sets it again for each element, so the outer read is not affected.
                lCurrentArrayNode = lNode.ChildNodes[i];
                lResult.SetValue(Read("", iType.GetElementType(), aFormat), i);
            }
            // Cleared so that later named reads under fNode use name lookup again.
            lCurrentArrayNode = null;

            return lResult;
        }

        /// <summary>
        /// Null writes a SOAP-ENC:Array element with nil="true". With MultiRefArrays the data goes
        /// into a body element named after the element type plus "Array", such as Int32Array, and
        /// an href placeholder is left under fNode. Unless type information is omitted, arrayType
        /// holds GetSoapType of the element type, for example "xsd:int", with no length.
        /// </summary>
        public override void WriteArray(String iName, Array iValue, StreamingFormat aFormat) {
            XmlNode lOldNode = fNode;

            if (iValue == null) {
                XmlNode lNode = WriteCurrentNode(iName, "SOAP-ENC:Array");
                XmlAttribute lAttr;
                lAttr = fDocument.CreateAttribute("nil");
                lAttr.Value = "true";
                lNode.Attributes.Append(lAttr);
            } else {
                Type lType = iValue.GetType().GetElementType();
                XmlNode lNode;
                if ((fOwner.SerializationOptions & SoapSerializationOptions.MultiRefArrays) != 0) {
                    lNode = GetReferenceNode(iName, RemoveNamespace(lType.Name) + "Array");
                } else {
                    lNode = WriteCurrentNode(iName, "SOAP-ENC:Array");
                }
                if ((fOwner.SerializationOptions & SoapSerializationOptions.OmitTypeInformation) == 0) {
                    XmlAttribute lAttr = fDocument.CreateAttribute("SOAP-ENC", "arrayType", "http://schemas.xmlsoap.org/soap/encoding/");
                    lAttr.Value = GetSoapType(iValue.GetType().GetElementType(), null);
                    lNode.Attributes.Append(lAttr);
                }

                // Elements are written under the array node, and fNode is restored to lOldNode at
                // the end.
                fNode = lNode;
                for (int i = 0; i < iValue.Length; i++) {
                    Object lObj = iValue.GetValue(i);
                    // The element name comes from the value's own type with the part before the
                    // colon removed: an Int32 gives "int" and a class Order gives "Order". A null
                    // element uses the declared element type, so an object[] slot gives "object".
                    String name = GetSoapType(lObj != null ? lObj.GetType() : lType, null);
                    if (name.IndexOf(':') != -1) {
                        name = name.Substring(name.IndexOf(':') + 1);
                    }
                    Write(name, lObj, lType, aFormat);
                }
            }

            fNode = lOldNode;
        }

        /// <summary>
        /// Same reference handling as ReadArray. An ICustomArrayType target is created by
        /// TypeFactory when one is set; otherwise iType is created with Activator. The element type
        /// then comes from iType's own generic argument, or from its base type's for a class
        /// derived from a generic list. BeforeReadArray and AfterReadArray bracket the element
        /// reads on custom arrays.
        /// </summary>
        public override IList ReadGenericArray(String iName, Type iType, StreamingFormat aFormat) {
            XmlNode lNode = ReadCurrentNode(iName);
            if ((lNode == null) || TagIsNil(lNode)) {
                return null;
            }

            XmlAttribute lAttr;
            lAttr = lNode.Attributes["href"];
            if ((lAttr != null) && lAttr.Value.StartsWith("#")) {
                XmlNode lTmp = null;
                String lId = lAttr.Value.Substring(1);
                for (int i = 0; i < fOwner.BodyNode.ChildNodes.Count; i++) {
                    XmlNode node = fOwner.BodyNode.ChildNodes[i];
                    if ((node.Attributes["id"] != null) && (node.Attributes["id"].Value == lId)) {
                        lTmp = node;
                    }
                }

                if (lTmp == null) {
                    for (int i = 0; i < lNode.ChildNodes.Count; i++) {
                        XmlNode node = lNode.ChildNodes[i];
                        if ((node.Attributes["id"] != null) && (node.Attributes["id"].Value == lId)) {
                            lTmp = node;
                        }
                    }
                }

                if ((lTmp == null) || TagIsNil(lTmp)) {
                    return null;
                }
                lNode = lTmp;
            }

            int lLength = lNode.ChildNodes.Count;
            IList lResult;
            Type elType;
            if (typeof(ICustomArrayType).IsAssignableFrom(iType) && (TypeFactory != null)) {
                lResult = TypeFactory.CreateArray();
                elType = ((ICustomArrayType)lResult).ElementType;
            } else {
                lResult = (IList)Activator.CreateInstance(iType);
                if (iType.IsGenericType) {
                    elType = iType.GetGenericArguments()[0];
                } else {
                    elType = iType.BaseType.GetGenericArguments()[0];
                }
            }

            ICustomArrayType lCustomResult = lResult as ICustomArrayType;
            if (lCustomResult != null) {
                lCustomResult.BeforeReadArray();
            }

            for (int i = 0; i < lLength; i++) {
                lCurrentArrayNode = lNode.ChildNodes[i];
                lResult.Add(Read(null, elType, aFormat));
            }

            if (lCustomResult != null) {
                lCustomResult.AfterReadArray();
            }

            lCurrentArrayNode = null;
            return lResult;
        }

        /// <summary>
        /// Null writes a nil SOAP-ENC:Array element. For custom arrays the element type and its
        /// name come from the array itself, and that name is used for both the multi-ref element
        /// name and the arrayType fallback. Example: ElementTypeName "Lib.Order" gives the body
        /// element OrderArray and arrayType "ro:Order", while a built-in element type keeps its xsd
        /// name.
        /// </summary>
        public override void WriteGenericArray(String iName, IList iValue, StreamingFormat aFormat) {
            XmlNode lOldNode = fNode;

            if (iValue == null) {
                XmlNode lNode = WriteCurrentNode(iName, "SOAP-ENC:Array");
                XmlAttribute lAttr;
                lAttr = fDocument.CreateAttribute("nil");
                lAttr.Value = "true";
                lNode.Attributes.Append(lAttr);
            } else {
                Type lType;
                String lTypeName;
                ICustomArrayType lCustomInput = iValue as ICustomArrayType;
                if (lCustomInput == null) {
                    lType = iValue.GetType();
                    if (lType.IsGenericType) {
                        lType = lType.GetGenericArguments()[0];
                    } else {
                        lType = lType.BaseType.GetGenericArguments()[0];
                    }

                    lTypeName = lType.Name;
                } else {
                    lType = lCustomInput.ElementType;
                    lTypeName = lCustomInput.ElementTypeName;
                }

                XmlNode lNode;
                if ((fOwner.SerializationOptions & SoapSerializationOptions.MultiRefArrays) != 0) {
                    lNode = GetReferenceNode(iName, RemoveNamespace(lTypeName) + "Array");
                } else {
                    lNode = WriteCurrentNode(iName, "SOAP-ENC:Array");
                }

                if ((fOwner.SerializationOptions & SoapSerializationOptions.OmitTypeInformation) == 0) {
                    XmlAttribute lAttr;
                    lAttr = fDocument.CreateAttribute("SOAP-ENC", "arrayType", "http://schemas.xmlsoap.org/soap/encoding/");

                    lAttr.Value = GetSoapType(lType, lTypeName);

                    lNode.Attributes.Append(lAttr);
                }

                fNode = lNode;

                ICustomArrayType lCustomResult = iValue as ICustomArrayType;
                if (lCustomResult != null) {
                    // Custom arrays get BeforeWriteArray and AfterWriteArray around the element
                    // writes, in the same way as the read path.
                    lCustomResult.BeforeWriteArray();
                }

                for (int i = 0; i < iValue.Count; i++) {
                    Object lObj = iValue[i];
                    string name = GetSoapType(lObj != null ? lObj.GetType() : lType, null);
                    if (name.IndexOf(':') != -1) {
                        name = name.Substring(name.IndexOf(':') + 1);
                    }
                    Write(name, lObj, lType, aFormat);
                }

                if (lCustomResult != null) {
                    lCustomResult.AfterWriteArray();
                }
            }

            fNode = lOldNode;
        }

        /// <summary>
        /// XsDateTime is handled as a date text rather than as members. Otherwise fNode and
        /// lCurrentArrayNode are saved, and lCurrentArrayNode is cleared so the object's own named
        /// reads look inside the element. The object is created from the local part of xsi:type, or
        /// from aType.Name when there is none, and then reads its members through this serializer.
        /// A missing or nil element returns null before anything is pushed.
        /// </summary>
        public override ComplexType ReadComplex(string aName, Type aType) {
            if (aType == typeof(XsDateTime)) {
                return ReadXsDateTime(aName);
            }

            ComplexType lResult = null;
            XmlNode lNode = ReadCurrentNode(aName);
            if ((lNode == null) || TagIsNil(lNode)) {
                return null;
            }
            fPrevNodeList.Add(fNode);

            // If lNode is an href placeholder, member reads still reach the target, because
            // ReadCurrentNode follows references from fNode.
            fNode = lNode;
            XmlAttribute lAttr;
            lAttr = fNode.Attributes["xsi:type"];

            fPrevNodeList.Add(lCurrentArrayNode);
            lCurrentArrayNode = null;

            string lName;
            if ((lAttr != null) && (lAttr.Value != "")) {
                lName = lAttr.Value;
                if (lName.IndexOf(':') != -1) {
                    lName = lName.Substring(lName.IndexOf(':') + 1);
                }
            } else {
                lName = aType.Name;
            }

            if (TypeFactory != null) {
                lResult = TypeFactory.CreateComplex(lName);
            } else {
                lResult = (ComplexType)TypeManager.CreateInstanceOfType(lName);
            }
            lResult.ReadComplex(this);

            // Pops in the reverse order of the pushes: lCurrentArrayNode first, then fNode.
            lCurrentArrayNode = (XmlNode)fPrevNodeList[fPrevNodeList.Count - 1];
            fPrevNodeList.RemoveAt(fPrevNodeList.Count - 1);

            XmlNode lPrevNode = (XmlNode)fPrevNodeList[fPrevNodeList.Count - 1];
            fPrevNodeList.RemoveAt(fPrevNodeList.Count - 1);

            fNode = lPrevNode;

            return lResult;
        }

        /// <summary>
        /// XsDateTime is written as a single date text. Null writes an untyped element with
        /// nil="true" and pushes nothing. Otherwise the state is pushed and a body reference node
        /// is used when MultiRefObjects is set, or an element typed "ro:" plus the type name when
        /// it is not. fNode points at that node while the object writes its members, and the state
        /// is popped afterwards.
        /// </summary>
        public override void WriteComplex(string aName, ComplexType aValue) {
            if (aValue is XsDateTime) {
                WriteXsDateTime(aName, (XsDateTime)aValue);
                return;
            }

            bool lAnonymous;
            bool lNillable;
            IsAnonymous(aValue, out lAnonymous, out lNillable);

            if (aValue == null) {
                XmlNode lNode = WriteCurrentNode(aName, null);
                XmlAttribute lAttr = fDocument.CreateAttribute("nil");
                lAttr.Value = "true";
                lNode.Attributes.Append(lAttr);
            } else {
                fPrevNodeList.Add(fNode);
                fPrevNodeList.Add(lCurrentArrayNode);

                XmlNode lNode;
                if ((fOwner.SerializationOptions & SoapSerializationOptions.MultiRefObjects) != 0) {
                    lNode = GetReferenceNode(aName, RemoveNamespace(aValue.GetType().Name));
                } else {
                    lNode = WriteCurrentNode(aName, "ro:" + RemoveNamespace(aValue.GetType().Name));
                }

                fNode = lNode;

                aValue.WriteComplex(this);
                lCurrentArrayNode = (XmlNode)fPrevNodeList[fPrevNodeList.Count - 1];
                fPrevNodeList.RemoveAt(fPrevNodeList.Count - 1);

                XmlNode lPrevNode = (XmlNode)fPrevNodeList[fPrevNodeList.Count - 1];
                fPrevNodeList.RemoveAt(fPrevNodeList.Count - 1);

                fNode = lPrevNode;
            }
        }

        /// <summary>
        /// Replaces this serializer's current node and document with the detail node's before
        /// writing the exception's members.
        /// </summary>
        public void WriteExceptionDetails(Object exception, XmlNode DetailNode) {
            this.SetCurrentNode(DetailNode);
            this.DoWriteObject("", exception);
        }

        /// <summary>
        /// Replaces the current node with the detail node before reading into the given exception
        /// object.
        /// </summary>
        public void ReadExceptionDetails(Object exception, XmlNode DetailNode) {
            this.SetCurrentNode(DetailNode);
            this.DoReadObject("", exception);
        }

        /// <summary>
        /// The XML tree reached through fNode holds all data, so no stream input or output happens
        /// here.
        /// </summary>
        public override void ReadFromStream(Stream iStream) {
        }

        public override void WriteToStream(Stream iStream) {
        }

        /// <summary>
        /// Works like ReadComplex, but the type is found with TypeManager.FindType from xsi:type.
        /// When no type is found, aType is kept, and the instance is created with Activator. A
        /// missing or nil element returns null with nothing pushed, while EndReadObject always pops
        /// two entries.
        /// </summary>
        public override object BeginReadObject(String iName, Type aType) {
            XmlNode lNode = ReadCurrentNode(iName);
            if ((lNode == null) || TagIsNil(lNode)) {
                return null;
            }
            fPrevNodeList.Add(fNode);
            fNode = lNode;

            XmlAttribute lAttr;
            lAttr = fNode.Attributes["xsi:type"];
            fPrevNodeList.Add(lCurrentArrayNode);
            lCurrentArrayNode = null;

            string lName;
            if ((lAttr != null) && (lAttr.Value != "")) {
                lName = lAttr.Value;
                if (lName.IndexOf(':') != -1) {
                    lName = lName.Substring(lName.IndexOf(':') + 1);
                }

                Type lTmp = TypeManager.FindType(lName);
                if (lTmp != null) {
                    aType = lTmp;
                }
            }

            return Activator.CreateInstance(aType);
        }

        /// <summary>
        /// Undoes BeginReadObject: restores lCurrentArrayNode, then fNode.
        /// </summary>
        public override void EndReadObject(String iName, object iValue) {
            lCurrentArrayNode = (XmlNode)fPrevNodeList[fPrevNodeList.Count - 1];
            fPrevNodeList.RemoveAt(fPrevNodeList.Count - 1);

            XmlNode lPrevNode = (XmlNode)fPrevNodeList[fPrevNodeList.Count - 1];
            fPrevNodeList.RemoveAt(fPrevNodeList.Count - 1);

            fNode = lPrevNode;
        }

        /// <summary>
        /// Pushes the state even for null; in that case a nil element is written and fNode is not
        /// moved, so EndWriteObject still finds its two entries. For other values fNode moves into
        /// the new element or body reference node.
        /// </summary>
        public override void BeginWriteObject(String iName, object iValue) {
            fPrevNodeList.Add(fNode);
            fPrevNodeList.Add(lCurrentArrayNode);

            XmlNode lNode;
            if (iValue == null) {
                lNode = WriteCurrentNode(iName, null);
                XmlAttribute lAttr;
                lAttr = fDocument.CreateAttribute("nil");
                lAttr.Value = "true";
                lNode.Attributes.Append(lAttr);
            } else {
                if ((fOwner.SerializationOptions & SoapSerializationOptions.MultiRefObjects) != 0) {
                    lNode = GetReferenceNode(iName, RemoveNamespace(iValue.GetType().Name));
                } else {
                    lNode = WriteCurrentNode(iName, "ro:" + RemoveNamespace(iValue.GetType().Name));
                }

                fNode = lNode;
            }
        }

        /// <summary>
        /// Undoes BeginWriteObject in reverse push order and returns writes to the parent element.
        /// </summary>
        public override void EndWriteObject(String iName, object iValue) {
            lCurrentArrayNode = (XmlNode)fPrevNodeList[fPrevNodeList.Count - 1];
            fPrevNodeList.RemoveAt(fPrevNodeList.Count - 1);

            XmlNode lPrevNode = (XmlNode)fPrevNodeList[fPrevNodeList.Count - 1];
            fPrevNodeList.RemoveAt(fPrevNodeList.Count - 1);

            fNode = lPrevNode;
        }

    }
}
