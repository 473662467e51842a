/*
 * Maps a fixed list of label keys to localized strings read from resources embedded in the
 * executing assembly. Callers either read one of the static string properties, each of which
 * passes its own eKeys member to GetLabel, or call a GetLabel overload directly with an eKeys
 * value, its integer value, or a raw resource name. The enum-based lookups use the member's
 * declared name as the resource name, so resource entries must be spelled exactly like the enum
 * members. Lookups use the calling thread's UI culture unless a culture is passed explicitly, and
 * a missing entry is logged and turned into the placeholder "???" instead of null.
 */
using System;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using BusinessObjects.Logging;

namespace BusinessObjects.Bridges.Plugin.DI
{
	/// <summary>
	/// Sealed, with only static members and a private constructor, so it serves purely as a static
	/// lookup table. Its full type name is also the resource base name (see _rm), so renaming the
	/// class or moving it to another namespace changes which embedded resources are found.
	/// </summary>
	internal sealed class ResourceMgr {
		/// <summary>
		/// Blocks instantiation; the class holds no per-instance state.
		/// </summary>
		private ResourceMgr() {}

		/// <summary>
		/// Members take the default values 0, 1, 2 and so on in declaration order, and that order
		/// matters: GetLabel(int) casts integers straight to eKeys, and GetKeys walks the values 0
		/// to Count-1. Inserting or reordering members changes which label an existing integer
		/// selects. For example, ID_BUW_TITLE is 0 and ID_ERROR_INFOPROVIDER, the last member, is
		/// 193. Each member's name, not its value, is the resource name looked up.
		/// </summary>
		public enum eKeys {
			ID_BUW_TITLE,
			ID_BUW_BT_BACK,
			ID_BUW_BT_NEXT,
			ID_BUW_BT_CANCEL,
			ID_BUW_BT_FINISH,

			ID_BUW_TITLE_COM,
			ID_CBUW_BT_BACK,
			ID_CBUW_BT_NEXT,
			ID_CBUW_BT_CANCEL,
			ID_CBUW_BT_FINISH,

			ID_UUW_TITLE,
			ID_UBUW_BT_BACK,
			ID_UBUW_BT_NEXT,
			ID_UBUW_BT_CANCEL,
			ID_UBUW_BT_FINISH,
			ID_UUW_TITLE_COM,

			ID_CUBUW_BT_BACK,
			ID_CUBUW_BT_NEXT,
			ID_CUBUW_BT_CANCEL,
			ID_CUBUW_BT_FINISH,

			ID_CW_TITLE,
			ID_CW_BT_BACK,
			ID_CW_BT_NEXT,
			ID_CW_BT_CANCEL,
			ID_CW_BT_FINISH,

			ID_BUW_TITLE_DI,

			ID_UUW_TITLE_DI,

			// CWM parameters selection
			ID_BUCEP_TITLELABEL_NET,
			ID_BUCEP_TITLELABEL_COM,
			ID_BUCEP_TITLELABEL_DI,
			ID_BUCEP_SUBTITLELABEL,
			ID_BUCEP_GTL_CWM_COLUMN_NAME,
			ID_BUCEP_GTL_BO_COLUMN_NAME,
			ID_BUCEP_TOOLTIP_SHOW_PROPERTIES,

			// Connection settings
			ID_BUIP_TITLELABEL_NET,
			ID_BUIP_TITLELABEL_COM,
			ID_BUIP_TITLELABEL_DI,
			ID_BUIP_SUBTITLELABEL,
			ID_BUIP_GB_SETTINGS,
			ID_BUIP_LB_CONNECTION,
			ID_BUIP_LB_UNV_NAME,
			ID_BUIP_LB_SAVE_UNV_AUTO,
			ID_BUIP_LB_REPLACE_UNV,
			ID_BUIP_LV_CONNECTION_COLUMN_1,
			ID_BUIP_LV_CONNECTION_COLUMN_2,
			ID_BUIP_LV_CONNECTION_COLUMN_3,
			ID_BUIP_LV_CONNECTION_COLUMN_4,
			ID_BUIP_BT_OPTIONS,

			// Report parameters
			ID_BURP_TITLELABEL_NET,
			ID_BURP_TITLELABEL_COM,
			ID_BURP_TITLELABEL_DI,
			ID_BURP_SUBTITLELABEL,
			ID_BURP_GB_RESUME,
			ID_BURP_PG_CONNECTION_GRP,
			ID_BURP_PG_CONNECTION_NAME,
			ID_BURP_PG_CONNECTION_NAME_DESC,
			ID_BURP_PG_CONNECTION_TYPE,
			ID_BURP_PG_CONNECTION_TYPE_DESC,
			ID_BURP_PG_UNV_GRP,
			ID_BURP_PG_UNV_NAME,
			ID_BURP_PG_UNV_NAME_DESC,
			ID_BURP_PG_SAVE_UNV,
			ID_BURP_PG_SAVE_UNV_DESC,
			ID_BURP_PG_REPLACE_UNV,
			ID_BURP_PG_REPLACE_UNV_DESC,
			ID_BURP_PG_FILES_GRP,
			ID_BURP_PG_UNV_SRC_FILE,
			ID_BURP_PG_UNV_SRC_FILE_DESC,
			ID_BURP_PG_PARAM_FILE,
			ID_BURP_PG_PARAM_FILE_DESC,
			ID_BURP_PG_TRACES_GRP,
			ID_BURP_PG_TRACES,
			ID_BURP_PG_TRACES_DESC,

