// The tests reach the internal helpers (Serializer, XmlNodeConfigReader) of the model.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
