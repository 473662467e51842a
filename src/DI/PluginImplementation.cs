/*
 * Exposes a CWM-file bridge as a host plugin. It builds or updates "universes" in a Designer
 * through a UniverseBuilder that it owns together with its PathConfiguration. GetProviders runs a
 * connection wizard, then lists the CWM file and its databases as XML nodes under a Root element.
 * BuildUniverse and UpdateUniverse dispatch on the UI mode to one of three wizard flows. Each flow
 * first copies the chosen provider's data into the builder's ActiveProperties, then shows a
 * wizard, and on confirmation calls buildUniverse or updateUniverse with the Designer stored in
 * m_iDesigner. Afterwards it clears the builder's cached tree nodes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Reflection;

using BusinessObjects.Bridges.Common.Parser;
using BusinessObjects.Bridges.Common.Log;
using BusinessObjects.Bridges.Common.Windows.Forms.ProviderList;
using BusinessObjects.Bridges.Plugin.Common.Tools;
using BusinessObjects.Bridges.Plugin.DI.GUI;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;

namespace BusinessObjects.Bridges.Plugin.DI
{
    /// <summary>
    /// The plugin gets host-facing state from PluginImplementationBase (image list, icon, provider
    /// count, Host). It also implements IBdgPlugin, whose members are mapped explicitly onto that
    /// base class at the end of the class.
    /// </summary>
    public class PluginImplementation : BusinessObjects.Bridges.PluginInterface.PluginImplementationBase, BusinessObjects.Bridges.PluginInterface.IBdgPlugin
    {
        /// <summary>
        /// Name of the single document element that createXmlDocument appends to the provider tree.
        /// </summary>
        const string tag_nodeRoot = "Root";

        // Database Provider type
        const string tag_nodeCWMFile = "CWM_File";
        /// <summary>
        /// Doubles as the element tag for database nodes and as the provider Type that
        /// AssignBuildProperties and AssignUpdateProperties accept. Changing it changes both.
        /// </summary>
        const string tag_nodeDatabase = "Database";

        // UIB object
        private UniverseBuilder m_iCWMBuilder = null;

        // Configuration object
        private PathConfiguration m_iConfiguration = null;

        // Designer object
        private BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper m_iDesigner = null;


        /// <summary>
        /// Creates the configuration before the builder, because the builder takes it as its
        /// constructor argument. It then loads the embedded image and icon resources. Any failure,
        /// such as a missing resource stream, is rethrown, so the plugin object is never
        /// constructed half-initialised.
        /// </summary>
        public PluginImplementation()
        {
            try
            {
                m_iConfiguration = new PathConfiguration();

                m_iCWMBuilder = new UniverseBuilder(m_iConfiguration);

                createImageList();

                createIcon();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Gives wizards that receive the plugin itself (the COM and DI flows pass this) access to
        /// the shared builder and its ActiveProperties.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public UniverseBuilder Builder
        {
            get
            {
                return m_iCWMBuilder;
            }
        }

        /// <summary>
        /// Holds the Designer most recently passed to GetProviders, BuildUniverse or
        /// UpdateUniverse. It stays null until one of those has run.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper Designer
        {
            get 
            {   
                return m_iDesigner;
            }
        }

        /// <summary>
        /// This function returns the an options property page, 
        /// a GUI element in the form of a PropertyPane/Property 
        /// object that the plugin host displays to allow the user 
        /// to set certain preferences specific to this plugin. 
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public BusinessObjects.Bridges.Common.Windows.Forms.PropertyPane.PropertyPane OptionsPropertyPage
        {
            get
            {
                // Each read builds a new panel bound to the shared builder, always in UMBUI mode,
                // so settings are held by the builder rather than by the panel instance.
                BusinessObjects.Bridges.Common.Windows.Forms.PropertyPane.PropertyPane propertyPane = new GUI.PropertyPanel(m_iCWMBuilder, PluginInterface.tModePluginBuilder.UMBUI ) ;
                return propertyPane ;
            }
        }

        /// <summary>
        /// This function is called when the plugin host loads the plugin. It shows the connection wizard
        /// and then fills the XML document with a node for the CWM file and one child node per database
        /// found in that file.
        /// </summary>

        public bool GetProviders(BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner, String szConnectionString, System.Xml.XmlDocument tree)
        {
            // The result stays true only if the wizard is confirmed and getProviders succeeds. A
            // cancelled wizard or an unknown connection name gives false.
            bool res = true;

            // Must be stored before assignConnection runs, because assignConnection looks the
            // connection up through m_iDesigner.Connections.
            m_iDesigner = iDesigner;
            // The connection string is parsed into named arguments. Only the DesignerConnection
            // entry is used here.
            Arguments argList = new Arguments(szConnectionString);

            string cnx = argList["DesignerConnection"];

            // Stops before any wizard is shown when the named connection does not exist in the
            // Designer. On success the connection name and type are already recorded in the
            // builder's ActiveProperties.
            if (!assignConnection(cnx))
            {
                return false;
            }
             
            // The replacement document is local to this method; the caller's reference is not
            // changed.
            if (tree == null)
            {
                tree = new XmlDocument();
            }

            ConnectWizard connectWizard = new ConnectWizard(m_iCWMBuilder);
            // Any dialog result other than Cancel counts as confirmation, including OK and close
            // results.
            if (connectWizard.ShowDialog() != DialogResult.Cancel)
            {
                // The host may be unset, so its parent window is only refreshed to repaint behind
                // the closed wizard when a host exists.
                if (this.Host != null)
                {
                    this.Host.Parent.Refresh();
                }
                
                // getProviders reads the CWM file path from ActiveProperties at this point, after
                // the wizard has closed.
                res = getProviders(tree);
            }
            else
            {
                res = false;
            } 
            // Disposed on both branches, after the result is known.
            connectWizard.Dispose();

            return res;
        }

        /// <summary>
        /// Same flow as the overload above, but without parsing a connection string or checking a
        /// Designer connection. ActiveConnection is left as it already was.
        /// </summary>
        public bool GetProviders(BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner, System.Xml.XmlDocument tree)
        {
            bool res = true;

            m_iDesigner = iDesigner;

            if (tree == null)
            {
                tree = new XmlDocument();
            }

            ConnectWizard connectWizard = new ConnectWizard(m_iCWMBuilder);
            if (connectWizard.ShowDialog() != DialogResult.Cancel)
            {
                if (this.Host != null)
                {
                    this.Host.Parent.Refresh();
                }

                res = getProviders(tree);
            }
            else
            {
                res = false;
            }
            connectWizard.Dispose();

            return res;
        }

        /// <summary>
        /// This function is called to build a universe from the selected provider.
        /// Depending on the mode, it launches the matching wizard that guides the user through
        /// the process of building the specified universe.
        /// </summary>
        public bool BuildUniverse(PluginInterface.tModePluginBuilder mode, BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner, IntPtr hWndParent, BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.ProviderCollection providers)
        {
            // Each mode routes to a flow with a different signature: UMBUI uses the provider list,
            // COMUI only the parent window, and DIUI both. An unrecognised mode returns false
            // without touching any state.
            switch (mode)
            {
                case PluginInterface.tModePluginBuilder.UMBUI: return UMBUIBuildUniverse(iDesigner, providers);
                case PluginInterface.tModePluginBuilder.COMUI: return COMBuildUniverse(iDesigner, hWndParent);
                case PluginInterface.tModePluginBuilder.DIUI: return DIBuildUniverse(iDesigner, hWndParent, providers);
                default: return (false);
            }   
        }

        /// <summary>
        /// This function is called to update a universe from the selected provider.
        /// Depending on the mode, it launches the matching wizard that guides the user through
        /// the process of updating the specified universe.
        /// </summary>
        public bool UpdateUniverse(PluginInterface.tModePluginBuilder mode, BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner, IntPtr hWndParent, BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider provider)
        {
            // Mirrors BuildUniverse for updates, except that a single provider is passed instead
            // of a collection.
            switch (mode)
            {
                case PluginInterface.tModePluginBuilder.UMBUI: return UMBUIUpdateUniverse(iDesigner, provider);
                case PluginInterface.tModePluginBuilder.COMUI: return COMUpdateUniverse(iDesigner, hWndParent);
                case PluginInterface.tModePluginBuilder.DIUI: return DIUpdateUniverse(iDesigner, hWndParent, provider);
                default: return (false);
            }               
        }

        /// <summary>
        /// Returns true for every mode and argument without calling the builder.
        /// </summary>
        public bool ExportUniverse(PluginInterface.tModePluginBuilder mode, BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner, IntPtr hWndParent, BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider provider)
        {
            bool res = true;
            return (res);
        }

        private bool UMBUIBuildUniverse(BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner, BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.ProviderCollection providers)
        {
            // A null collection is rejected silently, with no log entry or message box, unlike the
            // count checks below.
            if (providers == null)
            {
                return (false);
            }

            bool res = true;

            // Exactly one provider is required. More than one and zero each produce their own
            // logged and displayed error, and the method returns false.
            if (providers.Count > 1)
            {
                string errMessage = ResourceMgr.ID_ERROR_MULTIINFOPROVIDER;
                LogConsole.WriteMessage(errMessage, MessageType.Error, Pane.PaneDebug);
                MessageBox.Show(errMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return (false);
            }

            if (providers.Count == 1)
            {
                BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider provider = providers[0];

                // A provider whose Type is not "Database" sets ActionType to atBYPASS and ends the
                // build here.
                if (!AssignBuildProperties(provider))
                {
                    return (false);
                }
            }
            else
            {
                string errMessage = ResourceMgr.ID_ERROR_INFOPROVIDER;
                LogConsole.WriteMessage(errMessage, MessageType.Error, Pane.PaneDebug);
                MessageBox.Show(errMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return (false);
            }

            // The visibility is read before the Designer is stored, so a cancelled wizard can
            // restore the state the Designer had on entry.
            bool visible = iDesigner.Visible;

            m_iDesigner = iDesigner;

            // Call the wizard
            BuildUniverseWizard buildUniverseWizard = new BuildUniverseWizard(m_iCWMBuilder, m_iDesigner);

            if (buildUniverseWizard.ShowDialog() != DialogResult.Cancel)
            {
                if (this.Host != null)
                {
                    this.Host.Parent.Refresh();
                }

                // The Designer is hidden and made non-interactive while the builder works.
                // buildUniverse catches its own exceptions, so the two lines after it always run
                // and leave the Designer visible and interactive, whatever it was before.
                m_iDesigner.Visible = false;
                m_iDesigner.Interactive = false;
                
                res = buildUniverse();

                m_iDesigner.Interactive = true;
                m_iDesigner.Visible = true;
            }
            else
            {
                m_iDesigner.Visible = visible;
            }

            buildUniverseWizard.Dispose();

            // Clean the tree
            m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();

            // Resetting to atBYPASS after every UMBUI build, confirmed or cancelled, keeps a later
            // call from reusing the build action. The COM and DI flows do not reset it.
            m_iCWMBuilder.ActiveProperties.ActionType = BuildProperties.tActionType.atBYPASS;

            return (res);
        }

        private bool UMBUIUpdateUniverse(BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner, BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider provider)
        {
            bool res = true;

            // The null check comes before any state change, so a rejected call leaves m_iDesigner
            // and ActiveProperties untouched.
            if (provider == null)
            {
                return (false);
            }

            // Fills ActiveProperties for a synchronize with automatic save and replacement. It
            // fails for any provider whose Type is not "Database".
            if (!AssignUpdateProperties(provider))
            {
                return (false);
            }

            m_iDesigner = iDesigner;
            // The visibility is read after m_iDesigner is assigned, which gives the same value as
            // reading iDesigner directly.
            bool visible = m_iDesigner.Visible;

            // Call the wizard
            UpdateUniverseWizard updateUniverseWizard = new UpdateUniverseWizard(m_iDesigner, m_iCWMBuilder);

            if (updateUniverseWizard.ShowDialog() != DialogResult.Cancel)
            {
                if (this.Host != null)
                {
                    this.Host.Parent.Refresh();
                }

                m_iDesigner.Visible = false;
                m_iDesigner.Interactive = false;

                // The Designer is hidden during the update and shown afterwards, whatever its
                // prior visibility; updateUniverse reports errors through its return value instead
                // of throwing.
                res = updateUniverse();

                m_iDesigner.Interactive = true;
                m_iDesigner.Visible = true;
            }
            else
            {
                m_iDesigner.Visible = visible;
            }

            updateUniverseWizard.Dispose();

            // Clean up the tree
            m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();
            // Updates also clear the BO tree, since synchronising populates both the CWM and the
            // BO trees while a build only clears the CWM tree.
            m_iCWMBuilder.BOTreeDataObject.ChildNodes.Clear();

            m_iCWMBuilder.ActiveProperties.ActionType = BuildProperties.tActionType.atBYPASS;

            return (res);
        }

        private bool COMBuildUniverse(BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner, IntPtr hWndParent)
        {
            // Stays true when the wizard is cancelled, so a cancelled COM build reports success.
            bool res = true;

            m_iDesigner = iDesigner;
            // The action is set before the wizard opens, because no provider is passed in this
            // mode and nothing else assigns ActiveProperties here.
            m_iCWMBuilder.ActiveProperties.ActionType = BuildProperties.tActionType.atBUILD;

            // Call the wizard
            COMBuildUniverseWizard comBuildUniverseWizard = new COMBuildUniverseWizard(this, hWndParent);

            // The Designer's visibility and interactivity are left as they are in this mode,
            // unlike the UMBUI and DI flows.
            if (comBuildUniverseWizard.ShowDialog() != DialogResult.Cancel)
            {
                res = buildUniverse();
            }

            comBuildUniverseWizard.Dispose();

            // Clean the tree
            m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();
            
            return (res);
        }

        private bool COMUpdateUniverse(BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner, IntPtr hWndParent)
        {
            // As in the COM build, a cancelled wizard leaves the result true.
            bool res = true;

            m_iDesigner = iDesigner;

            // Synchronize is selected before the wizard opens; the CWM file, database and save
            // options keep whatever values ActiveProperties already holds.
            m_iCWMBuilder.ActiveProperties.ActionType = BuildProperties.tActionType.atSYNCHRONIZE;

            // Call the wizard
            COMUpdateUniverseWizard comUpdateUniverseWizard = new COMUpdateUniverseWizard(this, hWndParent);

            if (comUpdateUniverseWizard.ShowDialog() != DialogResult.Cancel)
            {
                res = updateUniverse();
            }

            comUpdateUniverseWizard.Dispose();

            // Clean the tree
            m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();
            m_iCWMBuilder.BOTreeDataObject.ChildNodes.Clear();

            return (res);
        }

        private bool DIBuildUniverse(BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner, IntPtr hWndParent, BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.ProviderCollection providers)
        {
            // Both the collection and the Designer are checked first, because iDesigner is
            // dereferenced below when its visibility is saved.
            if (providers == null)
            {
                return (false);
            }

            if (iDesigner == null)
            {
                return (false);
            }

            bool res = true;

            // Same one-provider rule as the UMBUI flow, but errors are shown in a message box and
            // not written to the log console.
            if (providers.Count > 1)
            {
                string errMessage = ResourceMgr.ID_ERROR_MULTIINFOPROVIDER;
                MessageBox.Show(errMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return (false);
            }

            if (providers.Count == 1)
            {
                BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider provider = providers[0];

                // In this mode the provider's Name carries the CWM file path and its Description
                // the database name. Both must be non-empty.
                if (!AssignDIBuildProperties(provider))
                {
                    return (false);
                }
            }
            else
            {
                string errMessage = ResourceMgr.ID_ERROR_INFOPROVIDER;
                MessageBox.Show(errMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return (false);
            }

            m_iDesigner = iDesigner;
            bool visible = m_iDesigner.Visible;

            // Call the wizard
            DIBuildUniverseWizard diBuildUniverseWizard = new DIBuildUniverseWizard(this, hWndParent);
            
            // The wizard receives the plugin, whose Builder property exposes the ActiveProperties
            // filled in just above.
            if (diBuildUniverseWizard.ShowDialog() != DialogResult.Cancel)
            {
                m_iDesigner.Visible = false;
                m_iDesigner.Interactive = false;

                // The call is bracketed by hiding the Designer and restoring it visible and
                // interactive. A cancel instead restores the visibility saved on entry.
                res = buildUniverse();

                m_iDesigner.Interactive = true;
                m_iDesigner.Visible = true;
            }
            else
            {
                m_iDesigner.Visible = visible;
            }

            diBuildUniverseWizard.Dispose();

            // Clean the tree
            m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();

            // ActionType stays atBUILD after this flow, since only the UMBUI paths reset it to
            // atBYPASS.
            return (res);
        }

        private bool DIUpdateUniverse(BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner, IntPtr hWndParent, BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider provider)
        {
            bool res = true;

            // Provider and Designer are validated before AssignDIUpdateProperties, so a null
            // argument changes no builder state.
            if (provider == null)
            {
                return (false);
            }

            if (iDesigner == null)
            {
                return (false);
            }

            // Rejects a provider with a null or empty Name or Description, leaving
            // ActiveProperties as it was.
            if (!AssignDIUpdateProperties(provider))
            {
                return (false);
            }

            m_iDesigner = iDesigner;
            bool visible = m_iDesigner.Visible;

            // Call the wizard
            DIUpdateUniverseWizard diUpdateUniverseWizard = new DIUpdateUniverseWizard(this, hWndParent);

            if (diUpdateUniverseWizard.ShowDialog() != DialogResult.Cancel)
            {
                m_iDesigner.Visible = false;
                m_iDesigner.Interactive = false;

                // Runs the synchronize with the Designer hidden and non-interactive, then shows it
                // again.
                res = updateUniverse();

                m_iDesigner.Interactive = true;
                m_iDesigner.Visible = true;
            }
            else
            {
                m_iDesigner.Visible = visible;
            }

            diUpdateUniverseWizard.Dispose();

            // Clean the tree
            m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();
            // Both cached trees are emptied after the wizard, whether it was confirmed or
            // cancelled.
            m_iCWMBuilder.BOTreeDataObject.ChildNodes.Clear();

            return (res);
        }

        /// <summary>
        /// This function gets the list of providers from the CWM file; false when it could not.
        /// </summary>
        public bool getProviders(XmlDocument tree)
        {
            // The wait cursor is set back on both the success and the error path; errors are
            // logged, shown and returned as false, not thrown.
            Cursor.Current = Cursors.WaitCursor;

            // Any exception from reading the CWM file or building the XML, including a tree that
            // already has a document element, ends up in the catch block.
            try
            {
                // get the database list from the CWM file
                DatabaseProviderCollection provider_list = m_iCWMBuilder.getDatabaseList(m_iCWMBuilder.ActiveProperties.CWMFile);

                // Only a successful read updates the base class's provider count; a failed read
                // leaves the previous count.
                this.m_nProvidersCount = provider_list.Count;

                // Create the XML
                createXmlDocument(tree, m_iCWMBuilder.ActiveProperties.CWMFile, provider_list);

                // The cursor is reset before returning; Cursor.Current is not restored
                // automatically on this path.
                Cursor.Current = Cursors.Default;
                return true;
            }
            catch (Exception e)
            {
                Cursor.Current = Cursors.Default;
                LogConsole.WriteMessage(e.Message, MessageType.Error, Pane.PaneDebug);
                MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Exceptions from the builder are logged and shown, then turned into false. Callers can
        /// therefore restore Designer state right after the call without their own try block.
        /// </summary>
        public bool buildUniverse()
        {
            bool res = true;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Uses the Designer stored in m_iDesigner, so every caller assigns it first.
                m_iCWMBuilder.buildUniverse(m_iDesigner);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                Cursor.Current = Cursors.Default;
                LogConsole.WriteMessage(e.Message, MessageType.Error, Pane.PaneDebug);
                MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                res = false;
            }

            return (res);
        }

        /// <summary>
        /// Same error handling as buildUniverse, applied to the builder's update.
        /// </summary>
        public bool updateUniverse()
        {
            bool res = true;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The builder reads its action, database and save options from ActiveProperties
                // set by one of the Assign methods or the COM flow.
                m_iCWMBuilder.updateUniverse(m_iDesigner);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                Cursor.Current = Cursors.Default;
                LogConsole.WriteMessage(e.Message, MessageType.Error, Pane.PaneDebug);
                MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                res = false;
            }

            return (res);
        }

        //----------------------------------------
        // Plugin construction functions
        private void createImageList()
        {
            // Pixels in pure red become transparent when the 16x16 images are drawn.
            this.m_ImageList.ImageSize = new Size(16, 16);
            this.m_ImageList.TransparentColor = Color.Red;

            //Getting the assembly the current type is defined in
            Assembly thisAssembly = this.GetType().Assembly;

            //Getting the namespace of the current type
            string currNamespace = this.GetType().Namespace;

            //Getting the Manifest stream for xml.gif
            System.IO.Stream logonImage = thisAssembly.GetManifestResourceStream(currNamespace + ".Resources.xml.gif");

            //Adding xml.gif in the ImageList
            this.m_ImageList.Images.Add(new Bitmap(logonImage));

            //Getting the Manifest stream for database.gif
            logonImage = thisAssembly.GetManifestResourceStream(currNamespace + ".Resources.database.gif");

            //Adding database.gif in the ImageList
            this.m_ImageList.Images.Add(new Bitmap(logonImage));
        }

        /// <summary>
        /// A missing resource gives a null stream. The Icon constructor then throws, and the plugin
        /// constructor rethrows that exception.
        /// </summary>
        private void createIcon()
        {
            //Getting the assembly the current type is defined in
            Assembly thisAssembly = this.GetType().Assembly;

            //Getting the namespace of the current type
            string currNamespace = this.GetType().Namespace;

            //Getting the Manifest stream for bridge_data_integrator_256windows.ico
            Stream imageStream = thisAssembly.GetManifestResourceStream(currNamespace + ".Resources.bridge_data_integrator_256windows.ico");

            //Adding bridge_data_integrator_256windows.ico in the properties
            this.m_Icon = new Icon(imageStream);
        }

        /// <summary>
        /// The document built for one CWM file with databases A and B is Root &gt; CWM_File (text
        /// is the file path) &gt; two Database nodes named A and B. The images are added in the
        /// order xml.gif then database.gif, which gives them indices 0 and 1.
        /// </summary>
        private void createXmlDocument(XmlDocument tree, string szCWMFile, DatabaseProviderCollection provider_list)
        {
            XmlNode root0 = tree.CreateElement(tag_nodeRoot);
            // An XmlDocument accepts only one document element, so a tree that already has a root
            // makes AppendChild throw here.
            tree.AppendChild(root0);

            // Create a level 0 child node representing the CWM file
            XmlElement cwmFileElem = (XmlElement)this.createElement(tree, root0, tag_nodeCWMFile, tag_nodeCWMFile, szCWMFile, 0);

            // Create all the database nodes
            foreach (DatabaseProvider dbProvider in provider_list)
            {
                // Database nodes get an empty value, and their name is taken from the database
                // provider.
                this.createElement(tree, cwmFileElem, tag_nodeDatabase, dbProvider.Name, "", 1);
            }
        }

        /// <summary>
        /// Used by the UMBUI build flow. Only a provider of Type "Database" is accepted; its Name
        /// becomes the active database, the result is saved automatically, and an existing universe
        /// is not replaced.
        /// </summary>
        public bool AssignBuildProperties(BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider provider)
        {
            if (provider == null)
            {
                return (false);
            }

            switch (provider.Type)
            {
                case tag_nodeDatabase:

                    m_iCWMBuilder.ActiveProperties.ActionType = BuildProperties.tActionType.atBUILD;
                    m_iCWMBuilder.ActiveProperties.ActiveDatabase = provider.Name;
                    m_iCWMBuilder.ActiveProperties.SaveUniverseAutomatically = true;
                    m_iCWMBuilder.ActiveProperties.ReplaceExistingUniverse = false;
                    break;

                default:
                    // A non-database provider, such as the CWM file node, sets the action to
                    // atBYPASS before the method returns false.
                    m_iCWMBuilder.ActiveProperties.ActionType = BuildProperties.tActionType.atBYPASS;
                    return (false);
            }

            return (true);
        }

        /// <summary>
        /// Used by the UMBUI update flow. A "Database" provider selects synchronize with automatic
        /// save and replacement, and resets the reference file settings to their defaults.
        /// </summary>
        public bool AssignUpdateProperties(BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider provider)
        {
            if (provider == null)
            {
                return (false);
            }

            switch (provider.Type)
            {
                case tag_nodeDatabase:

                    m_iCWMBuilder.ActiveProperties.ActionType = BuildProperties.tActionType.atSYNCHRONIZE;
                    m_iCWMBuilder.ActiveProperties.ActiveDatabase = provider.Name;

                    m_iCWMBuilder.ActiveProperties.SaveUniverseAutomatically = true;
                    m_iCWMBuilder.ActiveProperties.ReplaceExistingUniverse = true;

                    m_iCWMBuilder.ActiveProperties.ReferenceFileType = BuildProperties.tReferenceFileType.rfDefault;
                    m_iCWMBuilder.ActiveProperties.ReferenceFile = "";
                    break;

                default:
                    // As in the build variant, any other Type sets atBYPASS and returns false.
                    m_iCWMBuilder.ActiveProperties.ActionType = BuildProperties.tActionType.atBYPASS;
                    return (false);
            }
            return (true);
        }

        /// <summary>
        /// The lookup goes through the Designer stored in m_iDesigner, so it must be called after
        /// that field is assigned. When the lookup returns null, ActiveProperties is left
        /// unchanged.
        /// </summary>
        private bool assignConnection(string cnx)
        {
            bool res = true; ;
            BusinessObjects.Bridges.Common.DesignerSdkWrapper.Connection designerConnection = m_iDesigner.Connections[cnx];
            if (designerConnection != null)
            {
                m_iCWMBuilder.ActiveProperties.ActiveConnection = cnx;
                m_iCWMBuilder.ActiveProperties.ActiveConnectionType = designerConnection.Type;
            }
            else
            {
                res = false;
            }
            return (res);
        }

        /// <summary>
        /// Unlike AssignBuildProperties, the provider's Type is not checked here. Name is read as
        /// the CWM file path and Description as the database name, and an empty string in either is
        /// rejected.
        /// </summary>
        private bool AssignDIBuildProperties(BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider provider)
        {
            if (provider == null)
            {
                return (false);
            }

            if (provider.Name == null)
            {
                return (false); 
            }

            if (provider.Name.Length == 0)
            {
                return (false);
            }

            if (provider.Description == null)
            {
                return (false);
            }

            if (provider.Description.Length == 0)
            {
                return (false);
            }

            // ActionType is written last, after the file and database it applies to.
            m_iCWMBuilder.ActiveProperties.SaveUniverseAutomatically = true;
            m_iCWMBuilder.ActiveProperties.ReplaceExistingUniverse = false;
            m_iCWMBuilder.ActiveProperties.CWMFile = provider.Name;
            m_iCWMBuilder.ActiveProperties.ActiveDatabase = provider.Description;
            m_iCWMBuilder.ActiveProperties.ActionType = BuildProperties.tActionType.atBUILD;

            return (true);
        }

        /// <summary>
        /// Applies the same validation as AssignDIBuildProperties. On success it sets up a
        /// synchronize that replaces the existing universe and uses the default reference file.
        /// </summary>
        private bool AssignDIUpdateProperties(BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider provider)
        {
            if (provider == null)
            {
                return (false);
            }

            if (provider.Name == null)
            {
                return (false);
            }

            if (provider.Name.Length == 0)
            {
                return (false);
            }

            if (provider.Description == null)
            {
                return (false);
            }

            if (provider.Description.Length == 0)
            {
                return (false);
            }

            m_iCWMBuilder.ActiveProperties.SaveUniverseAutomatically = true;
            m_iCWMBuilder.ActiveProperties.ReplaceExistingUniverse = true;
            m_iCWMBuilder.ActiveProperties.ReferenceFileType = BuildProperties.tReferenceFileType.rfDefault;
            m_iCWMBuilder.ActiveProperties.ReferenceFile = "";
            m_iCWMBuilder.ActiveProperties.CWMFile = provider.Name;
            m_iCWMBuilder.ActiveProperties.ActiveDatabase = provider.Description;
            // CWMFile and ActiveDatabase are both taken from the provider, so the update does not
            // depend on an earlier GetProviders call.
            m_iCWMBuilder.ActiveProperties.ActionType = BuildProperties.tActionType.atSYNCHRONIZE;

            return (true);
        }

        public void Initialize()
        {}

        public void Dispose()
        {}

        /// <summary>
        /// These explicit IBdgPlugin members forward to the same-named base class members, so
        /// values set in the base, such as m_ImageList, m_Icon and m_nProvidersCount, are what the
        /// host reads.
        /// </summary>
        BusinessObjects.Bridges.PluginInterface.IBdgPluginHost BusinessObjects.Bridges.PluginInterface.IBdgPlugin.Host
        {
            get { return base.Host; }
            set { base.Host = value; }
        }

        string BusinessObjects.Bridges.PluginInterface.IBdgPlugin.Version
        {
            get { return base.Version; }
        }

        string BusinessObjects.Bridges.PluginInterface.IBdgPlugin.Name
        {
            get { return base.Name; }
        }

        string BusinessObjects.Bridges.PluginInterface.IBdgPlugin.Description
        {
            get { return base.Description; }
        }

        string BusinessObjects.Bridges.PluginInterface.IBdgPlugin.HelpFileName
        {
            get { return base.HelpFileName; }
        }

        System.Windows.Forms.ImageList BusinessObjects.Bridges.PluginInterface.IBdgPlugin.ImageList
        {
            get { return base.ImageList; }
        }

        System.Drawing.Icon BusinessObjects.Bridges.PluginInterface.IBdgPlugin.Icon
        {
            get { return base.Icon; }
        }

        /// <summary>
        /// Reflects the count stored by the last successful getProviders call.
        /// </summary>
        int BusinessObjects.Bridges.PluginInterface.IBdgPlugin.InfoProvidersCount
        {
            get { return base.InfoProvidersCount; }
        }

        BusinessObjects.Bridges.PluginInterface.PluginDescription BusinessObjects.Bridges.PluginInterface.IBdgPlugin.PluginDescription
        {
            get { return base.PluginDescription; }
        }
    }
}