			// Summary page for universe change settings
			ID_BUWP_TITLE,
			ID_BUWP_TITLE_DESC,
			ID_BUWP_LB_NEXT,

			ID_CWP_TITLE,
			ID_CWP_TITLE_DESC,
			ID_CWP_LB_NEXT,

			// Options Form dialog box
			ID_OF_TITLE,
			ID_OF_BT_OK,
			ID_OF_BT_CANCEL,

			// Plugin options
			ID_PP_TP_GENERAL,
			ID_PP_GB_TRACES_DIR,
			ID_PP_TP_FILES,
			ID_PP_GB_XML_FOLDER,
			IP_PP_PARAM_FILE,
			ID_PP_TP_UPDATE,
			ID_PP_GB_REF_FILE,
			ID_PP_RB_DEFAULT,
			ID_PP_RB_CUSTOM,
			ID_PP_TP_DESC,
			ID_PP_GB_TECH_DESC,
			ID_PP_RB_KEEP,
			ID_PP_RB_CONCAT,
			ID_PP_RB_REPLACE,
			ID_PP_TP_PROPS,
			ID_PP_GB_BUSINESS_NAME,
			ID_PP_GB_MAPPING_EXP,
			ID_PP_GB_OBJ_TYPE,
			ID_PP_GB_BUSINESS_DESC,
			ID_PP_GB_LINEAGE,
			ID_PP_PH_PROPERTIES,

			ID_PCP_TITLE_CREATE,
			ID_PCP_TITLE_UPDATE,
			ID_PCP_TITLE_CREATE_DI,
			ID_PCP_SUBTITLE,

			// Universe file selection
			ID_UFCP_TITLELABEL_NET,
			ID_UFCP_TITLELABEL_COM,
			ID_UFCP_TITLELABEL_DI,
			ID_UFCP_SUBTITLELABEL,
			ID_UFCP_GB_UNV,
			ID_UFCP_LB_UNV,
			ID_UFCP_BT_OPTIONS,

			ID_UUCEP_TITLELABEL_NET,
			ID_UUCEP_TITLELABEL_COM,
			ID_UUCEP_TITLELABEL_DI,
			ID_UUCEP_SUBTITLELABEL,
			ID_UUCEP_GTL_CWM_COLUMN_NAME,
			ID_UUCEP_GTL_BO_COLUMN_NAME,
			ID_UUCEP_TOOLTIP_SHOW_PROPERTIES,
			ID_UUCEP_TOOLTIP_SHOW_DIFF,

			// Connection settings
			ID_UUIP_TITLELABEL_NET,
			ID_UUIP_TITLELABEL_COM,
			ID_UUIP_TITLELABEL_DI,
			ID_UUIP_SUBTITLELABEL,
			ID_UUIP_GB_SETTINGS,
			ID_UUIP_LB_UNV,
			ID_UUIP_CB_SAVE_UNV_AUTO,
			ID_UUIP_BT_OPTIONS,

			// Report parameters
			ID_UURP_TITLELABEL_NET,
			ID_UURP_TITLELABEL_COM,
			ID_UURP_TITLELABEL_DI,
			ID_UURP_SUBTITLELABEL,
			ID_UURP_GB_RESUME,
			ID_UURP_PG_UNV_GRP,
			ID_UURP_PG_UNV_NAME,
			ID_UURP_PG_UNV_NAME_DESC,
			ID_UURP_PG_UNV_SAVE_AUTO,
			ID_UURP_PG_UNV_SAVE_AUTO_DESC,
			ID_UURP_PG_FILES_GRP,
			ID_UURP_PG_UNV_FILE,
			ID_UURP_PG_UNV_FILE_DESC,
			ID_UURP_PG_PARAM_FILE,
			ID_UURP_PG_PARAM_FILE_DESC,
			ID_UURP_PG_REF_FILE,
			ID_UURP_PG_REF_FILE_DESC,
			ID_UURP_PG_TRACES_GRP,
			ID_UURP_PG_TRACES_DIR,
			ID_UURP_PG_TRACES_DIR_DESC,
			ID_UURP_PG_OPTIONS_GRP,
			ID_UURP_PG_OPTIONS_TECHDESC,
			ID_UURP_PG_OPTIONS_TECHDESC_DESC,
			ID_UURP_PG_OPTIONS_BUSINESS_NAME,
			ID_UURP_PG_OPTIONS_BUSINESS_NAME_DESC,
			ID_UURP_PG_OPTIONS_BUSINESSDESC,
			ID_UURP_PG_OPTIONS_BUSINESSDESC_DESC,
			ID_UURP_PG_OPTIONS_OBJ_TYPE,
			ID_UURP_PG_OPTIONS_OBJ_TYPE_DESC,
			ID_UURP_PG_OPTIONS_MAPPING_EXP,
			ID_UURP_PG_OPTIONS_MAPPING_EXP_DESC,
			ID_UURP_PG_OPTIONS_LINEAGE,
			ID_UURP_PG_OPTIONS_LINEAGE_DESC,

			// Summary page for universe update settings
			ID_UUWP_TITLE,
			ID_UUWP_TITLE_DESC,
			ID_UUWP_LB_NEXT,

