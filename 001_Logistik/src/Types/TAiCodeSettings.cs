namespace Logistik
{
    /// <summary>
    /// Groups a default-value TAiCodeField, a TAiMappableFields row field and the mappings array;
    /// exposed as aicode_properties.
    /// </summary>
    public class TAiCodeSettings
    {
        public TAiCodeField defaultvaluefield { get; set; }
        public TAiMappableFields mappedrowfield { get; set; }
        public TAiCodeMapping[] mappings { get; set; }
    }
}
