/*
 * Supplies one activator class per data type in the Logistik namespace, covering settings,
 * requests, responses and records, and each is marked with the SDK's ActivatorAttribute. Every
 * activator overrides CreateInstance to build a new object of exactly one target type using that
 * type's parameterless constructor. Code holding only a BranoMex.SDK.TypeActivator reference can
 * therefore get an instance through a virtual call without naming the concrete class. Most derive
 * straight from TypeActivator, but several request activators derive from
 * TGenericRequest_Activator and two response activators from TGenericResponse_Activator. None of
 * these classes declares a field.
 */
using BranoMex.SDK;
using System.Reflection;
using BranoMex.Utils;

namespace Logistik {
  /// <summary>
  /// Every activator here follows one shape: this attribute, a parameterless constructor chaining
  /// to base(), and a CreateInstance override that returns a new object.
  /// </summary>
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TGetBookingRowForResponse_Activator : BranoMex.SDK.TypeActivator {
    /// <summary>
    /// The constructor takes no arguments and only chains to the base constructor, so the activator
    /// needs no setup before CreateInstance is called.
    /// </summary>
    public TGetBookingRowForResponse_Activator() : 
        base() {
    }
    
    /// <summary>
    /// Returns a new TGetBookingRowForResponse on each call, and because the return type is object,
    /// the caller must cast the result to use its members.
    /// </summary>
    public override object CreateInstance() {
      return new TGetBookingRowForResponse();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TDelimitedBarcodeMapping_Activator : BranoMex.SDK.TypeActivator {
    public TDelimitedBarcodeMapping_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TDelimitedBarcodeMapping();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TGenericRequest_Activator : BranoMex.SDK.TypeActivator {
    public TGenericRequest_Activator() : 
        base() {
    }
    
    /// <summary>
    /// On this class the call yields a TGenericRequest, but on a subclass such as
    /// TGetProjectsRequest_Activator the subclass override runs instead and this body is skipped.
    /// </summary>
    public override object CreateInstance() {
      return new TGenericRequest();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TGenericResponse_Activator : BranoMex.SDK.TypeActivator {
    public TGenericResponse_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TGenericResponse();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TGetProjectsRequest_Activator : TGenericRequest_Activator {
    public TGetProjectsRequest_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TGetProjectsRequest();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TGetProjectsResponse_Activator : BranoMex.SDK.TypeActivator {
    public TGetProjectsResponse_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TGetProjectsResponse();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TProject_Activator : BranoMex.SDK.TypeActivator {
    public TProject_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TProject();
    }
  }

  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TProfitCentre_Activator : BranoMex.SDK.TypeActivator {
    public TProfitCentre_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TProfitCentre();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TGetProfitCentresRequest_Activator : TGenericRequest_Activator {
    public TGetProfitCentresRequest_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TGetProfitCentresRequest();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TGetProfitCentresReponse_Activator : TGenericResponse_Activator {
    public TGetProfitCentresReponse_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TGetProfitCentresReponse();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TDelimitedBarcodeSettings_Activator : BranoMex.SDK.TypeActivator {
    public TDelimitedBarcodeSettings_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TDelimitedBarcodeSettings();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TUppdateraLagerplatsRequest_Activator : TGenericRequest_Activator {
    public TUppdateraLagerplatsRequest_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TUppdateraLagerplatsRequest();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TUppdateraLagerplatsResponse_Activator : TGenericResponse_Activator {
    public TUppdateraLagerplatsResponse_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TUppdateraLagerplatsResponse();
    }
  }
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TManualDeliveryInSettings_Activator : BranoMex.SDK.TypeActivator {
    public TManualDeliveryInSettings_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TManualDeliveryInSettings();
    }
  }
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TManualDeliveryOutSettings_Activator : BranoMex.SDK.TypeActivator {
    public TManualDeliveryOutSettings_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TManualDeliveryOutSettings();
    }
  }
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TInventorySettings_Activator : BranoMex.SDK.TypeActivator {
    public TInventorySettings_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TInventorySettings();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TBarcodeTypesAllowed_Activator : BranoMex.SDK.TypeActivator {
    public TBarcodeTypesAllowed_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TBarcodeTypesAllowed();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TOrderSettings_Activator : BranoMex.SDK.TypeActivator {
    public TOrderSettings_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TOrderSettings();
    }
  }
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TDeliverySettings_Activator : BranoMex.SDK.TypeActivator {
    public TDeliverySettings_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TDeliverySettings();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TTestSettings_Activator : BranoMex.SDK.TypeActivator {
    public TTestSettings_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TTestSettings();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TArtInfoSettings_Activator : BranoMex.SDK.TypeActivator {
    public TArtInfoSettings_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TArtInfoSettings();
    }
  }
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TBookingSettings_Activator : BranoMex.SDK.TypeActivator {
    public TBookingSettings_Activator() : 
        base() {
    }
    
    /// <summary>
    /// Each call allocates a new TBookingSettings, so a caller that wants one shared instance must
    /// keep the first result rather than call CreateInstance again.
    /// </summary>
    public override object CreateInstance() {
      return new TBookingSettings();
    }
  }
  
  [BranoMex.SDK.ActivatorAttribute()]
  [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
  public class TGetOffLineArticlesRequest_Activator : TGenericRequest_Activator {
    public TGetOffLineArticlesRequest_Activator() : 
        base() {
    }
    
    public override object CreateInstance() {
      return new TGetOffLineArticlesRequest();
    }
  }
}