			// Native XML folder selection
			ID_XMLFCP_TITLE,
			ID_XMLFCP_SUBTITLE,
			ID_XMLFCP_UNV_CREATE,
			ID_XMLFCP_UNV_UPDATE,
			ID_XMLFCP_GB_FILE,
			ID_XMLFCP_LB_FILE,

			// ERRORS
			ID_ERROR_BUCEP_SELECT,
			ID_ERROR_BUIP_CONNNECTION_SELECT,
			ID_ERROR_BUIP_UNV_NAME,
			ID_ERROR_BUIP_UNV_TRUNC,
			ID_ERROR_BUIP_FILE_EXISTS,
			ID_ERROR_PP_TRACES_DIR,
			ID_ERROR_PP_XML_SRC_DIR,
			ID_ERROR_PP_XML_PARAM_PARENT_DIR,
			ID_ERROR_PP_REF_FILE,
			ID_ERROR_PCP_DB_SELECT,
			ID_ERROR_PCP_MULTI_PROVIDER,
			ID_ERROR_PCP_NO_PROVIDER,
			ID_ERROR_PCP_NO_PROVIDER_SELECTED,
			ID_ERROR_UFCP_UNV_SELECT,
			ID_ERROR_UFCP_UNV_UNV_NOT_EXIST,
			ID_ERROR_UUCEP_UNV_SELECT,
			ID_ERROR_UUCEP_SELECT,
			ID_ERROR_UUCEP_UNV_OPEN,
			ID_ERROR_XMLFCP_SELECT,
			ID_ERROR_XMLFCP_FILE_NOT_EXIST,
			ID_ERROR_MULTIINFOPROVIDER,
			ID_ERROR_INFOPROVIDER,
		}

		/// <summary>
		/// Must equal the number of eKeys members; the list above holds exactly 194. GetKeys sizes
		/// its array from this value. If a member is added without raising Count, the new key is
		/// left out of GetKeys. If Count is larger than the member count, GetKeys produces null
		/// entries, because Enum.GetName returns null for an undefined value.
		/// </summary>
		public const int Count = 194;

		/// <summary>
		/// Created once, when the class is first used. The base name is the class's full name, so
		/// the embedded neutral resources and any satellite assemblies must be named after this
		/// type; ResourceManager falls back from the requested culture through its parent cultures
		/// to those neutral resources. If no resources with this base name exist at all, GetString
		/// throws MissingManifestResourceException rather than returning null, so the "???"
		/// fallback below covers only a missing entry, not a missing resource file.
		/// </summary>
		private static ResourceManager _rm = new ResourceManager(typeof(ResourceMgr).FullName, Assembly.GetExecutingAssembly());

		// LOCAL Wizard
		public static string ID_BUW_TITLE
		{
			// Like every property below it, this getter looks the label up again on each read,
			// using the calling thread's current UI culture at that moment. Nothing is cached in
			// this class, so a change made through CultureInfo takes effect on the next read. A
			// key absent from the resources comes back as "???", never null.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUW_TITLE); }
		}

