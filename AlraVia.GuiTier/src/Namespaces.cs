// Namespaces that files of this program import without using a type from them. A namespace exists
// only with a type in it, so each holds this one empty type.

namespace AlraVia.Properties { public static class NamespaceHome { } }

namespace AlraVia.GuiTier.Events.Form { public static class NamespaceHome { } }
