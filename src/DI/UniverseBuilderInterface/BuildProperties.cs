using System.IO;

using BusinessObjects.Bridges.Common.DesignerSdkWrapper;

namespace BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface
{
	/// <summary>
	/// The settings of the job at hand, shared by the wizard pages and read by UniverseBuilder:
	/// what to do, from which CWM file and database, into which universe and on which connection,
	/// and how an update treats the elements the universe already has.
	/// </summary>
	public class BuildProperties
	{
		#region Enums

		/// <summary>
		/// What the builder is asked to do.
		/// </summary>
		public enum tActionType
		{
			/// <summary>Nothing: no job is set up.</summary>
			atBYPASS,
			/// <summary>Build a new universe.</summary>
			atBUILD,
			/// <summary>Update an existing universe from the CWM file.</summary>
			atSYNCHRONIZE
		}

		/// <summary>
		/// Where the reference file of a universe is kept.
		/// </summary>
		public enum tReferenceFileType
		{
			/// <summary>In ReferenceFilesPath, named Database_Universe.xml.</summary>
			rfDefault,
			/// <summary>In a file the user chose.</summary>
			rfCustom
		}

		#endregion

		#region Member Variables

		private PathConfiguration m_iConfiguration;
		private tActionType m_tActionType = tActionType.atBYPASS;
		private string m_szActiveDatabase = "";
		private string m_szActiveConnection = "";
		private DsConnectionType m_tActiveConnectionType = DsConnectionType.dsPersonalConnection;
		private string m_szCWMFile = "";
		private string m_szUniverseFile = "";
		private string m_szUniverseName = "";
		private bool m_bSaveUniverseAutomatically = true;
		private bool m_bReplaceExistingUniverse = false;
		private string m_szReferenceFile = "";
		private tReferenceFileType m_tReferenceFileType = tReferenceFileType.rfDefault;
		private string m_szParameterFile;
		private string m_szTracesDirectory;
		private CWMDocument.eOptionBusinessName m_eOptionBusinessName = CWMDocument.eOptionBusinessName.obReplace;
		private CWMDocument.eOptionDescription m_eOptionDescription = CWMDocument.eOptionDescription.odConcat;
		private CWMDocument.eOptionTechnicalDescription m_eOptionTechnicalDescription = CWMDocument.eOptionTechnicalDescription.otConcat;
		private CWMDocument.eOptionColumnType m_eOptionColumnType = CWMDocument.eOptionColumnType.ctReplace;
		private CWMDocument.eOptionMappingExpression m_eOptionMappingExpression = CWMDocument.eOptionMappingExpression.otReplace;
		private CWMDocument.eOptionLineage m_eOptionLineage = CWMDocument.eOptionLineage.otReplace;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates the default settings over the folders of the configuration: the traces go to
		/// its traces folder and the parameter file is Parameters.xml in ParamFilesPath.
		/// </summary>
		internal BuildProperties(PathConfiguration configuration)
		{
			m_iConfiguration = configuration;
			m_szParameterFile = Path.Combine(configuration.ParamFilesPath, "Parameters.xml");
			m_szTracesDirectory = configuration.TracesPath;
		}

		#endregion

		#region Properties

		/// <summary>The plug-in's folders.</summary>
		public PathConfiguration Configuration
		{
			get { return m_iConfiguration; }
		}

		/// <summary>What the builder is asked to do.</summary>
		public tActionType ActionType
		{
			get { return m_tActionType; }
			set { m_tActionType = value; }
		}

		/// <summary>The CWM database (catalog) the universe is built from.</summary>
		public string ActiveDatabase
		{
			get { return m_szActiveDatabase; }
			set { m_szActiveDatabase = value; }
		}

		/// <summary>The designer connection a new universe is built on.</summary>
		public string ActiveConnection
		{
			get { return m_szActiveConnection; }
			set { m_szActiveConnection = value; }
		}

		/// <summary>The kind of the active connection.</summary>
		public DsConnectionType ActiveConnectionType
		{
			get { return m_tActiveConnectionType; }
			set { m_tActiveConnectionType = value; }
		}

		/// <summary>The CWM file read.</summary>
		public string CWMFile
		{
			get { return m_szCWMFile; }
			set { m_szCWMFile = value; }
		}

		/// <summary>The universe file an update starts from.</summary>
		public string UniverseFile
		{
			get { return m_szUniverseFile; }
			set { m_szUniverseFile = value; }
		}

		/// <summary>The universe's name; a build saves it as UniverseName.unv.</summary>
		public string UniverseName
		{
			get { return m_szUniverseName; }
			set { m_szUniverseName = value; }
		}

		/// <summary>Whether the universe is saved once built or updated.</summary>
		public bool SaveUniverseAutomatically
		{
			get { return m_bSaveUniverseAutomatically; }
			set { m_bSaveUniverseAutomatically = value; }
		}

		/// <summary>Whether a build may write over an existing universe file.</summary>
		public bool ReplaceExistingUniverse
		{
			get { return m_bReplaceExistingUniverse; }
			set { m_bReplaceExistingUniverse = value; }
		}

		/// <summary>
		/// The reference file of the universe; when empty, the default one,
		/// ReferenceFilesPath/ActiveDatabase_UniverseName.xml, is used.
		/// </summary>
		public string ReferenceFile
		{
			get { return m_szReferenceFile; }
			set { m_szReferenceFile = value; }
		}

		/// <summary>Whether ReferenceFile is the default one or one the user chose.</summary>
		public tReferenceFileType ReferenceFileType
		{
			get { return m_tReferenceFileType; }
			set { m_tReferenceFileType = value; }
		}

		/// <summary>The parameter file.</summary>
		public string ParameterFile
		{
			get { return m_szParameterFile; }
			set { m_szParameterFile = value; }
		}

		/// <summary>The traces folder.</summary>
		public string TracesDirectory
		{
			get { return m_szTracesDirectory; }
			set { m_szTracesDirectory = value; }
		}

		/// <summary>Whether an update keeps the universe's names or takes the CWM business names.</summary>
		public CWMDocument.eOptionBusinessName OptionBusinessName
		{
			get { return m_eOptionBusinessName; }
			set { m_eOptionBusinessName = value; }
		}

		/// <summary>How an update treats the business descriptions.</summary>
		public CWMDocument.eOptionDescription OptionDescription
		{
			get { return m_eOptionDescription; }
			set { m_eOptionDescription = value; }
		}

		/// <summary>How an update treats the technical descriptions.</summary>
		public CWMDocument.eOptionTechnicalDescription OptionTechnicalDescription
		{
			get { return m_eOptionTechnicalDescription; }
			set { m_eOptionTechnicalDescription = value; }
		}

		/// <summary>Whether an update keeps the object types or takes the CWM column usages.</summary>
		public CWMDocument.eOptionColumnType OptionColumnType
		{
			get { return m_eOptionColumnType; }
			set { m_eOptionColumnType = value; }
		}

		/// <summary>Whether an update keeps or replaces the mapping expressions.</summary>
		public CWMDocument.eOptionMappingExpression OptionMappingExpression
		{
			get { return m_eOptionMappingExpression; }
			set { m_eOptionMappingExpression = value; }
		}

		/// <summary>Whether an update keeps or replaces the lineages.</summary>
		public CWMDocument.eOptionLineage OptionLineage
		{
			get { return m_eOptionLineage; }
			set { m_eOptionLineage = value; }
		}

		#endregion
	}
}