		public static string ID_BUW_BT_BACK
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUW_BT_BACK); }
		}

		public static string ID_BUW_BT_NEXT
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUW_BT_NEXT); }
		}

		public static string ID_BUW_BT_CANCEL
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUW_BT_CANCEL); }
		}

		public static string ID_BUW_BT_FINISH
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUW_BT_FINISH); }
		}

		public static string ID_BUW_TITLE_COM
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUW_TITLE_COM); }
		}

		// CWM - LOCAL Wizard
		public static string ID_CBUW_BT_BACK
		{
			// These keys are separate from the ID_BUW_BT_* ones above, so each needs its own
			// resource entry; translating one set leaves the other unchanged.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CBUW_BT_BACK); }
		}

		public static string ID_CBUW_BT_NEXT
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CBUW_BT_NEXT); }
		}

		public static string ID_CBUW_BT_CANCEL
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CBUW_BT_CANCEL); }
		}

		public static string ID_CBUW_BT_FINISH
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CBUW_BT_FINISH); }
		}

		// LOCAL Wizard - UPDATE Universe
		public static string ID_UUW_TITLE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUW_TITLE); }
		}

		public static string ID_UBUW_BT_BACK
		{
			// The property and enum member here use the UBUW prefix, while the title above uses
			// UUW. The resource entry must match the enum member's name exactly, ID_UBUW_BT_BACK
			// in this case, for the lookup to succeed.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UBUW_BT_BACK); }
		}

		public static string ID_UBUW_BT_NEXT
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UBUW_BT_NEXT); }
		}

		public static string ID_UBUW_BT_CANCEL
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UBUW_BT_CANCEL); }
		}

		public static string ID_UBUW_BT_FINISH
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UBUW_BT_FINISH); }
		}

		public static string ID_UUW_TITLE_COM
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUW_TITLE_COM); }
		}

		// CWM - LOCAL Wizard - UPDATE Universe
		public static string ID_CUBUW_BT_BACK
		{
			// Resolved through the enum member name like the other button groups. A missing entry
			// for any one of these four is logged on its own and shows "???" without affecting the
			// other three.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CUBUW_BT_BACK); }
		}

		public static string ID_CUBUW_BT_NEXT
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CUBUW_BT_NEXT); }
		}

		public static string ID_CUBUW_BT_CANCEL
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CUBUW_BT_CANCEL); }
		}

		public static string ID_CUBUW_BT_FINISH
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CUBUW_BT_FINISH); }
		}

		// CWM Wizard
		public static string ID_CW_TITLE
		{
			// The five CW keys form another independent set; ID_CW_TITLE is enum value 20,
			// counting from ID_BUW_TITLE at 0.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CW_TITLE); }
		}

		public static string ID_CW_BT_BACK
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CW_BT_BACK); }
		}

		public static string ID_CW_BT_NEXT
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CW_BT_NEXT); }
		}

		public static string ID_CW_BT_CANCEL
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CW_BT_CANCEL); }
		}

		public static string ID_CW_BT_FINISH
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CW_BT_FINISH); }
		}

		// DI LOCAL Wizard
		public static string ID_BUW_TITLE_DI
		{
			// ID_BUW_TITLE_DI is enum value 25. It is a separate key from ID_BUW_TITLE and
			// ID_BUW_TITLE_COM, so each variant of the title needs its own resource entry.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUW_TITLE_DI); }
		}

		// DI LOCAL Wizard - UPDATE Universe
		public static string ID_UUW_TITLE_DI
		{
			// Enum value 26; like its BUW counterpart, it reads a key of its own.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUW_TITLE_DI); }
		}

		// CWM parameters selection
		public static string ID_BUCEP_TITLELABEL_NET
		{
			// The _NET, _COM and _DI title labels are three separate keys. The caller picks one of
			// them; this class does not choose among them based on any setting.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUCEP_TITLELABEL_NET); }
		}

		public static string ID_BUCEP_TITLELABEL_COM
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUCEP_TITLELABEL_COM); }
		}

		public static string ID_BUCEP_TITLELABEL_DI
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUCEP_TITLELABEL_DI); }
		}

		public static string ID_BUCEP_SUBTITLELABEL
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUCEP_SUBTITLELABEL); }
		}

		public static string ID_BUCEP_GTL_CWM_COLUMN_NAME
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUCEP_GTL_CWM_COLUMN_NAME); }
		}

		public static string ID_BUCEP_GTL_BO_COLUMN_NAME
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUCEP_GTL_BO_COLUMN_NAME); }
		}

		public static string ID_BUCEP_TOOLTIP_SHOW_PROPERTIES
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUCEP_TOOLTIP_SHOW_PROPERTIES); }
		}

		// Connection settings
		public static string ID_BUIP_TITLELABEL_NET
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUIP_TITLELABEL_NET); }
		}

		public static string ID_BUIP_TITLELABEL_COM
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUIP_TITLELABEL_COM); }
		}

		public static string ID_BUIP_TITLELABEL_DI
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUIP_TITLELABEL_DI); }
		}

		public static string ID_BUIP_SUBTITLELABEL
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUIP_SUBTITLELABEL); }
		}

		public static string ID_BUIP_GB_SETTINGS
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUIP_GB_SETTINGS); }
		}

		public static string ID_BUIP_LB_CONNECTION
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUIP_LB_CONNECTION); }
		}

		public static string ID_BUIP_LB_UNV_NAME
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUIP_LB_UNV_NAME); }
		}

		public static string ID_BUIP_LB_SAVE_UNV_AUTO
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUIP_LB_SAVE_UNV_AUTO); }
		}
		
		public static string ID_BUIP_LB_REPLACE_UNV
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUIP_LB_REPLACE_UNV); }
		}

		public static string ID_BUIP_LV_CONNECTION_COLUMN_1
		{
			// The four column keys have the consecutive enum values 43 to 46. Stepping through
			// them by integer with GetLabel(int) keeps working only as long as the enum order is
			// kept.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUIP_LV_CONNECTION_COLUMN_1); }
		}


		public static string ID_BUIP_LV_CONNECTION_COLUMN_2
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUIP_LV_CONNECTION_COLUMN_2); }
		}

		public static string ID_BUIP_LV_CONNECTION_COLUMN_3
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUIP_LV_CONNECTION_COLUMN_3); }
		}

		public static string ID_BUIP_LV_CONNECTION_COLUMN_4
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUIP_LV_CONNECTION_COLUMN_4); }
		}

		public static string ID_BUIP_BT_OPTIONS
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUIP_BT_OPTIONS); }
		}

		// Report parameters
		public static string ID_BURP_TITLELABEL_NET
		{
			// Each *_DESC key below pairs with the key of the same name without the suffix, but
			// each half is looked up on its own. A missing description therefore shows "???" even
			// when its name resolves.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_TITLELABEL_NET); }
		}

		public static string ID_BURP_TITLELABEL_COM
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_TITLELABEL_COM); }
		}

		public static string ID_BURP_TITLELABEL_DI
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_TITLELABEL_DI); }
		}

		public static string ID_BURP_SUBTITLELABEL
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_SUBTITLELABEL); }
		}

		public static string ID_BURP_GB_RESUME
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_GB_RESUME); }
		}

		public static string ID_BURP_PG_CONNECTION_GRP
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_CONNECTION_GRP); }
		}

		public static string ID_BURP_PG_CONNECTION_NAME
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_CONNECTION_NAME); }
		}


		public static string ID_BURP_PG_CONNECTION_NAME_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_CONNECTION_NAME_DESC); }
		}


		public static string ID_BURP_PG_CONNECTION_TYPE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_CONNECTION_TYPE); }
		}

		public static string ID_BURP_PG_CONNECTION_TYPE_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_CONNECTION_TYPE_DESC); }
		}


		public static string ID_BURP_PG_UNV_GRP
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_UNV_GRP); }
		}

		public static string ID_BURP_PG_UNV_NAME
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_UNV_NAME); }
		}


		public static string ID_BURP_PG_UNV_NAME_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_UNV_NAME_DESC); }
		}


		public static string ID_BURP_PG_SAVE_UNV
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_SAVE_UNV); }
		}

		public static string ID_BURP_PG_SAVE_UNV_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_SAVE_UNV_DESC); }
		}


		public static string ID_BURP_PG_REPLACE_UNV
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_REPLACE_UNV); }
		}

		public static string ID_BURP_PG_REPLACE_UNV_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_REPLACE_UNV_DESC); }
		}


		public static string ID_BURP_PG_FILES_GRP
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_FILES_GRP); }
		}

		public static string ID_BURP_PG_UNV_SRC_FILE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_UNV_SRC_FILE); }
		}


		public static string ID_BURP_PG_UNV_SRC_FILE_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_UNV_SRC_FILE_DESC); }
		}


		public static string ID_BURP_PG_PARAM_FILE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_PARAM_FILE); }
		}

		public static string ID_BURP_PG_PARAM_FILE_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_PARAM_FILE_DESC); }
		}


		public static string ID_BURP_PG_TRACES_GRP
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_TRACES_GRP); }
		}

		public static string ID_BURP_PG_TRACES
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_TRACES); }
		}

		public static string ID_BURP_PG_TRACES_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BURP_PG_TRACES_DESC); }
		}

		// Summary page for universe change settings
		public static string ID_BUWP_TITLE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUWP_TITLE); }
		}

		public static string ID_BUWP_TITLE_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUWP_TITLE_DESC); }
		}

		public static string ID_BUWP_LB_NEXT
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_BUWP_LB_NEXT); }
		}


		/// <summary>
		/// The CWP keys sit directly after the BUWP keys in the enum, as values 76 to 78.
		/// </summary>
		public static string ID_CWP_TITLE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CWP_TITLE); }
		}

		public static string ID_CWP_TITLE_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CWP_TITLE_DESC); }
		}

		public static string ID_CWP_LB_NEXT
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_CWP_LB_NEXT); }
		}

		// Options Form dialog box
		public static string ID_OF_TITLE
		{
			// OK and Cancel for this dialog have their own keys, values 80 and 81, rather than
			// reusing any wizard's Cancel key.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_OF_TITLE); }
		}

		public static string ID_OF_BT_OK
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_OF_BT_OK); }
		}

		public static string ID_OF_BT_CANCEL
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_OF_BT_CANCEL); }
		}

		// Plugin options
		public static string ID_PP_TP_GENERAL
		{
			// Plugin option keys run from value 82 to 102. IP_PP_PARAM_FILE, at 86, sits among
			// them despite its different prefix.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_TP_GENERAL); }
		}

		public static string ID_PP_GB_TRACES_DIR
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_GB_TRACES_DIR); }
		}

		public static string ID_PP_TP_FILES
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_TP_FILES); }
		}

		public static string ID_PP_GB_XML_FOLDER
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_GB_XML_FOLDER); }
		}

		public static string IP_PP_PARAM_FILE
		{
			// This member's name starts with IP_ rather than ID_. Because the resource name is the
			// enum name, the entry must be called IP_PP_PARAM_FILE, and a search for keys
			// beginning with ID_ would miss it.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.IP_PP_PARAM_FILE); }
		}

		public static string ID_PP_TP_UPDATE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_TP_UPDATE); }
		}

		public static string ID_PP_GB_REF_FILE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_GB_REF_FILE); }
		}

		public static string ID_PP_RB_DEFAULT
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_RB_DEFAULT); }
		}

		public static string ID_PP_RB_CUSTOM
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_RB_CUSTOM); }
		}

		public static string ID_PP_TP_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_TP_DESC); }
		}

		public static string ID_PP_GB_TECH_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_GB_TECH_DESC); }
		}

		public static string ID_PP_RB_KEEP
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_RB_KEEP); }
		}

		public static string ID_PP_RB_CONCAT
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_RB_CONCAT); }
		}

		public static string ID_PP_RB_REPLACE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_RB_REPLACE); }
		}

		public static string ID_PP_TP_PROPS
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_TP_PROPS); }
		}

		public static string ID_PP_GB_BUSINESS_NAME
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_GB_BUSINESS_NAME); }
		}

		public static string ID_PP_GB_MAPPING_EXP
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_GB_MAPPING_EXP); }
		}

		public static string ID_PP_GB_OBJ_TYPE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_GB_OBJ_TYPE); }
		}

		public static string ID_PP_GB_BUSINESS_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_GB_BUSINESS_DESC); }
		}

		public static string ID_PP_GB_LINEAGE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_GB_LINEAGE); }
		}

		public static string ID_PP_PH_PROPERTIES
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PP_PH_PROPERTIES); }
		}

		// Provider Creation
		public static string ID_PCP_TITLE_CREATE
		{
			// Four keys, values 103 to 106; the create, update and DI-create titles are
			// alternatives the caller chooses between.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PCP_TITLE_CREATE); }
		}

		public static string ID_PCP_TITLE_UPDATE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PCP_TITLE_UPDATE); }
		}

		public static string ID_PCP_TITLE_CREATE_DI
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PCP_TITLE_CREATE_DI); }
		}

		public static string ID_PCP_SUBTITLE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_PCP_SUBTITLE); }
		}

		// Universe file selection
		public static string ID_UFCP_TITLELABEL_NET
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UFCP_TITLELABEL_NET); }
		}

		public static string ID_UFCP_TITLELABEL_COM
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UFCP_TITLELABEL_COM); }
		}

		public static string ID_UFCP_TITLELABEL_DI
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UFCP_TITLELABEL_DI); }
		}

		public static string ID_UFCP_SUBTITLELABEL
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UFCP_SUBTITLELABEL); }
		}

		public static string ID_UFCP_GB_UNV
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UFCP_GB_UNV); }
		}

		public static string ID_UFCP_LB_UNV
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UFCP_LB_UNV); }
		}

		public static string ID_UFCP_BT_OPTIONS
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UFCP_BT_OPTIONS); }
		}

		/// <summary>
		/// This block has no heading of its own and follows the UFCP keys, as values 114 to 121.
		/// ID_UUCEP_TOOLTIP_SHOW_DIFF is the one key in it with no BUCEP counterpart.
		/// </summary>
		public static string ID_UUCEP_TITLELABEL_NET
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUCEP_TITLELABEL_NET); }
		}

		public static string ID_UUCEP_TITLELABEL_COM
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUCEP_TITLELABEL_COM); }
		}

		public static string ID_UUCEP_TITLELABEL_DI
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUCEP_TITLELABEL_DI); }
		}

		public static string ID_UUCEP_SUBTITLELABEL
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUCEP_SUBTITLELABEL); }
		}


		public static string ID_UUCEP_GTL_CWM_COLUMN_NAME
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUCEP_GTL_CWM_COLUMN_NAME); }
		}

		public static string ID_UUCEP_GTL_BO_COLUMN_NAME
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUCEP_GTL_BO_COLUMN_NAME); }
		}

		public static string ID_UUCEP_TOOLTIP_SHOW_PROPERTIES
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUCEP_TOOLTIP_SHOW_PROPERTIES); }
		}

		public static string ID_UUCEP_TOOLTIP_SHOW_DIFF
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUCEP_TOOLTIP_SHOW_DIFF); }
		}

		// Connection settings
		public static string ID_UUIP_TITLELABEL_NET
		{
			// ID_UUIP_CB_SAVE_UNV_AUTO further down is a separate key from
			// ID_BUIP_LB_SAVE_UNV_AUTO, and each is read independently.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUIP_TITLELABEL_NET); }
		}

		public static string ID_UUIP_TITLELABEL_COM
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUIP_TITLELABEL_COM); }
		}

		public static string ID_UUIP_TITLELABEL_DI
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUIP_TITLELABEL_DI); }
		}

		public static string ID_UUIP_SUBTITLELABEL
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUIP_SUBTITLELABEL); }
		}

		public static string ID_UUIP_GB_SETTINGS
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUIP_GB_SETTINGS); }
		}

		public static string ID_UUIP_LB_UNV
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUIP_LB_UNV); }
		}

		public static string ID_UUIP_CB_SAVE_UNV_AUTO
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUIP_CB_SAVE_UNV_AUTO); }
		}

		public static string ID_UUIP_BT_OPTIONS
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUIP_BT_OPTIONS); }
		}

		// Report parameters
		public static string ID_UURP_TITLELABEL_NET
		{
			// The UURP block is the largest group: 33 keys from value 130 to 162. Most of its
			// entries come as a name and _DESC pair, and each half needs its own resource entry.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_TITLELABEL_NET); }
		}

		public static string ID_UURP_TITLELABEL_COM
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_TITLELABEL_COM); }
		}

		public static string ID_UURP_TITLELABEL_DI
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_TITLELABEL_DI); }
		}

		public static string ID_UURP_SUBTITLELABEL
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_SUBTITLELABEL); }
		}

		public static string ID_UURP_GB_RESUME
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_GB_RESUME); }
		}

		public static string ID_UURP_PG_UNV_GRP
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_UNV_GRP); }
		}


		public static string ID_UURP_PG_UNV_NAME
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_UNV_NAME); }
		}


		public static string ID_UURP_PG_UNV_NAME_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_UNV_NAME_DESC); }
		}

		public static string ID_UURP_PG_UNV_SAVE_AUTO
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_UNV_SAVE_AUTO); }
		}

		public static string ID_UURP_PG_UNV_SAVE_AUTO_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_UNV_SAVE_AUTO_DESC); }
		}

		public static string ID_UURP_PG_FILES_GRP
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_FILES_GRP); }
		}

		public static string ID_UURP_PG_UNV_FILE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_UNV_FILE); }
		}


		public static string ID_UURP_PG_UNV_FILE_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_UNV_FILE_DESC); }
		}


		public static string ID_UURP_PG_PARAM_FILE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_PARAM_FILE); }
		}

		public static string ID_UURP_PG_PARAM_FILE_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_PARAM_FILE_DESC); }
		}

		public static string ID_UURP_PG_REF_FILE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_REF_FILE); }
		}

		public static string ID_UURP_PG_REF_FILE_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_REF_FILE_DESC); }
		}

		public static string ID_UURP_PG_TRACES_GRP
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_TRACES_GRP); }
		}

		public static string ID_UURP_PG_TRACES_DIR
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_TRACES_DIR); }
		}

		public static string ID_UURP_PG_TRACES_DIR_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_TRACES_DIR_DESC); }
		}

		public static string ID_UURP_PG_OPTIONS_GRP
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_OPTIONS_GRP); }
		}

		public static string ID_UURP_PG_OPTIONS_TECHDESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_OPTIONS_TECHDESC); }
		}

		public static string ID_UURP_PG_OPTIONS_TECHDESC_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_OPTIONS_TECHDESC_DESC); }
		}

		public static string ID_UURP_PG_OPTIONS_BUSINESS_NAME
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_OPTIONS_BUSINESS_NAME); }
		}

		public static string ID_UURP_PG_OPTIONS_BUSINESS_NAME_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_OPTIONS_BUSINESS_NAME_DESC); }
		}

		public static string ID_UURP_PG_OPTIONS_BUSINESSDESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_OPTIONS_BUSINESSDESC); }
		}

		public static string ID_UURP_PG_OPTIONS_BUSINESSDESC_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_OPTIONS_BUSINESSDESC_DESC); }
		}

		public static string ID_UURP_PG_OPTIONS_OBJ_TYPE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_OPTIONS_OBJ_TYPE); }
		}

		public static string ID_UURP_PG_OPTIONS_OBJ_TYPE_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_OPTIONS_OBJ_TYPE_DESC); }
		}

		public static string ID_UURP_PG_OPTIONS_MAPPING_EXP
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_OPTIONS_MAPPING_EXP); }
		}

		public static string ID_UURP_PG_OPTIONS_MAPPING_EXP_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_OPTIONS_MAPPING_EXP_DESC); }
		}

		public static string ID_UURP_PG_OPTIONS_LINEAGE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_OPTIONS_LINEAGE); }
		}

		public static string ID_UURP_PG_OPTIONS_LINEAGE_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UURP_PG_OPTIONS_LINEAGE_DESC); }
		}

		// Summary page for universe update settings
		public static string ID_UUWP_TITLE
		{
			// Values 163 to 165.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUWP_TITLE); }
		}

		public static string ID_UUWP_TITLE_DESC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUWP_TITLE_DESC); }
		}

		public static string ID_UUWP_LB_NEXT
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_UUWP_LB_NEXT); }
		}

		// Native XML folder selection
		public static string ID_XMLFCP_TITLE
		{
			// Values 166 to 171.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_XMLFCP_TITLE); }
		}

		public static string ID_XMLFCP_SUBTITLE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_XMLFCP_SUBTITLE); }
		}

		public static string ID_XMLFCP_UNV_CREATE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_XMLFCP_UNV_CREATE); }
		}

		public static string ID_XMLFCP_UNV_UPDATE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_XMLFCP_UNV_UPDATE); }
		}

		public static string ID_XMLFCP_GB_FILE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_XMLFCP_GB_FILE); }
		}

		public static string ID_XMLFCP_LB_FILE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_XMLFCP_LB_FILE); }
		}

		// ERRORS 
		public static string ID_ERROR_BUCEP_SELECT
		{
			// Error texts are looked up like any other label and returned as stored. This class
			// substitutes nothing into them, so any formatting is left to the caller. This first
			// error key is value 172.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_BUCEP_SELECT); }
		}


		public static string ID_ERROR_BUIP_CONNNECTION_SELECT
		{
			// The member name spells CONNNECTION with three Ns. The resource entry must use the
			// same spelling, or the lookup logs a miss and yields "???".
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_BUIP_CONNNECTION_SELECT); }
		}


		public static string ID_ERROR_BUIP_UNV_NAME
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_BUIP_UNV_NAME); }
		}

		public static string ID_ERROR_BUIP_UNV_TRUNC
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_BUIP_UNV_TRUNC); }
		}

		public static string ID_ERROR_BUIP_FILE_EXISTS
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_BUIP_FILE_EXISTS); }
		}

		// Plugin parameters
		public static string ID_ERROR_PP_TRACES_DIR
		{
			// The plugin parameter errors are values 177 to 180.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_PP_TRACES_DIR); }
		}

		public static string ID_ERROR_PP_XML_SRC_DIR
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_PP_XML_SRC_DIR); }
		}

		public static string ID_ERROR_PP_XML_PARAM_PARENT_DIR
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_PP_XML_PARAM_PARENT_DIR); }
		}

		public static string ID_ERROR_PP_REF_FILE
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_PP_REF_FILE); }
		}

		// Provider creation
		public static string ID_ERROR_PCP_DB_SELECT
		{
			// Four provider-creation errors, values 181 to 184.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_PCP_DB_SELECT); }
		}

		public static string ID_ERROR_PCP_MULTI_PROVIDER
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_PCP_MULTI_PROVIDER); }
		}
		public static string ID_ERROR_PCP_NO_PROVIDER
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_PCP_NO_PROVIDER); }
		}

		public static string ID_ERROR_PCP_NO_PROVIDER_SELECTED
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_PCP_NO_PROVIDER_SELECTED); }
		}

		// Universe file selection
		public static string ID_ERROR_UFCP_UNV_SELECT
		{
			// Values 185 and 186. The UUCEP errors that follow, 187 to 189, have no heading of
			// their own.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_UFCP_UNV_SELECT); }
		}

		public static string ID_ERROR_UFCP_UNV_UNV_NOT_EXIST
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_UFCP_UNV_UNV_NOT_EXIST); }
		}


		public static string ID_ERROR_UUCEP_UNV_SELECT
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_UUCEP_UNV_SELECT); }
		}

		public static string ID_ERROR_UUCEP_SELECT
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_UUCEP_SELECT); }
		}

		public static string ID_ERROR_UUCEP_UNV_OPEN
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_UUCEP_UNV_OPEN); }
		}


		public static string ID_ERROR_XMLFCP_SELECT
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_XMLFCP_SELECT); }
		}

		public static string ID_ERROR_XMLFCP_FILE_NOT_EXIST
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_XMLFCP_FILE_NOT_EXIST); }
		}

		public static string ID_ERROR_MULTIINFOPROVIDER
		{
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_MULTIINFOPROVIDER); }
		}
		
		public static string ID_ERROR_INFOPROVIDER
		{
			// ID_ERROR_INFOPROVIDER, value 193, is the last member and the last index GetKeys
			// reaches with Count at 194.
			get { return ResourceMgr.GetLabel(ResourceMgr.eKeys.ID_ERROR_INFOPROVIDER); }
		}

		/// <summary>
		/// Reads and sets the UI culture of the calling thread only. Other threads keep their own
		/// CurrentUICulture, so the labels they read are unaffected by a set made here.
		/// </summary>
		public static System.Globalization.CultureInfo CultureInfo
		{
			get { return System.Threading.Thread.CurrentThread.CurrentUICulture; }
			set 
			{
				// The previous culture is saved before the assignment so it can be put back if the
				// assignment throws.
				System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
				try
				{
					// Assigning null throws ArgumentNullException, which the catch below absorbs.
					// The caller gets no error, and the setter returns normally.
					System.Threading.Thread.CurrentThread.CurrentUICulture = value;
				}
				catch (Exception)
				{
					// Reassigns the saved culture, so the failure is swallowed and the thread ends
					// up on the culture it had before the call.
					System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
				}
			}
		}


		/// <summary>
		/// Resolves an enum key through its declared name; for ID_BUW_TITLE, the resource name is
		/// "ID_BUW_TITLE". Because the string overload replaces a missing entry with "???", this
		/// overload returns that placeholder rather than null for any defined member. An undefined
		/// value has no name, and ResourceManager.GetString throws ArgumentNullException for a null
		/// name.
		/// </summary>
		public static string GetLabel(eKeys key)
		{
			return GetLabel(GetLabelKey(key));
		}

		/// <summary>
		/// Lets callers pass the enum's integer value. For example, GetLabel(0) resolves
		/// ID_BUW_TITLE and GetLabel(193) resolves ID_ERROR_INFOPROVIDER. The integer must lie in 0
		/// to Count-1, because the cast below does no range check.
		/// </summary>
		public static string GetLabel(int key)
		{
			string result = GetLabel((eKeys)key);

			if (null == result)
			{
				Log.WriteLineForCategory("Localization", "Impossible to find a value for '{0}'", key);
				result = String.Format("___Invalid key label '{0}'___", key);
			}

			return result;
		}

		/// <summary>
		/// Takes a resource name directly, so it can read entries that have no eKeys member. The
		/// name is matched case-sensitively, since ResourceManager.IgnoreCase defaults to false.
		/// </summary>
		public static string GetLabel(string key)
		{
			// Looks the name up in the calling thread's CurrentUICulture, falling back through
			// parent cultures to the neutral resources.
			string r = _rm.GetString(key);
			
			if (r == null) 
			{
				// A miss is logged with the requested name under the "Localization" category and
				// replaced by "???". Callers can therefore assign the result to a control's text
				// without a null check.
				Log.WriteLineForCategory("Localization", "Impossible to find a value for '{0}'", key);
				r = "???";
			}

			return r;
		}


		/// <summary>
		/// Performs the same lookup as GetLabel(eKeys) but in an explicit culture, independent of
		/// the thread's UI culture. ResourceManager still falls back from this culture to its
		/// parents and the neutral resources before the result counts as a miss.
		/// </summary>
		public static string GetLabel(eKeys key, System.Globalization.CultureInfo culture)
		{
			// A null culture returns the placeholder straight away, with no lookup and no log
			// entry, unlike a missing key.
			if (culture == null) return "???";
			
			string r = _rm.GetString(GetLabelKey(key), culture);

			if (r == null) 
			{
				// Passes both the key and the culture's name to the log, so a miss can be traced
				// to the exact culture that lacked the entry.
				Log.WriteLineForCategory("Localization", "Impossible to find a value for '{0}' in {1}", key, culture.ToString());
				r = "???";
			}

			return r;
		}

		/// <summary>
		/// Returns the resource names of all enum members in value order, one per index; for
		/// example, r[0] is "ID_BUW_TITLE" and r[193] is "ID_ERROR_INFOPROVIDER". A fresh array is
		/// built on every call, so callers may modify it.
		/// </summary>
		public static string[] GetKeys()
		{
			string[] r = new string[Count];
			// Relies on the members being numbered 0 to Count-1 with no gaps; giving any member an
			// explicit value would break that numbering.
			for(int i=0; i<Count; i++)
				r[i] = GetLabelKey((eKeys)i);

			return r;
		}

		/// <summary>
		/// Converts a member to its declared name, which every enum-based lookup here uses as the
		/// resource name. For a value with no member, Enum.GetName returns null.
		/// </summary>
		public static string GetLabelKey(eKeys key)
		{
			return System.Enum.GetName(typeof(eKeys), key);
		}
	}
}
