/*
 * Generates a WSDL document, or a standalone XML Schema when TargetXsd is set, from a RodlLibrary
 * and writes it as UTF-8 text to a stream. Convert is the only public method. It normalizes the
 * target namespace, clears the external-namespace lists and, in reference mode, refills them
 * through ResolveExternalReferences. It then writes the root element, schema types,
 * document/literal wrapper elements, and then the messages, port types, bindings, services and
 * fault messages. SoapDataType and GetPrefix turn type names into ns{index} prefixes taken from
 * fExternalRefs, so those lists must be complete before any type is written. UseLiteral combined
 * with UseDocument selects wrapper elements; other combinations produce rpc-style parts and
 * soapenc arrays.
 */
namespace BranoMex.SDK
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.IO;
  using System.Security;
  using System.Text;
  using BranoMex.SDK.Rodl;
  using BranoMex.SDK.Rodl.Base;

  /// <summary>
  /// Options are set through the properties before Convert is called. Per-call state lives in
  /// fields that Convert resets or overwrites: the writer, the external lists, fXsdTns and
  /// fTargetService. Because of this, one Convert call on an instance must finish before another
  /// starts.
  /// </summary>
  public class RodlToWsdl
  {
    private string fTargetNamespace;
    /// <summary>
    /// When non-empty, Convert writes only an xs:schema instead of a WSDL. Types belong to that
    /// schema when their ImportedFromUrl or ElementUrl attribute equals this string exactly.
    /// </summary>
    private string fTargetXsd;
    /// <summary>
    /// Reference mode: types imported from other schemas are written as ns{n}:Name references and
    /// left out of the schema body instead of being defined again.
    /// </summary>
    private bool fExternalTypesAsReferences;
    /// <summary>
    /// Base endpoint for soap:address. WriteService appends "?service=" and the service name to it.
    /// </summary>
    private string fLocation;
    /// <summary>
    /// Combined with fUseDocument, this selects document/literal wrapper elements and single
    /// "parameters" message parts. On its own, it picks literal instead of encoded soap:body in the
    /// bindings.
    /// </summary>
    private bool fUseLiteral;
    /// <summary>
    /// Switches arrays to xs:sequence, structs to xs:extension, bindings to document style, and
    /// turns on fault messages.
    /// </summary>
    private bool fUseDocument;
    /// <summary>
    /// Adds the ROClientIDHeader element, its message and a soap:header in each binding operation,
    /// but only when document/literal is also on.
    /// </summary>
    private bool fShowClientId;
    private RodlLibrary fLibrary;
    /// <summary>
    /// Parallel to fExternalUrls: entry i in both lists describes one external schema, and i is the
    /// n in the ns{n} prefix. Lookups use IndexOf, which returns the first entry with a matching
    /// namespace.
    /// </summary>
    private List<string> fExternalRefs = new List<string>();
    private List<string> fExternalUrls = new List<string>();
    /// <summary>
    /// Created by Convert over the destination stream, so every Write helper works only during
    /// Convert. Convert flushes it but does not close it, so the destination stream is left to the
    /// caller.
    /// </summary>
    private StreamWriter fWriter;

    /// <summary>
    /// Reading this after Convert returns the normalized value, for example the urn:-prefixed form.
    /// </summary>
    public string TargetNamespace { get { return this.fTargetNamespace; } set { this.fTargetNamespace = value; } }

    public string TargetXsd { get { return this.fTargetXsd; } set { this.fTargetXsd = value; } }

    public bool ExternalTypesAsReferences { get { return this.fExternalTypesAsReferences; } set { this.fExternalTypesAsReferences = value; } }

    public string Location { get { return this.fLocation; } set { this.fLocation = value; } }

    public bool UseLiteral { get { return this.fUseLiteral; } set { this.fUseLiteral = value; } }

    public bool UseDocument { get { return this.fUseDocument; } set { this.fUseDocument = value; } }

    public bool ShowClientId { get { return this.fShowClientId; } set { this.fShowClientId = value; } }

    /// <summary>
    /// The library is stored by reference, so later changes to it show up in the next Convert.
    /// Every other option starts at its default: false or null.
    /// </summary>
    public RodlToWsdl(RodlLibrary aLibrary)
    {
      this.fTargetNamespace = "http://tempuri.org/";
      this.fLibrary = aLibrary;
    }

    /// <summary>
    /// Maps a library type name to its XSD name. With aIncludeNamespace true, "Integer" gives
    /// "xs:int" and a library struct "Order" gives "tns:Order"; with false they give "int" and
    /// "Order". In reference mode, types from another namespace give "ns{i}:" plus the unprefixed
    /// name.
    /// </summary>
    private string SoapDataType(string aDataType, bool aIncludeNamespace)
    {
      if (this.fExternalTypesAsReferences)
      {
        RodlEntity lEntity = this.fLibrary.FindEntity(aDataType);
        if (lEntity != null)
        {
          // ElementNamespace, which exceptions carry, is checked before ImportedFromNamespace. A
          // type whose namespace equals fXsdTns belongs to the schema being written and falls
          // through to the tns:/built-in mapping.
          if (NotNull(lEntity.CustomAttributes["ElementNamespace"]) != "" && NotNull(fXsdTns) != NotNull(lEntity.CustomAttributes["ElementNamespace"]))
            return "ns" + this.fExternalRefs.IndexOf(lEntity.CustomAttributes["ElementNamespace"]).ToString() + ":" + this.Unprefix(aDataType);
          if (NotNull(lEntity.CustomAttributes["ImportedFromNamespace"]) != "" && NotNull(fXsdTns) != NotNull(lEntity.CustomAttributes["ImportedFromNamespace"]))
            return "ns" + this.fExternalRefs.IndexOf(lEntity.CustomAttributes["ImportedFromNamespace"]).ToString() + ":" + this.Unprefix(aDataType);
        }
      }
      // The match ignores case because of ToLower. Several names share one XSD type: currency and
      // decimal map to decimal, variant and xml to anyType, and the four string kinds to string.
      switch (aDataType.ToLower())
      {
        case "binary":
          if (aIncludeNamespace)
            return "xs:base64Binary";
          else return "base64Binary";
        case "boolean":
          if (aIncludeNamespace)
            return "xs:boolean";
          else return "boolean";
        case "currency":
        case "decimal":
          if (aIncludeNamespace)
            return "xs:decimal";
          else return "decimal";
        case "datetime":
          if (aIncludeNamespace)
            return "xs:dateTime";
          else return "dateTime";
        case "double":
          if (aIncludeNamespace)
            return "xs:double";
          else return "double";
        case "integer":
          if (aIncludeNamespace)
            return "xs:int";
          else return "int";
        case "int64":
          if (aIncludeNamespace)
            return "xs:long";
          else return "long";
        case "variant":
        case "xml":
          if (aIncludeNamespace)
            return "xs:anyType";
          else return "anyType";
        case "ansistring":
        case "string":
        case "utf8string":
        case "widestring":
          if (aIncludeNamespace)
            return "xs:string";
          else return "string";
        // Unrecognized names are treated as library-defined types. Without a namespace, the break
        // returns the name unchanged, including any leading "___", so callers wrap this in
        // Unprefix when they need a bare name.
        default:
          if (aIncludeNamespace)
            return "tns:" + aDataType;
          else
            break;
      }
      return aDataType;
    }

    /// <summary>
    /// Writes indent spaces, then the text, then CRLF; the line ending does not depend on the
    /// platform.
    /// </summary>
    private void WriteLn(string s, int indent)
    {
      this.fWriter.Write(new String(' ', indent));
      this.fWriter.Write(s);
      this.fWriter.Write("\r\n");
    }

    /// <summary>
    /// Strips exactly three leading underscores: "___Result" becomes "Result", while "__x" and
    /// "a___b" are returned unchanged. Null passes through.
    /// </summary>
    private string Unprefix(string s)
    {
      if (s == null)
        return null;
      if (s.StartsWith("___"))
        return s.Substring(3);
      else
        return s;
    }

    /// <summary>
    /// A null aTargetService means every service in the library. Otherwise only that service's
    /// messages, ports, bindings and service element are written, and it also narrows
    /// ResolveExternalReferences. Enums, structs, arrays and exceptions are written from the whole
    /// library either way.
    /// </summary>
    public void Convert(Stream Destination, RodlService aTargetService)
    {
      // This must be stored before ResolveExternalReferences runs, because that method reads
      // fTargetService to decide which services to scan.
      this.fTargetService = aTargetService;

      if (String.IsNullOrEmpty(this.fTargetNamespace))
        this.fTargetNamespace = "http://tempuri.org";
      else if (this.fTargetNamespace.IndexOf(':') == -1)
        this.fTargetNamespace = "urn:" + this.fTargetNamespace;



      // Clearing the lists stops prefixes from an earlier call from shifting the ns{n} numbering
      // of this one.
      this.fExternalRefs.Clear();
      this.fExternalUrls.Clear();
      // Set to "" rather than null because ResolveExternalReferences adopts the first namespace it
      // finds only while fXsdTns == "".
      this.fXsdTns = "";

      if (this.fExternalTypesAsReferences)
        this.ResolveExternalReferences(this.fLibrary);
      // Without reference mode, or when no imported namespace was found, the schema namespace is
      // the WSDL target namespace.
      if (String.IsNullOrEmpty(this.fXsdTns))
        this.fXsdTns = this.fTargetNamespace;
      this.fWriter = new StreamWriter(Destination, Encoding.UTF8);
      this.fWriter.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\r\n");

      // XSD-only output. fHasXsdData is set only inside ResolveExternalReferences, which runs only
      // in reference mode, so this branch needs ExternalTypesAsReferences to be on.
      if (!String.IsNullOrEmpty(this.fTargetXsd))
      {
        if (!this.fHasXsdData)
          throw new Exception("No xsd by that name");

        this.fWriter.Write("<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"" + this.fXsdTns + "\" ");
        this.fWriter.Write("targetNamespace=\"" + this.fXsdTns + "\" elementFormDefault=\"qualified\" ");
        this.fWriter.Write("xmlns:tns=\"" + this.fXsdTns + "\" ");
        // The schema's own namespace is already the default and tns:, so it is not declared again.
        // The loop index is still used so that ns{i} matches the numbers SoapDataType and
        // GetPrefix produce.
        for (int i = 0; i < this.fExternalRefs.Count; i++)
          if (this.fExternalRefs[i] != this.fXsdTns)
            this.fWriter.Write("   xmlns:ns" + i.ToString() + "=\"" + this.fExternalRefs[i] + "\" ");
        this.fWriter.Write(">\r\n");
      }
      else
      {
        this.fWriter.Write("<wsdl:definitions ");
        this.fWriter.Write("xmlns:wsdl=\"http://schemas.xmlsoap.org/wsdl/\" ");
        this.fWriter.Write("xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" ");
        this.fWriter.Write("name=\"" + this.fLibrary.Name + "\" ");
        this.fWriter.Write("xmlns:soap=\"http://schemas.xmlsoap.org/wsdl/soap/\" ");
        this.fWriter.Write("xmlns:soapenc=\"http://schemas.xmlsoap.org/soap/encoding/\" ");
        this.fWriter.Write("xmlns:mime=\"http://schemas.xmlsoap.org/wsdl/mime/\" ");
        this.fWriter.Write("targetNamespace=\"" + this.fTargetNamespace + "\" ");
        this.fWriter.Write("xmlns:tns=\"" + this.fTargetNamespace + "\" ");
        // Every external namespace is declared on the root, including one equal to the target
        // namespace, so later ns{i} references resolve anywhere in the document.
        for (int i = 0; i < this.fExternalRefs.Count; i++)
          this.fWriter.Write("   xmlns:ns" + i.ToString() + "=\"" + this.fExternalRefs[i] + "\" ");
        this.fWriter.Write(">\r\n");

        this.WriteAnnotation(this.fLibrary.Documentation, 2);
        this.WriteLn("<wsdl:types>", 2);
        // The embedded schema uses fTargetNamespace, not fXsdTns.
        this.WriteLn("<xs:schema targetNamespace=\"" + this.fTargetNamespace + "\" elementFormDefault=\"qualified\">", 6);
      }

      // Types are written in this order: enums, structs, arrays, then exception types. Each writer
      // applies its own filter: ShouldWriteType, or ElementUrl for exceptions.
      for (int i = 0; i < this.fLibrary.Enums.Count; i++)
        this.WriteEnum((RodlEnum)this.fLibrary.Enums[i]);

      for (int i = 0; i < this.fLibrary.Structs.Count; i++)
        this.WriteStruct((RodlStruct)this.fLibrary.Structs[i]);

      for (int i = 0; i < this.fLibrary.Arrays.Count; i++)
        this.WriteArray((RodlArray)this.fLibrary.Arrays[i]);

      for (int i = 0; i < this.fLibrary.Exceptions.Count; i++)
        this.WriteExceptionElement((RodlException)this.fLibrary.Exceptions[i]);

      // Only document/literal needs top-level request and response wrapper elements. rpc messages
      // refer to types directly.
      if (this.fUseLiteral && this.fUseDocument)
      {
        // Write the top-level XML elements and messages
        if (aTargetService != null)
          this.WriteLiteralParameters(aTargetService);
        else
          for (int i = 0; i < this.fLibrary.Services.Count; i++)
            this.WriteLiteralParameters(this.fLibrary.Services[i] as RodlService);

        // Write the Client ID header, if needed
        if (this.fShowClientId)
        {
          // This header element is paired with the ROClientIDHeaderMessage written after the types
          // and with the soap:header lines in WriteBindings. All three depend on ShowClientId
          // together with document/literal.
          this.WriteLn("<xs:element name=\"ROClientIDHeader\">", 2);
          this.WriteLn("<xs:complexType>", 4);
          this.WriteLn("<xs:sequence>", 6);
          this.WriteLn("<xs:element name=\"ID\" minOccurs=\"0\" maxOccurs=\"1\" type=\"xs:string\" />", 8);
          this.WriteLn("</xs:sequence>", 6);
          this.WriteLn("</xs:complexType>", 4);
          this.WriteLn("</xs:element>", 2);
        }
      }

      // Closes whichever schema was opened, either the standalone root or the one nested in
      // wsdl:types.
      this.WriteLn("</xs:schema>", 4);

      // Everything below is WSDL-only. In XSD mode the output ends after the schema.
      if (String.IsNullOrEmpty(this.fTargetXsd))
      {
        this.WriteLn("</wsdl:types>", 2);

        if (this.fShowClientId && this.fUseDocument && this.fUseLiteral)
        {
          this.WriteLn("<wsdl:message name=\"ROClientIDHeaderMessage\">", 2);
          this.WriteLn("<wsdl:part name=\"ROClientID\" element=\"tns:ROClientIDHeader\" />", 4);
          this.WriteLn("</wsdl:message>", 2);
        }


        // For a single service, its four parts are written together. For all services, each stage
        // runs across every service, so the WSDL groups messages, then port types, then bindings,
        // then services.
        if (aTargetService != null)
        {
          this.WriteMessages(aTargetService);
          this.WritePorts(aTargetService);
          this.WriteBindings(aTargetService);
          this.WriteService(aTargetService);
        }
        else
        {
          for (int i = 0; i < this.fLibrary.Services.Count; i++)
            this.WriteMessages((RodlService)this.fLibrary.Services[i]);

          for (int i = 0; i < this.fLibrary.Services.Count; i++)
            this.WritePorts((RodlService)this.fLibrary.Services[i]);

          for (int i = 0; i < this.fLibrary.Services.Count; i++)
            this.WriteBindings((RodlService)this.fLibrary.Services[i]);

          for (int i = 0; i < this.fLibrary.Services.Count; i++)
            this.WriteService((RodlService)this.fLibrary.Services[i]);
        }

        // Write error messages
        for (int i = 0; i < this.fLibrary.Exceptions.Count; i++)
          this.WriteExceptionMessage((RodlException)this.fLibrary.Exceptions[i]);

        // No line break is written after the closing root tag.
        this.fWriter.Write("</wsdl:definitions>");
      }

      // The writer is flushed rather than disposed, so without this call buffered text might never
      // reach Destination.
      this.fWriter.Flush();
    }

    /// <summary>
    /// Filter for enums, structs and arrays. Outside reference mode, every type passes. In
    /// reference mode with WSDL output, only types without ImportedFromUrl pass. With XSD output,
    /// only types whose ImportedFromUrl equals TargetXsd pass; for example, url "a.xsd" with
    /// TargetXsd "a.xsd" passes, but with "b.xsd" it does not.
    /// </summary>
    private bool ShouldWriteType(AttributeCollection aAttributes)
    {
      if (!this.fExternalTypesAsReferences)
        return true;
      String s = aAttributes["ImportedFromUrl"];
      if (String.IsNullOrEmpty(s) && String.IsNullOrEmpty(this.fTargetXsd))
        return true;
      if (String.IsNullOrEmpty(s) || String.IsNullOrEmpty(this.fTargetXsd))
        return false;
      return s == this.fTargetXsd;
    }

    /// <summary>
    /// Document mode writes a repeated element named after the element type. Otherwise it writes a
    /// SOAP-encoded soapenc:Array restriction.
    /// </summary>
    private void WriteArray(RodlArray rodlArray)
    {
      if (!this.ShouldWriteType(rodlArray.CustomAttributes))
        return;

      this.WriteLn("<xs:complexType name=\"" + rodlArray.Name + "\">", 6);
      this.WriteAnnotation(rodlArray.Documentation, 8);
      if (this.fUseDocument)
      {
        this.WriteLn("<xs:sequence>", 8);
        Int32 lMinOccurs, lMaxOccurs;
        // minOccurs defaults to 0. A missing or unparsable maxOccurs becomes -1, meaning
        // unbounded, so minOccurs "1" with no maxOccurs gives minOccurs="1" maxOccurs="unbounded".
        // An explicit "-1" also ends up unbounded.
        if (!Int32.TryParse(rodlArray.CustomAttributes["minOccurs"], out lMinOccurs))
          lMinOccurs = 0;
        if (!Int32.TryParse(rodlArray.CustomAttributes["maxOccurs"], out lMaxOccurs))
          lMaxOccurs = -1;
        // The element takes the bare type name: an Integer array repeats <int> elements of type
        // xs:int, and an Order array repeats <Order> elements of type tns:Order.
        if (lMaxOccurs == -1)
          this.WriteLn(String.Format("<xs:element name=\"{0}\" minOccurs=\"{2}\" maxOccurs=\"unbounded\" type=\"{1}\" />", this.Unprefix(this.SoapDataType(rodlArray.ElementType, false)),
              this.SoapDataType(rodlArray.ElementType, true), lMinOccurs), 12);
        else
          this.WriteLn(String.Format("<xs:element name=\"{0}\" minOccurs=\"{2}\" maxOccurs=\"{3}\" type=\"{1}\" />", this.Unprefix(this.SoapDataType(rodlArray.ElementType, false)),
              this.SoapDataType(rodlArray.ElementType, true), lMinOccurs, lMaxOccurs), 12);
        this.WriteLn("</xs:sequence>", 8);
      }
      else
      {
        // rpc/encoded form: the item type goes in wsdl:arrayType, for example "xs:string[]" for a
        // String array.
        this.WriteLn("<xs:complexContent>", 8);
        this.WriteLn("<xs:restriction base=\"soapenc:Array\">", 10);
        this.WriteLn("<xs:sequence />", 12);
        this.WriteLn("<xs:attribute ref=\"soapenc:arrayType\" n1:arrayType=\"" + this.Unprefix(this.SoapDataType(rodlArray.ElementType, true)) + "[]\" xmlns:n1=\"http://schemas.xmlsoap.org/wsdl/\" />", 12);
        this.WriteLn("</xs:restriction>", 10);
        this.WriteLn("</xs:complexContent>", 8);
      }
      this.WriteLn("</xs:complexType>", 6);
    }

    /// <summary>
    /// Enums become a string restriction listing the value names with "___" removed. Ordinal values
    /// are not written.
    /// </summary>
    private void WriteEnum(RodlEnum rodlEnum)
    {
      if (!this.ShouldWriteType(rodlEnum.CustomAttributes))
        return;

      // The type name is written as is, without Unprefix, unlike struct names.
      this.WriteLn("<xs:simpleType name=\"" + rodlEnum.Name + "\">", 6);
      this.WriteAnnotation(rodlEnum.Documentation, 8);
      this.WriteLn("<xs:restriction base=\"xs:string\">", 8);
      for (int i = 0; i < rodlEnum.Count; i++)
        this.WriteLn("<xs:enumeration value=\"" + this.Unprefix(((RodlEnumValue)rodlEnum.Items[i]).Name) + "\" />", 10);
      this.WriteLn("</xs:restriction>", 8);
      this.WriteLn("</xs:simpleType>", 6);
    }

    /// <summary>
    /// Walks the service and then its ancestors. Operations are deduplicated by upper-cased name,
    /// so an ancestor operation with the same name as one already written, in any letter case, is
    /// skipped. Inherited operations still get message names built from the derived service's name.
    /// </summary>
    private void WriteMessages(RodlService aService)
    {
      List<String> lMessages = new List<string>();
      String lName = this.Unprefix(aService.Name);

      while (aService != null)
      {
        for (int i = 0; i < aService.DefaultInterface.Count; i++)
        {
          RodlOperation lMeth = aService.DefaultInterface[i];
          String lUpper = lMeth.Name.ToUpper();
          if (lMessages.IndexOf(lUpper) == -1)
          {
            lMessages.Add(lUpper);

            // Document/literal: each message has a single "parameters" part pointing at a wrapper
            // element. The default element names are "Svc___Op" and "Svc___OpResponse", the same
            // defaults WriteLiteralParameters uses.
            if (this.fUseLiteral && this.fUseDocument)
            {
              this.WriteLn("<wsdl:message name=\"" + lName + "___" + this.Unprefix(lMeth.Name) + "Request\">", 2);
              String lSOAPInputName = lMeth.CustomAttributes["SOAPInputName"];
              if (String.IsNullOrEmpty(lSOAPInputName))
                lSOAPInputName = lName + "___" + this.Unprefix(lMeth.Name);
              this.WriteLn("<wsdl:part name=\"parameters\" element=\"tns:" + lSOAPInputName + "\" />", 4);
              this.WriteLn("</wsdl:message>", 2);
              this.WriteLn("<wsdl:message name=\"" + lName + "___" + this.Unprefix(lMeth.Name) + "Response\">", 2);
              lSOAPInputName = lMeth.CustomAttributes["SOAPOutputName"];
              if (String.IsNullOrEmpty(lSOAPInputName))
                lSOAPInputName = lName + "___" + this.Unprefix(lMeth.Name) + "Response";
              this.WriteLn("<wsdl:part name=\"parameters\" element=\"tns:" + lSOAPInputName + "\" />", 4);
              this.WriteLn("</wsdl:message>", 2);
            }
            else
            {
              // Write request wrapper
              this.WriteLn("<wsdl:message name=\"" + lName + "___" + this.Unprefix(lMeth.Name) + "Request\">", 2);
              // rpc style: the request gets one typed part per In or InOut parameter. The response
              // below gets the result first, then Out and InOut parameters in declaration order.
              for (int j = 0; j < lMeth.Count; j++)
              {
                RodlParameter lParam = (RodlParameter)lMeth.Items[j];
                if (lParam.ParamFlag == ParamFlags.In || lParam.ParamFlag == ParamFlags.InOut)
                  this.WriteLn("<wsdl:part name=\"" + this.Unprefix(lParam.Name) + "\" type=\"" + this.SoapDataType(lParam.DataType, true) + "\" />", 4);
              }
              this.WriteLn("</wsdl:message>", 2);

              // Write response wrapper
              this.WriteLn("<wsdl:message name=\"" + lName + "___" + this.Unprefix(lMeth.Name) + "Response\">", 2);
              if (lMeth.Result != null)
                this.WriteLn("<wsdl:part name=\"" + this.Unprefix(lMeth.Result.Name) + "\" type=\"" + this.SoapDataType(lMeth.Result.DataType, true) + "\" />", 4);
              for (int j = 0; j < lMeth.Count; j++)
              {
                RodlParameter lParam = (RodlParameter)lMeth.Items[j];
                if (lParam.ParamFlag == ParamFlags.Out || lParam.ParamFlag == ParamFlags.InOut)
                  this.WriteLn("<wsdl:part name=\"" + this.Unprefix(lParam.Name) + "\" type=\"" + this.SoapDataType(lParam.DataType, true) + "\" />", 4);
              }
              this.WriteLn("</wsdl:message>", 2);
            }
          }
        }
        // The loop stops once AncestorEntity is null or is not a RodlService.
        aService = aService.AncestorEntity as RodlService;
      }
    }

    /// <summary>
    /// One portType per service, listing its own operations and then its ancestors'. Input and
    /// output refer to the "Svc___OpRequest"/"Svc___OpResponse" messages written by WriteMessages.
    /// </summary>
    private void WritePorts(RodlService aService)
    {
      String lName = this.Unprefix(aService.Name);
      this.WriteLn("<wsdl:portType name=\"" + aService.Name + "\">", 2);

      while (aService != null)
      {
        for (int i = 0; i < aService.DefaultInterface.Count; i++)
        {
          RodlOperation lMeth = aService.DefaultInterface[i];
          this.WriteLn("<wsdl:operation name=\"" + this.Unprefix(lMeth.Name) + "\">", 4);
          this.WriteDocumentation(lMeth.Documentation, "wsdl:", 6);
          this.WriteLn("<wsdl:input message=\"tns:" + lName + "___" + this.Unprefix(lMeth.Name) + "Request\" />", 6);
          this.WriteLn("<wsdl:output message=\"tns:" + lName + "___" + this.Unprefix(lMeth.Name) + "Response\" />", 6);
          // Adds wsdl:fault entries from the operation's fault_ attributes; this writes nothing
          // outside document mode.
          this.WriteExceptionParts(lMeth);
          this.WriteLn("</wsdl:operation>", 4);
        }
        aService = aService.AncestorEntity as RodlService;
      }

      this.WriteLn("</wsdl:portType>", 2);
    }

    /// <summary>
    /// lLocation combines the library and service names into the SOAP action URN. For library
    /// "Lib", service "Calc" and operation "Add", soapAction is "urn:Lib-Calc#Add", and rpc bodies
    /// use namespace "urn:Lib-Calc".
    /// </summary>
    private void WriteBindings(RodlService aService)
    {
      String lName = this.Unprefix(aService.Name);
      String lLocation = this.fLibrary.Name + "-" + lName;

      this.WriteLn("<wsdl:binding name=\"" + lName + "Binding\" type=\"tns:" + lName + "\">", 2);
      // The document-style binding omits the style attribute; rpc sets style="rpc" on the binding
      // and on each operation.
      if (this.fUseDocument)
        this.WriteLn("<soap:binding transport=\"http://schemas.xmlsoap.org/soap/http\" />", 4);
      else
        this.WriteLn("<soap:binding style=\"rpc\" transport=\"http://schemas.xmlsoap.org/soap/http\" />", 4);

      while (aService != null)
      {
        for (int i = 0; i < aService.DefaultInterface.Count; i++)
        {
          RodlOperation lMeth = aService.DefaultInterface[i];
          this.WriteLn("<wsdl:operation name=\"" + lMeth.Name + "\">", 6);
          if (this.fUseDocument)
            this.WriteLn("<soap:operation soapAction=\"urn:" + lLocation + "#" + this.Unprefix(lMeth.Name) + "\" style=\"document\" />", 8);
          else
            this.WriteLn("<soap:operation soapAction=\"urn:" + lLocation + "#" + this.Unprefix(lMeth.Name) + "\" style=\"rpc\" />", 8);

          // Literal bodies carry no namespace in document mode and "urn:Lib-Svc" in rpc mode. The
          // client ID header is declared on both input and output.
          if (this.fUseLiteral)
          {
            this.WriteLn("<wsdl:input>", 8);
            if (this.fUseDocument)
              this.WriteLn("<soap:body use=\"literal\" />", 10);
            else
              this.WriteLn("<soap:body use=\"literal\" namespace=\"urn:" + lLocation + "\" />", 10);
            if (this.fShowClientId && this.fUseDocument)
              this.WriteLn("<soap:header message=\"tns:ROClientIDHeaderMessage\" use=\"literal\" part=\"ROClientID\" />", 10);
            this.WriteLn("</wsdl:input>", 8);
            this.WriteLn("<wsdl:output>", 8);
            if (this.fUseDocument)
              this.WriteLn("<soap:body use=\"literal\" />", 10);
            else
              this.WriteLn("<soap:body use=\"literal\" namespace=\"urn:" + lLocation + "\" />", 10);
            if (this.fShowClientId && this.fUseDocument)
              this.WriteLn("<soap:header message=\"tns:ROClientIDHeaderMessage\" use=\"literal\" part=\"ROClientID\" />", 10);
            this.WriteLn("</wsdl:output>", 8);
          }
          else
          {
            // Encoded bodies always name the SOAP encoding style and the rpc URN namespace.
            this.WriteLn("<wsdl:input>", 8);
            this.WriteLn("<soap:body use=\"encoded\" encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\" namespace=\"urn:" + lLocation + "\" />", 10);
            this.WriteLn("</wsdl:input>", 8);
            this.WriteLn("<wsdl:output>", 8);
            this.WriteLn("<soap:body use=\"encoded\" encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\" namespace=\"urn:" + lLocation + "\" />", 10);
            this.WriteLn("</wsdl:output>", 8);
          }
          this.WriteLn("</wsdl:operation>", 6);
        }
        aService = aService.AncestorEntity as RodlService;
      }

      this.WriteLn("</wsdl:binding>", 2);
    }

    private void WriteAnnotation(String s, int aIndent)
    {
      this.WriteAnnotation(s, "xs:", aIndent);
    }

    /// <summary>
    /// Writes nothing for null or empty text. The ns parameter lets the same helper produce both
    /// xs:annotation and wsdl: elements.
    /// </summary>
    private void WriteAnnotation(String s, String ns, int aIndent)
    {
      if (String.IsNullOrEmpty(s))
        return;
      this.WriteLn("<" + ns + "annotation>", aIndent);
      this.WriteDocumentation(s, ns, aIndent);
      this.WriteLn("</" + ns + "annotation>", aIndent);
    }

    /// <summary>
    /// SecurityElement.Escape replaces XML special characters in the text. Empty text is not
    /// checked here; only WriteAnnotation checks it.
    /// </summary>
    private void WriteDocumentation(String s, String ns, int aIndent)
    {
      this.WriteLn("<" + ns + "documentation>" + SecurityElement.Escape(s) + "</" + ns + "documentation>", aIndent);
    }

    /// <summary>
    /// Service, port and binding names use the unprefixed service name. The address uses the raw
    /// name with spaces turned into '+': Location L and service "My Svc" give "L?service=My+Svc".
    /// </summary>
    private void WriteService(RodlService aService)
    {
      this.WriteLn("<wsdl:service name=\"" + this.Unprefix(aService.Name) + "Service\">", 2);
      this.WriteAnnotation(aService.Documentation, 4);
      this.WriteLn("<wsdl:port name=\"" + this.Unprefix(aService.Name) + "Port\" binding=\"tns:" + this.Unprefix(aService.Name) + "Binding\">", 4);
      this.WriteLn("<soap:address location=\"" + this.fLocation + "?service=" + aService.Name.Replace(" ", "+") + "\" />", 4);
      this.WriteLn("</wsdl:port>", 4);
      this.WriteLn("</wsdl:service>", 2);
    }

    /// <summary>
    /// Structs marked Anonymous="1" are skipped because their single member is written inline
    /// wherever they are used. In document mode a struct with an ancestor becomes an xs:extension
    /// of it; otherwise the ancestors' fields are copied into one flat sequence.
    /// </summary>
    private void WriteStruct(RodlStruct aStruct)
    {
      if (!this.ShouldWriteType(aStruct.CustomAttributes))
        return;

      if (aStruct.CustomAttributes["Anonymous"] != null && aStruct.CustomAttributes["Anonymous"] == "1")
        return;

      this.WriteLn("<xs:complexType name=\"" + this.Unprefix(aStruct.Name) + "\">", 6);
      this.WriteAnnotation(aStruct.Documentation, 8);


      if (this.fUseDocument && !String.IsNullOrEmpty(aStruct.AncestorName))
        this.WriteLn("<xs:complexContent><xs:extension base=\"" + this.SoapDataType(aStruct.AncestorName, true) + "\">", 8);

      this.WriteLn("<xs:sequence>", 8);
      String lLax = aStruct.CustomAttributes["lax"];
      // The lax flag is read from the starting struct before the loop, because the loop reuses
      // lLax for Nillable values.
      bool lIsLax = lLax != null && lLax == "1";

      while (aStruct != null)
      {
        for (int i = 0; i < aStruct.Count; i++)
        {
          RodlTypedEntity pi = (RodlTypedEntity)aStruct[i];
          // A field whose type is an anonymous struct with exactly one member is written with that
          // member's type. For example, a field Note wrapping a String with Nillable="1" gives
          // type="xs:string" nillable="1"; without Nillable it becomes minOccurs="0"
          // maxOccurs="1".
          RodlStruct lAnonStruct = this.fLibrary.FindEntity(pi.DataType) as RodlStruct;
          if (lAnonStruct != null && lAnonStruct.Count == 1 && lAnonStruct.CustomAttributes["Anonymous"] != null && lAnonStruct.CustomAttributes["Anonymous"] == "1")
          {
            lLax = lAnonStruct.CustomAttributes["Nillable"];
            if (lLax != null && lLax == "1")
              this.WriteLn("<xs:element name=\"" + this.Unprefix(pi.Name) + "\" type=\"" + this.SoapDataType(lAnonStruct[0].DataType, true) + "\" nillable=\"1\">", 10);
            else
              this.WriteLn("<xs:element name=\"" + this.Unprefix(pi.Name) + "\" type=\"" + this.SoapDataType(lAnonStruct[0].DataType, true) + "\" minOccurs=\"0\" maxOccurs=\"1\">", 10);
          }
          else
            this.WriteLn("<xs:element name=\"" + this.Unprefix(pi.Name) + "\" type=\"" + this.SoapDataType(pi.DataType, true) + "\">", 10);
          this.WriteAnnotation(pi.Documentation, 12);
          this.WriteLn("</xs:element>", 10);
        }
        // In document mode the break leaves aStruct on the starting struct, which the closing
        // check below relies on. In rpc mode the loop climbs until aStruct is null, and that check
        // stops at fUseDocument before touching aStruct.
        if (this.fUseDocument)
          break;
        aStruct = aStruct.AncestorEntity as RodlStruct;
      }
      // The wildcard goes after every field, so extra elements are accepted only at the end.
      if (lIsLax)
        this.WriteLn("<xs:any namespace=\"##any\" processContents=\"lax\"/>", 10);

      this.WriteLn("</xs:sequence>", 8);

      if (this.fUseDocument && !String.IsNullOrEmpty(aStruct.AncestorName))
        this.WriteLn("</xs:extension></xs:complexContent>", 8);



      this.WriteLn("</xs:complexType>", 7);
    }

    /// <summary>
    /// Registers the namespace and URL of an entity that lives in another schema. Exceptions use
    /// ElementNamespace/ElementUrl and are skipped when they belong to the XSD being written. Other
    /// entities use ImportedFromNamespace/ImportedFromUrl and are skipped when they have no URL.
    /// </summary>
    private void AddExternal(RodlEntity aNode)
    {
      if (aNode == null)
        return;

      if (aNode is RodlException)
      {
        RodlException e = (RodlException)aNode;
        if (String.IsNullOrEmpty(this.fTargetXsd) || this.fTargetXsd != NotNull(e.CustomAttributes["ElementUrl"]))
          this.AddExternal(NotNull(e.CustomAttributes["ElementNamespace"]), NotNull(e.CustomAttributes["ElementUrl"]));
        return;
      }
      if (NotNull(aNode.CustomAttributes["ImportedFromUrl"]) == "")
        return;
      this.AddExternal(NotNull(aNode.CustomAttributes["ImportedFromNamespace"]), aNode.CustomAttributes["ImportedFromUrl"]);
    }

    /// <summary>
    /// Skips a pair that is already present, namespace and URL together. New pairs are appended, so
    /// earlier ns{n} numbers stay stable and follow first-registration order.
    /// </summary>
    private void AddExternal(String aNs, String aUrl)
    {
      for (int i = 0; i < this.fExternalRefs.Count; i++)
        if (this.fExternalRefs[i] == aNs && this.fExternalUrls[i] == aUrl)
          return;
      this.fExternalRefs.Add(aNs);
      this.fExternalUrls.Add(aUrl);
    }

    /// <summary>
    /// Namespace of the schema being written. ResolveExternalReferences fills it from the first
    /// matching entity, and Convert falls back to fTargetNamespace.
    /// </summary>
    private String fXsdTns;
    /// <summary>
    /// Set when at least one entity belongs to TargetXsd. XSD output throws without it.
    /// </summary>
    private Boolean fHasXsdData;
    private RodlService fTargetService;

    /// <summary>
    /// Finds the entities that belong to the output and registers the other schemas they reference.
    /// NotNull makes a missing URL equal to an empty TargetXsd, so in WSDL mode entities without
    /// ImportedFromUrl count as "own". Those own entities register the foreign types they use,
    /// while imported arrays, structs and enums register themselves through the else branches.
    /// </summary>
    private void ResolveExternalReferences(RodlLibrary aLibrary)
    {
      RodlEntity lEntity;

      for (int i = 0; i < aLibrary.Exceptions.Count; i++)
      {
        RodlException ex = aLibrary.Exceptions[i] as RodlException;

        // Only exceptions with exactly one member are inspected. Both that member's type and the
        // exception's ancestor are registered when they come from elsewhere.
        if (NotNull(ex.CustomAttributes["ElementUrl"]) == NotNull(this.fTargetXsd))
        {
          if (ex.Count == 1)
          {
            this.fHasXsdData = true;
            if (this.fXsdTns == "" && NotNull(ex.CustomAttributes["ElementNamespace"]) != "")
              this.fXsdTns = NotNull(ex.CustomAttributes["ElementNamespace"]);

            lEntity = aLibrary.FindEntity(ex[0].DataType);
            if (lEntity != null && NotNull(lEntity.CustomAttributes["ImportedFromUrl"]) != NotNull(this.fTargetXsd))
              this.AddExternal(lEntity);

            lEntity = ex.AncestorEntity;
            // The ancestor is compared by ElementUrl, since ancestors of exceptions are
            // exceptions.
            if (lEntity != null && NotNull(lEntity.CustomAttributes["ElementUrl"]) != NotNull(this.fTargetXsd))
              this.AddExternal(lEntity);
          }
        }
      }

      for (int i = 0; i < aLibrary.Arrays.Count; i++)
      {
        if (NotNull(((RodlArray)aLibrary.Arrays[i]).CustomAttributes["ImportedFromUrl"]) == NotNull(this.fTargetXsd))
        {
          this.fHasXsdData = true;
          if (this.fXsdTns == "" && NotNull(((RodlArray)aLibrary.Arrays[i]).CustomAttributes["ImportedFromNamespace"]) != "")
            this.fXsdTns = NotNull(((RodlArray)aLibrary.Arrays[i]).CustomAttributes["ImportedFromNamespace"]);
          lEntity = aLibrary.FindEntity(NotNull(((RodlArray)aLibrary.Arrays[i]).ElementType));
          if (lEntity != null && NotNull(lEntity.CustomAttributes["ImportedFromUrl"]) != NotNull(this.fTargetXsd))
            this.AddExternal(lEntity);
        }
        else if (NotNull(this.fTargetXsd) == "")
          this.AddExternal(aLibrary.Arrays[i] as RodlArray);
      }

      for (int i = 0; i < aLibrary.Structs.Count; i++)
      {
        RodlStruct s = aLibrary.Structs[i] as RodlStruct;
        if (NotNull(s.CustomAttributes["ImportedFromUrl"]) == NotNull(this.fTargetXsd))
        {
          // Walks the whole ancestor chain of an owned struct. Foreign member types and foreign
          // ancestors are registered, and the walk goes on even when an ancestor is itself
          // foreign.
          while (s != null)
          {
            this.fHasXsdData = true;
            if (this.fXsdTns == "" && NotNull(s.CustomAttributes["ImportedFromNamespace"]) != "")
              this.fXsdTns = NotNull(s.CustomAttributes["ImportedFromNamespace"]);
            for (int j = 0; j < s.Count; j++)
            {
              lEntity = aLibrary.FindEntity(s[j].DataType);
              if (lEntity != null && NotNull(lEntity.CustomAttributes["ImportedFromUrl"]) != NotNull(this.fTargetXsd))
                this.AddExternal(lEntity);
            }
            lEntity = s.AncestorEntity;
            if (lEntity != null && NotNull(lEntity.CustomAttributes["ImportedFromUrl"]) != NotNull(this.fTargetXsd))
              this.AddExternal(lEntity);
            s = lEntity as RodlStruct;
          }
        }
        else if (NotNull(this.fTargetXsd) == "")
          this.AddExternal(s);
      }

      // Enums reference no other types, so they only mark ownership or register themselves.
      for (int i = 0; i < aLibrary.Enums.Count; i++)
      {
        if (NotNull(((RodlEnum)aLibrary.Enums[i]).CustomAttributes["ImportedFromUrl"]) == NotNull(this.fTargetXsd))
        {
          this.fHasXsdData = true;
          if (this.fXsdTns == "" && NotNull(((RodlEnum)aLibrary.Enums[i]).CustomAttributes["ImportedFromNamespace"]) != "")
            this.fXsdTns = NotNull(((RodlEnum)aLibrary.Enums[i]).CustomAttributes["ImportedFromNamespace"]);
        }
        else if (NotNull(this.fTargetXsd) == "")
          this.AddExternal(aLibrary.Enums[i] as RodlEntity);
      }

      // Every service is scanned when no target was given; otherwise only the target. Operations
      // are read from lService[0].
      for (int i = 0; i < aLibrary.Services.Count; i++)
      {
        RodlService lService = aLibrary.Services[i] as RodlService;
        if ((this.fTargetService == null) || (this.fTargetService == lService))
        {

          for (int j = 0; j < lService[0].Count; j++)
          {
            RodlOperation lMeth = lService[0][j];

            // Exceptions named by fault_ attributes are registered only when Convert was given a
            // specific service.
            if (this.fTargetService == lService)
              foreach (DictionaryEntry de in lMeth.CustomAttributes)
                if (de.Key.ToString().StartsWith("fault_"))
                  this.AddExternal(aLibrary.FindEntity(de.Value.ToString()));

            // If the operation's input belongs to the output, foreign In and InOut parameter types
            // are registered. For the target service, an input imported from elsewhere registers
            // its URL under the WSDL target namespace.
            if (NotNull(lMeth.CustomAttributes["InputImportedFromUrl"]) == NotNull(this.fTargetXsd))
            {
              for (int k = 0; k < lMeth.Count; k++)
                if (lMeth[k].ParamFlag == ParamFlags.In || lMeth[k].ParamFlag == ParamFlags.InOut)
                {
                  lEntity = aLibrary.FindEntity(lMeth[k].DataType);
                  if (lEntity != null && NotNull(lEntity.CustomAttributes["ImportedFromUrl"]) != NotNull(this.fTargetXsd))
                    this.AddExternal(lEntity);
                }
            }
            else if (this.fTargetService == lService)
            {
              if (NotNull(lMeth.CustomAttributes["InputImportedFromUrl"]) != "")
                this.AddExternal(this.fTargetNamespace, lMeth.CustomAttributes["InputImportedFromUrl"]);
            }

            // Same rule for the output side, covering InOut and Out parameters plus the result
            // type.
            if (NotNull(lMeth.CustomAttributes["OutputImportedFromUrl"]) == NotNull(this.fTargetXsd))
            {
              for (int k = 0; k < lMeth.Count; k++)
                if (lMeth[k].ParamFlag == ParamFlags.InOut || lMeth[k].ParamFlag == ParamFlags.Out)
                {
                  lEntity = aLibrary.FindEntity(lMeth[k].DataType);
                  if (lEntity != null && NotNull(lEntity.CustomAttributes["ImportedFromUrl"]) != NotNull(this.fTargetXsd))
                    this.AddExternal(lEntity);
                }
              if (lMeth.Result != null)
              {
                lEntity = aLibrary.FindEntity(lMeth.Result.DataType);
                if (lEntity != null && NotNull(lEntity.CustomAttributes["ImportedFromUrl"]) != NotNull(this.fTargetXsd))
                  this.AddExternal(lEntity);
              }
            }
            else if (this.fTargetService == lService)
              if (NotNull(lMeth.CustomAttributes["OutputImportedFromUrl"]) != "")
                this.AddExternal(this.fTargetNamespace, lMeth.CustomAttributes["OutputImportedFromUrl"]);
          }
        }
      }
    }

    /// <summary>
    /// Per-direction filter for wrapper elements, with the same decision table as the
    /// single-argument overload but read from InputImportedFromUrl or OutputImportedFromUrl.
    /// </summary>
    private bool ShouldWriteType(AttributeCollection aAttributes, bool Input)
    {
      if (!this.fExternalTypesAsReferences)
        return true;

      String lImportedFromUrl = Input ? aAttributes["InputImportedFromUrl"] : aAttributes["OutputImportedFromUrl"];
      if (String.IsNullOrEmpty(lImportedFromUrl) && String.IsNullOrEmpty(this.fTargetXsd))
        return true;
      if (String.IsNullOrEmpty(lImportedFromUrl) || String.IsNullOrEmpty(this.fTargetXsd))
        return false;
      return lImportedFromUrl == this.fTargetXsd;
    }

    /// <summary>
    /// Maps null to "" so missing attributes compare equal to empty strings throughout.
    /// </summary>
    private static string NotNull(string s)
    {
      if (s == null)
        return "";
      return s;
    }

    /// <summary>
    /// Writes the document/literal request and response wrapper elements for each operation of the
    /// service and its ancestors. Operations are deduplicated by upper-cased name, like
    /// WriteMessages. An operation without matching parameters gets an empty complexType.
    /// </summary>
    private void WriteLiteralParameters(RodlService aService)
    {
      String lName = this.Unprefix(aService.Name);
      List<String> lMessages = new List<String>();
      while (aService != null)
      {
        for (int i = 0; i < aService.DefaultInterface.Count; i++)
        {
          RodlOperation lMeth = aService.DefaultInterface[i];
          String lUpper = lMeth.Name.ToUpper();
          if (lMessages.IndexOf(lUpper) == -1)
          {
            lMessages.Add(lUpper);
            // SOAPInputNameOverride replaces the default "Svc___Op" element name; the name passes
            // through Unprefix when written.
            String s = lMeth.CustomAttributes["SOAPInputNameOverride"];
            if (String.IsNullOrEmpty(s))
              s = lName + "___" + this.Unprefix(lMeth.Name);

            if (this.ShouldWriteType(lMeth.CustomAttributes, true))
            {
              // This count only decides between an empty complexType and a sequence.
              Int32 lParamCount = 0;
              for (int j = 0; j < lMeth.Count; j++)
                if (lMeth[j].ParamFlag == ParamFlags.In || lMeth[j].ParamFlag == ParamFlags.InOut)
                  lParamCount++;

              this.WriteLn("<xs:element name=\"" + this.Unprefix(s) + "\">", 3);
              if (lParamCount == 0)
                this.WriteLn("<xs:complexType />", 6);
              else
              {
                this.WriteLn("<xs:complexType>", 6);
                this.WriteLn("<xs:sequence>", 9);
                for (int j = 0; j < lMeth.Count; j++)
                {
                  RodlParameter lParam = lMeth[j];
                  if (lParam.ParamFlag == ParamFlags.In || lParam.ParamFlag == ParamFlags.InOut)
                  {
                    RodlStruct lAnonStruct = this.fLibrary.FindEntity(lParam.DataType) as RodlStruct;
                    if (lAnonStruct != null && lAnonStruct.Count == 1 && lAnonStruct.CustomAttributes["Anonymous"] != null && lAnonStruct.CustomAttributes["Anonymous"] == "1")
                    {
                      s = lAnonStruct.CustomAttributes["Nillable"];
                      if (s != null && s == "1")
                        this.WriteLn("<xs:element name=\"" + this.Unprefix(lParam.Name) + "\" type=\"" + this.SoapDataType(lAnonStruct[0].DataType, true) + "\" nillable=\"1\">", 10);
                      else
                        this.WriteLn("<xs:element name=\"" + this.Unprefix(lParam.Name) + "\" type=\"" + this.SoapDataType(lAnonStruct[0].DataType, true) + "\" minOccurs=\"0\" maxOccurs=\"1\">", 10);
                    }
                    else
                      this.WriteLn("<xs:element name=\"" + this.Unprefix(lParam.Name) + "\" type=\"" + this.SoapDataType(lParam.DataType, true) + "\">", 10);
                    this.WriteAnnotation(lParam.Documentation, 12);
                    this.WriteLn("</xs:element>", 10);
                  }
                }
                // InputLax="1" lets the request accept extra elements after the declared
                // parameters.
                if (NotNull(lMeth.CustomAttributes["InputLax"]) == "1")
                  this.WriteLn("<xs:any namespace=\"##any\" processContents=\"lax\"/>", 12);
                this.WriteLn("</xs:sequence>", 9);
                this.WriteLn("</xs:complexType>", 6);
              }
              this.WriteLn("</xs:element>", 3);
            }

            // SOAPOutputNameOverride replaces the default "Svc___OpResponse".
            s = NotNull(lMeth.CustomAttributes["SOAPOutputNameOverride"]);
            if (s == "")
              s = lName + "___" + this.Unprefix(lMeth.Name) + "Response";
            if (this.ShouldWriteType(lMeth.CustomAttributes, false))
            {
              int lParamCount = 0;
              // Here too, the count only decides between an empty complexType and a sequence; the
              // elements themselves are written below.
              for (int j = 0; j < lMeth.Count; j++)
                if (lMeth[j].ParamFlag == ParamFlags.Out || lMeth[j].ParamFlag == ParamFlags.InOut || lMeth[j].ParamFlag == ParamFlags.Result)
                  lParamCount++;
              if (lMeth.Result != null)
                lParamCount++;

              this.WriteLn("<xs:element name=\"" + this.Unprefix(s) + "\">", 3);
              if (lParamCount == 0)
                this.WriteLn("<xs:complexType />", 6);
              else
              {
                this.WriteLn("<xs:complexType>", 6);
                this.WriteLn("<xs:sequence>", 9);

                // The result element comes first, followed by Out and InOut parameters in
                // declaration order, the same order as the rpc response parts.
                if (lMeth.Result != null)
                {
                  RodlParameter lParam = lMeth.Result;
                  RodlStruct lAnonStruct = this.fLibrary.FindEntity(lParam.DataType) as RodlStruct;
                  if (lAnonStruct != null && lAnonStruct.Count == 1 && lAnonStruct.CustomAttributes["Anonymous"] != null && lAnonStruct.CustomAttributes["Anonymous"] == "1")
                  {
                    s = lAnonStruct.CustomAttributes["Nillable"];
                    if (s != null && s == "1")
                      this.WriteLn("<xs:element name=\"" + this.Unprefix(lParam.Name) + "\" type=\"" + this.SoapDataType(lAnonStruct[0].DataType, true) + "\" nillable=\"1\">", 10);
                    else
                      this.WriteLn("<xs:element name=\"" + this.Unprefix(lParam.Name) + "\" type=\"" + this.SoapDataType(lAnonStruct[0].DataType, true) + "\" minOccurs=\"0\" maxOccurs=\"1\">", 10);
                  }
                  else
                    this.WriteLn("<xs:element name=\"" + this.Unprefix(lParam.Name) + "\" type=\"" + this.SoapDataType(lParam.DataType, true) + "\">", 10);
                  this.WriteAnnotation(lParam.Documentation, 12);
                  this.WriteLn("</xs:element>", 10);
                }
                for (int j = 0; j < lMeth.Count; j++)
                {
                  RodlParameter lParam = lMeth[j];
                  if (lParam.ParamFlag == ParamFlags.Out || lParam.ParamFlag == ParamFlags.InOut)
                  {
                    RodlStruct lAnonStruct = this.fLibrary.FindEntity(lParam.DataType) as RodlStruct;
                    if (lAnonStruct != null && lAnonStruct.Count == 1 && lAnonStruct.CustomAttributes["Anonymous"] != null && lAnonStruct.CustomAttributes["Anonymous"] == "1")
                    {
                      s = lAnonStruct.CustomAttributes["Nillable"];
                      if (s != null && s == "1")
                        this.WriteLn("<xs:element name=\"" + this.Unprefix(lParam.Name) + "\" type=\"" + this.SoapDataType(lAnonStruct[0].DataType, true) + "\" nillable=\"1\">", 10);
                      else
                        this.WriteLn("<xs:element name=\"" + this.Unprefix(lParam.Name) + "\" type=\"" + this.SoapDataType(lAnonStruct[0].DataType, true) + "\" minOccurs=\"0\" maxOccurs=\"1\">", 10);
                    }
                    else
                      this.WriteLn("<xs:element name=\"" + this.Unprefix(lParam.Name) + "\" type=\"" + this.SoapDataType(lParam.DataType, true) + "\">", 10);
                    this.WriteAnnotation(lParam.Documentation, 12);
                    this.WriteLn("</xs:element>", 10);
                  }
                }
                // OutputLax="1" appends the wildcard to the response.
                if (NotNull(lMeth.CustomAttributes["OutputLax"]) == "1")
                  this.WriteLn("<xs:any namespace=\"##any\" processContents=\"lax\"/>", 12);
                this.WriteLn("</xs:sequence>", 9);
                this.WriteLn("</xs:complexType>", 6);
              }
              this.WriteLn("</xs:element>", 3);

            }
          }
        }
        aService = aService.AncestorEntity as RodlService;
      }

    }

    /// <summary>
    /// Chooses the prefix for an exception's element. In WSDL mode, a namespace equal to fXsdTns
    /// gives "tns:Type". A registered external namespace gives "ns{i}:" plus the unprefixed name.
    /// Anything else falls back to "tns:Type".
    /// </summary>
    private string GetPrefix(string aType, string aNamespace)
    {
      aNamespace = NotNull(aNamespace);
      if (NotNull(this.fTargetXsd) == "" && aNamespace == NotNull(this.fXsdTns))
        return "tns:" + aType;
      if (aNamespace != "" && this.fExternalRefs.IndexOf(aNamespace) != -1)
        return "ns" + this.fExternalRefs.IndexOf(aNamespace).ToString() + ":" + this.Unprefix(aType);
      return "tns:" + aType;
    }

    /// <summary>
    /// Fault messages exist only in document mode, one part per exception member. With ElementName
    /// set, parts point at that element through GetPrefix; otherwise they are typed by the member's
    /// data type.
    /// </summary>
    void WriteExceptionMessage(RodlException AnException)
    {
      if (!this.fUseDocument)
        return;

      this.WriteLn("<wsdl:message name=\"" + this.Unprefix(AnException.Name) + "\">", 3);
      for (int i = 0; i < AnException.Count; i++)
      {
        RodlTypedEntity pi = AnException[i];
        if (!String.IsNullOrEmpty(AnException.CustomAttributes["ElementName"]))
          this.WriteLn(String.Format("<wsdl:part name=\"{0}\" element=\"{1}\" />", pi.Name, this.GetPrefix(AnException.CustomAttributes["ElementName"], NotNull(AnException.CustomAttributes["ElementNamespace"]))), 6);
        else
          this.WriteLn(String.Format("<wsdl:part name=\"{0}\" type=\"{1}\" />", pi.Name, this.SoapDataType(pi.DataType, true)), 6);
      }
      this.WriteLn("</wsdl:message>", 3);
    }

    /// <summary>
    /// An attribute "fault_NotFound" = "ENotFound" produces &lt;wsdl:fault name="NotFound"
    /// message="tns:ENotFound" /&gt;. Substring(6) drops the "fault_" key prefix. Faults naming an
    /// entity the library cannot find are left out.
    /// </summary>
    private void WriteExceptionParts(RodlOperation aMeth)
    {
      if (!this.fUseDocument)
        return;

      foreach (DictionaryEntry de in aMeth.CustomAttributes)
      {
        if (de.Key.ToString().StartsWith("fault_"))
        {
          if (this.fLibrary.FindEntity(de.Value.ToString()) != null)
            this.WriteLn(String.Format("<wsdl:fault name=\"{0}\" message=\"tns:{1}\" />", de.Key.ToString().Substring(6), de.Value), 9);
        }
      }
    }

    /// <summary>
    /// In reference mode, exceptions whose ElementUrl differs from TargetXsd are skipped, so WSDL
    /// output keeps only those without ElementUrl. There are three shapes. ElementName without
    /// ElementType gives an element with an inline complexType. ElementType set gives a named
    /// complexType followed by a top-level element of that type. With neither, the complexType is
    /// named after the exception.
    /// </summary>
    private void WriteExceptionElement(RodlException anException)
    {
      if (this.fExternalTypesAsReferences && NotNull(anException.CustomAttributes["ElementUrl"]) != NotNull(this.fTargetXsd))
        return;

      if (NotNull(anException.CustomAttributes["ElementType"]) == "" && NotNull(anException.CustomAttributes["ElementName"]) != "")
      {
        this.WriteLn(String.Format("<xs:element name=\"{0}\">", anException.CustomAttributes["ElementName"]), 9);
        this.WriteAnnotation(anException.Documentation, 9);
        this.WriteLn("<xs:complexType>", 9);
      }
      else
      {
        if (NotNull(anException.CustomAttributes["ElementType"]) == "")
          this.WriteLn(String.Format("<xs:complexType name=\"{0}\">", anException.Name), 9);
        else
          this.WriteLn(String.Format("<xs:complexType name=\"{0}\">", anException.CustomAttributes["ElementType"]), 9);
        this.WriteAnnotation(anException.Documentation, 9);
      }
      // An exception with an ancestor extends it, and only its own members go in the sequence.
      if (!String.IsNullOrEmpty(anException.AncestorName))
      {
        this.WriteLn("<xs:complexContent>", 9);
        this.WriteLn(String.Format("<xs:extension base=\"{0}\">", this.SoapDataType(anException.AncestorName, true)), 9);
      }
      this.WriteLn("<xs:sequence>", 12);
      for (int i = 0; i < anException.Count; i++)
      {
        RodlTypedEntity pi = (RodlTypedEntity)anException[i];
        // The type is looked up in the exception's own library, and anonymous single-member
        // structs are inlined as in WriteStruct.
        RodlStruct anonStruct = anException.OwnerLibrary.FindEntity(pi.DataType) as RodlStruct;
        if (anonStruct != null && anonStruct.Count == 1 && NotNull(anonStruct.CustomAttributes["Anonymous"]) == "1")
        {
          if (NotNull(anonStruct.CustomAttributes["Nillable"]) == "1")
            this.WriteLn(String.Format("<xs:element name=\"{0}\" type=\"{1}\" nillable=\"1\">", this.Unprefix(pi.Name), this.SoapDataType(anonStruct[0].DataType, true)), 15);
          else
            this.WriteLn(String.Format("<xs:element name=\"{0}\" type=\"{1}\" minOccurs=\"0\" maxOccurs=\"1\">", this.Unprefix(pi.Name), this.SoapDataType(anonStruct[0].DataType, true)), 15);
        }
        else
          this.WriteLn(String.Format("<xs:element name=\"{0}\" type=\"{1}\">", this.Unprefix(pi.Name), this.SoapDataType(pi.DataType, true)), 15);
        this.WriteAnnotation(pi.Documentation, 15);
        this.WriteLn("</xs:element>", 15);
      }
      this.WriteLn("</xs:sequence>", 12);
      if (anException.AncestorEntity != null)
      {
        this.WriteLn("</xs:extension>", 9);
        this.WriteLn("</xs:complexContent>", 9);
      }
      this.WriteLn("</xs:complexType>", 9);
      // Closes the element that wraps the anonymous complexType, using the same condition that
      // opened it.
      if (NotNull(anException.CustomAttributes["ElementType"]) == "" && NotNull(anException.CustomAttributes["ElementName"]) != "")
        this.WriteLn("</xs:element>", 9);
      // In the ElementType case, the top-level element is written after the named type, with the
      // type name used as given.
      if (NotNull(anException.CustomAttributes["ElementType"]) != "")
        this.WriteLn(String.Format("<xs:element name=\"{0}\" type=\"{1}\" />", anException.CustomAttributes["ElementName"], anException.CustomAttributes["ElementType"]), 9);
    }
  }
}
