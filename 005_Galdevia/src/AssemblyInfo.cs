// The tests reach the internal helpers (Serializer, XmlNodeConfigReader) of the model; the
// configuration service validates through the internal SystemConfig.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("IPOConfigService.Service")]
