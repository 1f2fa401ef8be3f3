using System;
using System.Xml;

namespace BranoMex.SDK
{
  /// <summary>
  /// Event data for a SOAP fault, holding its raw node and text parts as passed in; values are set
  /// only by the constructor and never change afterwards.
  /// </summary>
  public class SoapFaultArgs : EventArgs
  {
    XmlNode fFaultNode;
    string fFaultCode;
    string fFaultActor;
    string fFaultString;
    string fFaultDetail;

    /// <summary>
    /// The faultnode for the SOAP fault.
    /// </summary>
    public XmlNode FaultNode { get { return fFaultNode; } }
    /// <summary>
    /// The faultcode for the SOAP fault.
    /// </summary>
    public string FaultCode { get { return fFaultCode; } }
    /// <summary>
    /// The actor for the SOAP fault.
    /// </summary>
    public string FaultActor { get { return fFaultActor; } }
    /// <summary>
    /// The faultstring for the SOAP fault.
    /// </summary>
    public string FaultString { get { return fFaultString; } }
    /// <summary>
    /// The deatail for the SOAP fault.
    /// </summary>
    public string FaultDetail { get { return fFaultDetail; } }

    /// <summary>
    /// Stores each argument unchanged, with no null checks, so any part the fault lacked stays
    /// null.
    /// </summary>
    public SoapFaultArgs(XmlNode aFaultNode, string aFaultCode, string aFaultActor, string aFaultString, string aFaultDetail)
    {
      this.fFaultNode = aFaultNode;
      this.fFaultCode = aFaultCode;
      this.fFaultActor = aFaultActor;
      this.fFaultString = aFaultString;
      this.fFaultDetail = aFaultDetail;
    }
  }
}
