// Namespaces that files of this program import without using a type from them. A namespace exists
// only with a type in it, so each holds this one empty type.

namespace SellaTo.Utils.Extensions { public static class NamespaceHome { } }

namespace SellaTo.Utils.Formatters.Ordinal { public static class NamespaceHome { } }

namespace SellaTo.Utils.Datetime.Julian.Moment { public static class NamespaceHome { } }

namespace SellaTo.Utils.Datetime.Calendar.YearMonthDay { public static class NamespaceHome { } }

namespace SellaTo.DataTier.SQLite.Util { public static class NamespaceHome { } }

namespace SellaTo.Config { public static class NamespaceHome { } }

namespace SellaTo.Info.AdditionalForm.Filters { public static class NamespaceHome { } }

namespace SellaTo.Presenters.EventsFilter { public static class NamespaceHome { } }
