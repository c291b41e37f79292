/*
 * Holds string keys and file names shared across the codebase, grouped by region, plus the display
 * weight range. The class is not static, so PolicyConstants can derive from it and expose all of
 * these keys together with its own. The regions cover manifest keys, file and archive names,
 * deprecated keys, signature keys and display keys.
 */
namespace DaldeLix.Common.Annotations
{
    public class Constants
    {
        #region PARA keys constants

        public const string PAYLOAD_KEY = "payload";
        public const string PLUGIN_KEY = "plugin";
        public const string PLUGINS_KEY = "plugins";
        /// <summary>
        /// The constant name and its value differ: PARATEXT_KEY holds "spec", so search by the
        /// value when tracing where data is read.
        /// </summary>
        public const string PARATEXT_KEY = "spec";
        public const string EVENTS_KEY = "events";
        public const string NAME_KEY = "name";
        public const string VERSION_KEY = "version";

        public const string UUID_KEY = "uuid";

        public const string MONIKER_KEY = "moniker";

        public const string RESOURCES_KEY = "resources";
        public const string LOCALIZATION_KEY = "l10n";
        public const string LOCALE_KEY = "locale";
        public const string DESCRIPTION_KEY = "description";
        public const string REMARKS_KEY = "remarks";

        public const string CATEGORY_KEY = "category";
        public const string PUBLISHER_KEY = "publisher";
        public const string SUPPORT_KEY = "support";
        public const string WEBSITE_KEY = "website";
        public const string ICON_KEY = "icon";

        public const string RELEASENOTES_KEY = "releasenotes";
        public const string DESCRIPTOR_KEY = "descriptor";

        public const string DEFAULT_KEY = "default";
        public const string DEPRECATED_KEY = "deprecated";

        public const string PROPERTIES_KEY = "properties";
        public const string DEFINITIONS_KEY = "definitions";

        #endregion

        #region PARA Constants

        /// <summary>
        /// Fixed file names, compared as whole names with their ".decl" or ".ico" extension
        /// included.
        /// </summary>
        public const string FILE_PLUGINDECLARATION = "plugin.decl";
        public const string FILE_EVENTDECLARATION = "event.decl";
        public const string FILE_POLICYDECLARATION = "policy.decl";
        public const string FILE_COMMANDDECLARATION = "command.decl";
        public const string FILE_STATEDECLARATION = "state.decl";

        public const string FILE_PLUGINICON = "plugin.ico";

        /// <summary>
        /// Folder names have no trailing slash; the ARCHIVE_*_ENTRY forms below add one.
        /// </summary>
        public const string DOCS_FOLDER = "docs";
        public const string MSI_FOLDER = "msi";

        public const string ARCHIVE_MANIFEST_FILE = "manifest.json";
        /// <summary>
        /// Includes the leading dot, so it matches an extension string that also carries the dot.
        /// </summary>
        public const string ARCHIVE_EXT = ".par";
        /// <summary>
        /// The trailing slash lets these act as archive entry prefixes; for example
        /// "docs/readme.txt" starts with ARCHIVE_DOCS_ENTRY.
        /// </summary>
        public const string ARCHIVE_CERT_ENTRY = "cert/";
        public const string ARCHIVE_DOCS_ENTRY = "docs/";
        public const string ARCHIVE_MSI_ENTRY = "msi/";

        public const string ENUM_BEHAVIOR_KEY = "enumFlag";

        // Regex for release notes files.
        public const string RELEASENOTES_PATTERN = "releasenotes-[a-z]{2}.txt$";

        #endregion

        #region Deprecated/Unimplemented

        public const string STATES_KEY = "states";

        public const string TYPE_KEY = "type";
        public const string CONSTRAINTS_KEY = "constraints";
        public const string SERVICE_KEY = "service";

        #endregion

        #region Signature Constants
        public const string SIGNATURE_KEY = "signature";
        public const string SIGNATURE_ALGORITHM_KEY = "alg";
        public const string SIGNATURE_VALUE_KEY = "value";

        #endregion

        #region Display Constants
        public const string FILTER_KEY = "filter";
        public const string DISPLAY_KEY = "display";

        public const string WEIGHT_KEY = "weight";
        public const string ENUMVALUE_KEY = "enumValue";
        public const string ORD_KEY = "ord";

        public const string DISPLAY_GROUP_ID_KEY = "groupId";
        public const string DISPLAY_GROUPS_KEY = "groups";
        /// <summary>
        /// These three hold the same strings as UUID_KEY, NAME_KEY and WEIGHT_KEY, so group objects
        /// and top-level objects use identical key names.
        /// </summary>
        public const string DISPLAY_GROUPS_UUID_KEY = "uuid";
        public const string DISPLAY_GROUPS_NAME_KEY = "name";
        public const string DISPLAY_GROUPS_WEIGHT_KEY = "weight";

        /// <summary>
        /// The default equals the minimum; DisplayGroupAttribute's Weight setter throws for values
        /// outside WEIGHT_MIN to WEIGHT_MAX, both ends included.
        /// </summary>
        public const double WEIGHT_DEFAULT = 0.0;
        public const double WEIGHT_MIN = 0.0;
        public const double WEIGHT_MAX = 1.0;

        #endregion Display Constants

        public const string REFERENCE_KEY = "$ref";
        /// <summary>
        /// Appending a definition name gives a reference such as "#/definitions/Foo", which points
        /// into the DEFINITIONS_KEY section in JSON Schema style.
        /// </summary>
        public const string REF_DEFINITIONS_KEY_PATH = "#/definitions/";
    }
}
