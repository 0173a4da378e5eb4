using System;
using System.Collections;
using System.IO;
using System.Collections.Specialized;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security;
using System.Reflection;
using Microsoft.Win32;
using System.Runtime.CompilerServices;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary> This is the main class. It represents the customization file. </summary>
    /// <remarks>
    /// <para>
    /// If the read-only flag is set then changes will not be visible to the user via the user interface or
    /// through the save operation of the customization object. 
    /// </para>
    /// <para>
    /// This object is automatically instantiated by the MenuGroup constructor, 
    /// therefore never attempt to construct this object outside the MenuGroup.
    /// </para>
    /// </remarks>
    [XmlRoot(IsNullable=false), XmlType()]
    public class CustomizationSection : ElementBase
    {
        /// <summary> The one HostServices instance for the current host product instance </summary>
        [XmlIgnore]
        private static IHostServices hostServices = null;

        /// <summary> Directory environment computed </summary>
        private static bool isBldEnvComp = false;

        /// <summary> Internal cached IsBldEnv Flag </summary>
        private static bool isBldEnv = false; // defaults

        /// <summary> Version has been determined</summary>
        private static bool versionSet = false;

        private static int currMajVer = -1;
        private static int currMinVer = -1;

        private static bool isAcadBldEnvComp = false;
        private static bool isAcadBldEnv = false;

        private EventHandler modifiedHandlers;

        /// <summary>Current CUI major version being read/written to. See ElementData.Version</summary>
        [XmlIgnore]
        internal static int CUIFileMajorVersion = 0;

        /// <summary>Current CUI minor version being read/written to. See ElementData.Version</summary>
        [XmlIgnore]
        private static int CUIFileMinorVersion = 5;

        /// <summary>Current CUI incremental version being read/written to. See ElementData.Version</summary>
        [XmlIgnore]
        private static int CUIFileIncrementalVersion = 1;

        /// <summary>Extension of template menu source file. </summary>
        public static string EXTENSION_TEMPLATE = ".mnu";
        /// <summary>Extension of menu source file. </summary>
        public static string EXTENSION_SOURCE = ".mns";
        /// <summary>Extension of compiled menu file. </summary>
        public static string EXTENSION_COMPILED = ".mnc";
        /// <summary>Extension of xml file in which the customization data is stored.</summary>
        public static string EXTENSION_XML = ".cui";
        /// <summary>Extension of resource file,normally an icon file.</summary>
        public static string EXTENSION_RESOURCE = ".mnr";

        /// <summary>Extension of backup of customization data file. Cui file extension is appended to this. </summary>
        /// <remarks>For example, myfile.bak.cui</remarks>
        public static string EXTENSION_BACKUP = ".bak.cui";

        internal static string OemDiffFileName = "Aoem.cuix";
        internal static string OemOnlyFileName = "OemOnly.cui";
        internal static string LTDiffFileName = "AcadLT.cuix";
        internal static string LTOnlyFileName = "LTOnly.cui";

        private MenuGroup _menuGroup;
        private FileVersion _fileVersion;
        private HeaderSection _header;
        private bool isDirty_DoNotSetThisDirectly;
        private bool _readOnly;
        private string _fileName;        // name of cui file that stores data (str)
        private string _originalFilename;
        private string _basefileName;
        private CustWrap mImpl;
        private CustomizationModification mOEMDiffs;
        private CustomizationModification mLTDiffs;

        #region Process Kernel
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern UIntPtr GetProcAddress(
            IntPtr hModule,
            string proName);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetModuleHandle(
            string lpModuleName);

        #endregion

        #region Constructors
        /// <summary>
        /// Creates new instance of the CustomizationSection class in memory
        /// </summary>
        public CustomizationSection() : base(null)
        {
            SetVersion();
            mImpl = new CustWrap(this);

            _header = new HeaderSection(this);
            _menuGroup = new MenuGroup(this);
            // The last FileVersion argument is 0 in the build environment and 1 otherwise. GetRev
            // uses the same rule.
            _fileVersion = new FileVersion(CUIFileMajorVersion, CUIFileMinorVersion, CUIFileIncrementalVersion, 
                IsBldEnv() ? 0 : 1);
        }

        /// <summary>
        /// Creates instance of FileVersion class and reads in cui file data.
        /// </summary>
        /// <param name="fileName">The .cui file to open.</param>
        /// <overloads>Opens and loads a customization file specified in the fileName parameter. </overloads>
        public CustomizationSection (string fileName) : this(fileName, false, false)
        {
        }

		/// <summary>
		/// Creates instance of FileVersion class and reads in cui file data.
		/// </summary>
		/// <param name="fileName">The .cui file to open.</param>
        /// <param name="readOnly">Flag indicating the file cannot be changed and saved</param>
        public CustomizationSection (string fileName, bool readOnly) : this(fileName, readOnly, false)
        {
		}

        /// <summary>
        /// Creates instance of FileVersion class and reads in cui file data.
        /// </summary>
        /// <param name="fileName">The .cui file to open.</param>
        /// <param name="readOnly">Flag indicating the file cannot be changed and saved</param>
        /// <param name="showMessageBox">Flag indicating there is a problem with the file (will potentially show a messagebox).</param>
        /// The message box will appear if readonly is set to false.
        public CustomizationSection(string fileName, bool readOnly, bool showMessageBox) : base(null)
        {
            ConstructorGuts(fileName, null, readOnly, showMessageBox, false);
        }

        /// <summary>
        /// Creates instance of FileVersion class and reads in cui file data.
        /// </summary>
        /// <param name="fileName">The .cui file to open.</param>
        /// <param name="menuGroupName">The default MenuGroup Name if none is specified in the file.</param>
        public CustomizationSection(string fileName, string menuGroupName) : this(fileName, menuGroupName, false, false)
        {
        }

        /// <summary>
        /// Creates instance of FileVersion class and reads in cui file data.
        /// </summary>
        /// <param name="fileName">The .cui file to open.</param>
        /// <param name="menuGroupName">The default MenuGroup Name if none is specified in the file.</param>
        /// <param name="readOnly">Flag indicating the file cannot be changed and saved</param>
        /// <param name="showMessageBox">Flag indicating there is a problem with the file (will potentially show a messagebox).</param>
        /// The message box will appear if readonly is set to false.
        public CustomizationSection(string fileName, string menuGroupName, bool readOnly, bool showMessageBox) : base(null)
        {
            ConstructorGuts(fileName, menuGroupName, readOnly, showMessageBox, true);
        }

        /// <summary>
        /// This method is the actual constructor implementation for use by all cuession constructors.
        /// </summary>
        /// <param name="fileName">The .cui file to open.</param>
        /// <param name="menuGroupName">The default MenuGroup Name if none is specified in the file.</param>
        /// <param name="readOnly">Flag indicating the file cannot be changed and saved</param>
        /// <param name="showMessageBox">Flag indicating there is a problem with the file (will potentially show a messagebox).</param>
        /// <param name="bCreate">Flag indicating whether the file should be created if it doesn't exist</param>
        /// The message box will appear if readonly is set to false.
        private void ConstructorGuts
            (string fileName, string menuGroupName, bool readOnly, bool showMessageBox, bool bCreate)
        {
            bool needSave = false;
            SetVersion();

            _header = new HeaderSection(this);
            _menuGroup = new MenuGroup(this);
            _fileVersion = new FileVersion(CUIFileMajorVersion, CUIFileMinorVersion, CUIFileIncrementalVersion, 
                IsBldEnv() ? 0 : 1);

            if (fileName != null)
            {
                // A path with no extension gets the XML extension added. For example, "acad"
                // becomes "acad" + CustWrap.EXTENSION_XML.
                if (Util.IsEmpty(Path.GetExtension(fileName)))
                {
                    fileName = fileName + CustWrap.EXTENSION_XML;
                }

                try
                {
                    // With bCreate set, a missing file is created empty before CustWrap reads it,
                    // so the load sees an existing zero-length file. Only the menuGroupName
                    // constructors pass bCreate = true.
                    if (bCreate && !File.Exists(fileName))
                    {
                        using(FileStream fs = File.Create(fileName))
                        {
                            if (fs != null) { fs.Close(); }
                        }
                    }
                }
                catch(Exception e)
                {
                    // Rethrowing with "throw e" resets the exception's stack trace to this line.
                    throw e;
                }

                //
                // If they only open a MNS, MNC, or MNL file we need to do some things
                // MNC and MNL files should be saved as .CUI to clean them up and keep this all working smoothly
                //
                if (!Util.IsEqualNoCase(Path.GetExtension(fileName), CustWrap.EXTENSION_XML))
                {
                    // It's a .MNC or .MNL or whatever other type of file you want to add, so load it up and
                    // let the .CUI generation routines do their magic
                    needSave = true;
                }

                _fileName = fileName;

                //
                // Try to load customization file... error checking is left up to the callee
                // when the exception is raised, so be ready to catch this thing.
                //
                mImpl = new CustWrap(fileName, showMessageBox, this);
            }
            else
            {
                mImpl = new CustWrap(this);
            }

            //
            // Set the menu group name
            //
            if (menuGroupName != null && Util.IsEmpty(_menuGroup.Name))
            {
                _menuGroup.Name = menuGroupName;
            }
            else
            if (fileName != null && Util.IsEmpty(_menuGroup.Name))
            {
                // With no name in the file and none passed in, the file's base name is
                // upper-cased. For example, "c:\x\custom.cui" gives "CUSTOM".
                _menuGroup.Name = Path.GetFileNameWithoutExtension(fileName).ToUpper();
            }

            // PostProcess runs after the menu group name is defaulted and before spaces are
            // replaced. Any version-based read-only marking therefore happens before the file
            // could be saved below.
            PostProcess(null);

            //
            //Replace spaces with underline for menu group name
            //
            this.MenuGroup.Name = this.MenuGroup.Name.Replace(" ","_");   

            //
            // If we need to save due to filename... save
            //
            if (needSave)
            {
                // Save runs before _originalFilename is captured, so CUIOriginalFileName holds
                // whatever CUIFileName is after this save.
                Save();
            }

            _originalFilename = CUIFileName;

            // This runs after PostProcess, and CUIReadOnly only sets the flag when it is still
            // false. So readOnly = false cannot clear a read-only state already set by a newer
            // file version.
            CUIReadOnly = readOnly;

            // The OEM and LT modification files are only loaded in the environment-2 registry
            // mode, and only when the first macro group is named "ACADMacros" (case-insensitive).
            // Otherwise OEMDiffs and LTDiffs stay null.
            if (IsAcadBldEnv() && MenuGroup.MacroGroups.Count > 0)
            {
                MacroGroup mg = MenuGroup.MacroGroups[0];
                if (Util.IsEqualNoCase(mg.Name, "ACADMacros"))
                {
                    LoadModifications();
                }
            }
        }
        #endregion
		#region Properties, Events and Accessors

        /// <summary>
        /// Sent whenever the UI model has changed (including state that affects the user interface)
        /// </summary>
        public event EventHandler Modified
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { modifiedHandlers += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { modifiedHandlers -= value; }
        }

        /// <summary> Fire off the customization modified event </summary>
        public void FireModifiedEvent()
        {
            // Handlers are read without the lock used by add and remove. A handler removed on
            // another thread during this call may still run once.
            if (modifiedHandlers != null)
            {
                modifiedHandlers(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// This property give us the global host services instance.This is the starting
        /// point to get access to the resource (Icons) and Connection information (LISP/VLISP/PartiaCUI ) objects.
        /// <remarks>
        /// The HostServices allow the UI code to reference AutoCAD features while executing
        /// inside the context of AutoCADCS.
        /// </remarks>
        /// </summary>
        [XmlIgnore]
        public static IHostServices HostServices {
            get
            {
                if (hostServices == null)
                {
                    //
                    // The following 2 lines of code force a proper module load of the program executable.
                    // Without this module being loaded, we have seen the possibility of the thisProduct
                    // pointer not being initialized when it is accessed via a plugin (PartialCUI).
                    //
                    IntPtr hModule = CustomizationSection.GetModuleHandle(null);
                    // The results of both lookups are thrown away. Only the side effect of looking
                    // the symbols up in the main executable matters here.
                    UIntPtr proc   = CustomizationSection.GetProcAddress(hModule, "thisProgram");
                    proc           = CustomizationSection.GetProcAddress(hModule, "thisProduct");

                    //
                    // We're force-loading the IHostServices implementation from AcCustomize, and
                    // since we're loading it as a standalone type we need to create an instance.
                    //
                    Assembly daAssembly = Assembly.LoadFrom(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory) + "\\AcCustomize.dll");
                    hostServices = Activator.CreateInstance(daAssembly.GetType("Autodesk.AutoCAD.Customization.CustomizationHostServices")) as IHostServices;
                }
                return hostServices;
            }
            set { hostServices = value; }
        }

        //
        // Set up the version of table we're supporting
        //
        private void SetVersion()
        {
            if (versionSet)
            {
                return;
            }

            // Set the base levels read in from the DLL
            currMajVer = Assembly.GetExecutingAssembly().GetName().Version.Major;
            currMinVer = Assembly.GetExecutingAssembly().GetName().Version.Minor;

            // The cached fields are set just above, and the Major and Minor parts of an assembly
            // Version are never negative, so this warning does not fire with the code shown.
            if (CurrMajorVer == -1 || CurrMinorVer == -1)
            {
                if (HostServices != null)
                {
                    HostServices.WriteMessage("Warning!! DLL was not built properly!!!! CUI files cannot be read.");
                }
            }

            // versionSet is a static flag with no lock. The version is read from the assembly only
            // once per process, for the first instance created.
            versionSet = true;
        }

        /// <summary>
        /// Gets the collection of partial menu files
        /// </summary>
        public PartialCuiFileCollection PartialCuiFiles
        {
            get { return HeaderSection.CommonConfiguration.CommonItems.PartialMenuFiles; }
        }

        /// <summary>
        /// Gets the collection of all profiles associated with this file.
        /// </summary>
        public WorkspaceCollection Workspaces
        {
            get
            {
                if( (HeaderSection != null) && (HeaderSection.Workspaces != null))
                {
                    return HeaderSection.Workspaces;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the name of the menu group. Setting it will change the real name of the menu group.
        /// Menu Group names are case-sensitive, but AutoCAD canonicalizes the names to all upper-case.
        /// </summary>
        public virtual string MenuGroupName 
        {
            // The getter always returns the name upper-cased, but the setter stores the value as
            // given. Comparisons against _menuGroup.Name therefore stay case-sensitive.
            get { return MenuGroup.Name.ToUpper(); }
            set 
            {
                if (_menuGroup.Name != value)
                {
                    // Really set it in the internal MenuGroup object.
                    _menuGroup.Name = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the intended usage of the menu group.
        /// </summary>
        /// <remarks> It does not change the name of the menu group.</remarks>
        public virtual string MenuGroupDisplayName
        {
            get { return MenuGroup.DisplayName; }
            set 
            {
                if (_menuGroup.DisplayName != value)
                {
                    _menuGroup.DisplayName = value;
                }
            }
        }

        /// <summary>
        /// Gets the MenuGroup.
        /// </summary> 
        public MenuGroup MenuGroup
        {
            get { return _menuGroup; }
        }

		/// <summary>
        /// Sets the AutoCAD file version of the customization file. This is used for backwards and future compatibility.
        /// Should not be modified unless absolutely sure to what file version you will serialize. The serializer will check the version
		/// and if it finds a discrepancy can attempt to make the necessary updates.
		/// </summary>
        internal FileVersion AcFileVersion
        {
            get { return _fileVersion; }
            set { if ( _fileVersion != value) { _fileVersion = value; } }
        }

        /// <summary>
        /// Gets the CUI file version of the customization file.
        /// </summary>
        [XmlIgnore]
        public FileVersion CuiFileVersion
        {
            get { return _fileVersion; }
        }

        internal HeaderSection HeaderSection
        {
            get { return _header; }
        }

        /// <summary>This is the major version of the CUI file this ObjectModel is supporting</summary>
        public static int CurrMajorVer { get { return currMajVer; } }

        /// <summary>This is the minor version of the CUI file this ObjectModel is supporting</summary>
        public static int CurrMinorVer { get { return currMinVer; } }

        /// <summary>Retrieve a new Revision object based on the current information</summary>
        internal static Revision GetRev()
        {
            return new Revision(CurrMajorVer, CurrMinorVer, IsBldEnv() ? 0 : 1);
        }

        /// <summary>
        /// Determine if we're in BuildEnvironment = 2 (ACADBLD or internal mode).  This pretty much dictates runtime
        /// version mismatches.  If we're using the .NET implementation DLL directly from the PubSrc directory in a
        /// seperate codebase from the PubSrc/cad directory, we need to flag it as running in the ACADBLD environment.
        /// </summary>
        /// <returns>True if the ACADBLD environment, false otherwise</returns>
        internal static bool IsAcadBldEnv()
        {
            if (isAcadBldEnvComp)
            {
                return isAcadBldEnv;
            }

            // The computed flag is set before any early return. A missing key or value is
            // therefore cached as false, and later registry changes are never seen in this
            // process.
            isAcadBldEnvComp = true;

            //
            // Read in the ProductDir and construct the full registry path
            //
            string keyPath = null;
            if (HostServices != null)
            {
                keyPath = HostServices.RegistryProductRootKey();
            }
            if (keyPath == null || keyPath.Length == 0)
            {
                return false;
            }
            keyPath += @"\Customization";

            // ... open the registry key
            RegistryKey subKey = Registry.CurrentUser;
            subKey = subKey.OpenSubKey(keyPath);
            if (subKey == null)
            {
                return false;
            }

            // ... retrieve the value if it's there
            string envValue = (string)subKey.GetValue("environment");
            subKey.Close();
            if (envValue == null || envValue.Length == 0)
            {
                return false;
            }

            // ... quit if it's false
            if (envValue.CompareTo("2") != 0)
            {
                return false;
            }

            isAcadBldEnv = true;
            return true;
        }

        /// <summary>
        /// The build environment that edits the OEM and LT support of elements: the same registry
        /// mode as IsAcadBldEnv.
        /// </summary>
        internal static bool IsQuadatorBldEnv()
        {
            return IsAcadBldEnv();
        }

        /// <summary>
        /// Determine if we're in ACADBLD or internal mode.  This pretty much dictates runtime version mismatches
        /// </summary>
        /// <returns>True if the ACADBLD environment, false otherwise</returns>
        internal static bool IsBldEnv()
        {
            if (isBldEnvComp)
            {
                return isBldEnv;
            }

            // Cached before any check, like IsAcadBldEnv. A value that fails to parse is
            // remembered as false.
            isBldEnvComp = true;


            //
            // Read in the ProductDir and construct the full registry path
            //
            string keyPath = null;
            if (HostServices != null)
            {
                keyPath = HostServices.RegistryProductRootKey();
            }
            if ( keyPath == null || keyPath.Length == 0)
            {
                return false;
            }
            keyPath += @"\Customization";

            // ... open the registry key
            RegistryKey subKey = Registry.CurrentUser;
            subKey = subKey.OpenSubKey(keyPath);
            if (subKey == null)
            {
                return false;
            }

            // ... retrieve the value if it's there
            string envValue = (string)subKey.GetValue("environment");
            subKey.Close();
            if (envValue == null || envValue.Length == 0)
            {
                return false;
            }
            try
            {
                // Any positive integer counts. For example, "1" and "2" both give true, while "0",
                // "-1" and non-numeric text give false. A number too large for an int throws
                // OverflowException, which is not caught here.
                int env = Convert.ToInt32(envValue);

                // ... quit if it's false
                if (env <= 0)
                {
                    return false;
                }

                isBldEnv = true;
            }
            catch (FormatException)
            {
                return false;
            }

            return true; // did all the checks
        }

        /// <summary>the file data implementation object.</summary>
        internal CustWrap CUI
        {
            get
            {
                return mImpl;
            }
            set
            {
                if (value == null)
                {
                    // This setter allows only a single assignment from null to a non-null value.
                    // Both failures throw ArgumentNullException, and the string is passed as the
                    // parameter name.
                    throw new ArgumentNullException("CustomizationSection.CUI cannot be set to null.");
                }

                if (mImpl != null)
                {
                    throw new ArgumentNullException("CustomizationSection.CUI cannot be reset.");
                }

                mImpl = value;
            }
        }

        /// <summary> Gets the UIDTable, which holds references to all UIDs in the document. </summary>
        internal UIDTable UIDTable
        {
            get { return uidTable; }
        }

        private UIDTable uidTable = new UIDTable();

        /// <summary>Retrieve the CustomizationElement based on the UID</summary>
        public CustomizationElement LookupElement(string id)
        {
            return UIDTable[id];
        }

        /// <summary> This internal only flag is used to prevent state calculations within the callee during external data assignments</summary>
        internal static bool IsParsing
        {
            get { return _parsingFile; }
            set { if(_parsingFile != value) { _parsingFile = value; } }
        }
        private static bool _parsingFile = false;

        #endregion  // Properties

        #region Methods
        /// <summary>
        /// Saves the customization data to a file. Uses the CuiFileName property as the name of the file.
        /// </summary>
        public bool Save()
        {
            return Save(false);
        }

        /// <summary>
        /// Saves the customization data to a file. Uses the CuiFileName property as the name of the file.
        /// </summary>
        /// <parm name="createBackup">Indicates whether a backup file with the .bak extension should be created.</parm>
        /// <remarks>The backup file will be myfile.bak.cui if the original file is myfile.cui.</remarks>
        public bool Save(bool createBackup)
        {
            if (createBackup)
            {
                // ChangeExtension replaces only the last extension. For example, "c:\m\acad.cui"
                // gives "c:\m\acad.bak.cui".
                string backupFileName = Path.ChangeExtension(CUIFileName, ".bak.cui");
                try
                {
                    if (File.Exists(backupFileName))
                    {
                        // set the file to normal and then delete it before we save it again.
                        File.SetAttributes(backupFileName, FileAttributes.Normal);
                        File.Delete(backupFileName);
                    }
                    // If CUIFileName does not exist yet, this throws FileNotFoundException. That
                    // is an IOException, so it is reported through FileSaveException.
                    File.Copy(CUIFileName, backupFileName, true);
                }
                catch(IOException e)
                {
                    string msg = LocalAPIResources.GetString("MSG_UnableToSaveFileIOError");
                    msg = string.Format(msg,Path.GetFileName(CUIFileName));
                    throw new FileSaveException(msg,e);
                }
                catch (UnauthorizedAccessException e)
                {
                    string msg = String.Empty;
                    try
                    {
                        if (File.Exists(backupFileName))
                        {
                            msg = LocalAPIResources.GetString("MSG_UnableToSaveFileWriteProtected");
                            msg = string.Format(msg, Path.GetFileName(CUIFileName));
                        }
                        else
                        {
                            msg = LocalAPIResources.GetString("MSG_UnableToCreateFileDirAccess");
                            msg = string.Format(msg, CUIFileName);
                        }
                    }
                    finally
                    {
                        // Throwing from finally means a failure inside File.Exists or the resource
                        // lookup is replaced by this FileSaveException. msg may still be empty at
                        // that point.
                        throw new FileSaveException(msg, e);
                    }
                }
            }

            // Modified OEM and LT diff files are saved before the main file. If they throw, the
            // main file is not written.
            SaveModifications();
            return mImpl.Save();
        }

        /// <summary>
        /// Sets the Cui file internal name and then saves the customization data to that file.
        /// </summary>
        /// <param name="fileName">The name of the file to save the customization data to.</param>
        /// <returns>Will return <b>true</b> if successful and <b>false</b> otherwise.</returns>
        /// <remarks>This method does the same thing as the Save method except that it sets the CuiFileName first.</remarks>
        public bool SaveAs(String fileName)
        {
            // SaveAs skips both the backup step and SaveModifications, unlike Save.
            return mImpl.SaveAs(fileName);
        }

        /// <summary> Call to signal that the data has been modified </summary>
        public void MakeDirty()
        {
            // The dirty flag is set before handlers run, so IsModified is already true inside a
            // Modified handler.
            isDirty_DoNotSetThisDirectly = true;
            FireModifiedEvent();
        }

        /// <summary> Allow internal code to Clear the Dirty flag </summary>
        internal void makeClean()
        {
            isDirty_DoNotSetThisDirectly = false;
        }

        /// <summary> Returns true if any of the data has been changed </summary>
        public bool IsModified 
        { 
            get { return isDirty_DoNotSetThisDirectly; }
        }

        /// <summary> Internal modifier when the file is considered read only </summary>
        internal bool CUIReadOnly
        {
            get { return _readOnly; }
            // This setter can only turn read-only on. Once _readOnly is true, assigning false has
            // no effect, so a file opened read-only or marked read-only by PostProcess stays that
            // way.
            set { if(!_readOnly) { _readOnly = value;} }
        }

		/// <summary>Gets a value indicating whether this cui file is read-only</summary>
        public bool ReadOnly { get { return _readOnly; } }

        /// <summary> Set as Read-Only </summary>
        internal void SetAsReadOnly()
        {
            _readOnly = true;
        }

        /// <summary>
        /// Gets the the filename or set the file name. This is the full path of the cui file that
        /// stores the customization data.
        /// </summary>
        public string CUIFileName 
        { 
            get { return _fileName; }
            set 
            {
                _fileName = value;

                // _basefileName is recomputed on every assignment. A null value leaves it null,
                // because GetFileNameWithoutExtension returns null for null.
                _basefileName = Path.GetFileNameWithoutExtension(_fileName);
            }
        }

        /// <summary> Get the internal original name of the CUI file saved on load </summary>
        internal string CUIOriginalFileName
        {
            get { return _originalFilename; }
        }

        /// <summary>
        /// Gets the filename without the directory path or extension.
        /// </summary>
        public string CUIFileBaseName 
        {
            get 
            {
                if (_basefileName == null && _fileName != null)
                {
                    _basefileName = Path.GetFileNameWithoutExtension(_fileName);
                }
                return _basefileName; 
            }
        }

        /// <summary>
        /// Clones the source MenuMacro and merges with this CustomizationSection.  This method
        /// gathers resource references from through all command macros directly.
        /// </summary>
        /// <param name="sourceMenuMacro">The MenuMacro to clone from.</param>
        /// <param name="useSimilarMacro">Very experimental at this point, but whether or not you want to include similar macros in the search criteria.</param>
        /// <returns>
        /// The imported MenuMacro contained in this CustomizationSection.  The sourceMenuMacro is 
        /// not contained within this CustomizationSection, so it is imperative that you use the
        /// MenuMacro that this method returns.
        /// </returns>
        public MenuMacro CloneMenuMacro(MenuMacro sourceMenuMacro, bool useSimilarMacro)
        {
            MenuMacro destMenuMacro = null;
            if (sourceMenuMacro != null)
            {
                Macro srcMacro = sourceMenuMacro.macro;
                Macro destMacro = null;

                destMenuMacro = FindMenuMacro(sourceMenuMacro.ElementID);
                if (destMenuMacro != null)
                {
                    destMacro = destMenuMacro.macro;
                }
                
                // An existing macro with the same ID is reused only when it is not an override and
                // its name and command match case-insensitively. Otherwise a similar macro is
                // searched for, or a new clone is made.
                if (destMacro == null || destMacro.type == MacroType.Overrides ||
                    String.Compare(srcMacro.Name, destMacro.Name, true) != 0 ||
                    String.Compare(srcMacro.Command, destMacro.Command, true) != 0)
                {
                    destMenuMacro = null;

                    if (useSimilarMacro)
                    {
                        destMenuMacro = findSimilarMacro(srcMacro.Name, srcMacro.Command, srcMacro.type);
                    }
                    if (destMenuMacro == null)
                    {
                        destMenuMacro = mImpl.CloneMenuMacro(sourceMenuMacro);
                    
                        // Update the mnu name
                        ArrayList alMenuGroups = HostServices.GetLoadedMenuGroupNames();
                        if (!alMenuGroups.Contains(srcMacro.CustomizationSection.MenuGroup.Name))
                        {
                            destMenuMacro.RenameMenuGroup(srcMacro.CustomizationSection.MenuGroup.Name,
                                                          this.MenuGroup.Name);
                        }
                    }
                }                
            }
            return destMenuMacro;
        }

        /// <summary>
        /// Retrieves the MenuMacro with the specified UID
        /// </summary>
        /// <param name="macroId">The unique ID of the MenuMacro.</param>
        /// <returns>The MenuMacro whose ElementID matches the specified UID or <b>null</b> if no such MenuMacro exists.</returns>
        public MenuMacro FindMenuMacro(string macroId)
        {
            return MenuGroup.MacroGroups.FindMenuMacro(macroId);
        }

        internal MenuMacro findSimilarMacro(string srcName, string srcCommand, MacroType srcType)
        {
            // Override macros are never matched, either as the source or as a candidate.
            if (srcType == MacroType.Overrides)
            {
                return null;
            }

            if (MenuGroup.MacroGroups != null)
            {
                foreach (MacroGroup mg in MenuGroup.MacroGroups)
                {
                    foreach (MenuMacro mm in mg.MenuMacros)
                    {
                        Macro mac = mm.macro;
                        if (mac.type == MacroType.Overrides)
                        {
                            continue;
                        }
                        else
                        {
                            // A Legacy candidate matches only a Legacy source. A Legacy source can
                            // still match macros of any type other than Overrides.
                            if (srcType != MacroType.Legacy && mac.type == MacroType.Legacy)
                            {
                                continue;
                            }
                        }

                        // A null name or command acts as a wildcard. With both null, the first
                        // non-override candidate in group order is returned.
                        if (srcName != null)
                        {
                            if (String.Compare(srcName, mac.Name, true) != 0)
                            {
                                continue;
                            }
                        }
                        if (srcCommand != null)
                        {
                            if (String.Compare(srcCommand, mac.Command, true) != 0)
                            {
                                continue;
                            }
                        }
                        return mm;
                    }
                }
            }

            return null;
        }

        internal MenuMacro findSimilarMacro(MenuMacro srcMacro)
        {
            Macro mac = srcMacro.macro;
            return findSimilarMacro(mac.Name, mac.Command, mac.type);
        }

        /// <summary>Update the version columns of the CUI file based on static definition.</summary>
        internal void UpdateFileVersion()
        {
            AcFileVersion.SerializedMajorVersion = CUIFileMajorVersion;
            AcFileVersion.SerializedMinorVersion = CUIFileMinorVersion;
            AcFileVersion.SerializedIncrementalVersion = CUIFileIncrementalVersion;
        }

        internal bool IsFileVersionCompatible
        {
            // Only the minor version is compared. A file with a higher major version but the same
            // or a lower minor version still counts as compatible.
            get { return CuiFileVersion.MinorVersion <= CUIFileMinorVersion; }
        }

        internal override void PostProcess(ElementBase par)
        {
            // A file whose minor version is newer than this library writes is forced read-only, so
            // saving cannot drop data this code does not understand. This sets _readOnly directly,
            // which gets around the one-way CUIReadOnly setter.
            if (CuiFileVersion.MinorVersion > CUIFileMinorVersion)
            {
                _readOnly = true;
            }

            MenuGroup.PostProcess(this);
            if (_header != null)
            {
                HeaderSection.PostProcess(this);
            }
        }

        /// <summary>Adds a partial customization file to this one.</summary>
        public void addPartialCUI(CustomizationSection cui)
        {
            mImpl.addPartialCUI(cui.mImpl);
        }

        /// <summary>Retrieves the partial customization file with the given menu group.</summary>
        public CustomizationSection getPartialCUI(string menuGroup)
        {
            CustWrap partial = mImpl.getPartialCUI(menuGroup);
            if (partial == null)
            {
                return null;
            }
            return partial.customizationSection;
        }

        /// <summary>Adds a partial menu file.</summary>
        public bool AddPartialMenu(CustomizationSection partialFile)
        {
            return mImpl.AddPartialMenu(partialFile.mImpl);
        }

        public void addToolbarsMenusAndPanelsToWorkspace(CustomizationSection cui)
        {
            mImpl.addToolbarsMenusAndPanelsToWorkspace(cui.mImpl);
        }

        public void AddWSPopToAllWorkspaces(PopMenu pop, CustomizationSection cui)
        {
            mImpl.AddWSPopToAllWorkspaces(pop, cui.mImpl);
        }

        public void AddWSToolbarToAllWorkspaces(Toolbar tb, CustomizationSection cui)
        {
            mImpl.AddWSToolbarToAllWorkspaces(tb, cui.mImpl);
        }

        public void RemoveWSPopFromAllWorkspaces(PopMenu pop, CustomizationSection cui)
        {
            mImpl.RemoveWSPopFromAllWorkspaces(pop, cui.mImpl);
        }

        public void RemoveWSToolbarFromAllWorkspaces(Toolbar tb, CustomizationSection cui)
        {
            mImpl.RemoveWSToolbarFromAllWorkspaces(tb, cui.mImpl);
        }

        public void BlankButtonItem(ButtonItem btn)
        {
            mImpl.BlankButtonItem(btn);
        }

        public void BlankScreenMenuItem(ScreenMenuItem smi)
        {
            mImpl.BlankScreenMenuItem(smi);
        }

        public void BlankTabletMenuItem(TabletMenuItem tbi)
        {
            mImpl.BlankTabletMenuItem(tbi);
        }

        public void BlankImageMenuItem(ImageMenuItem imi)
        {
            mImpl.BlankImageMenuItem(imi);
        }

        public MenuMacro CreateNewMenuMacro()
        {
            return mImpl.CreateNewMenuMacro();
        }

        public PopMenu CreatePopMenu(bool topLevelPop)
        {
            return mImpl.CreatePopMenu(topLevelPop);
        }

        public PopMenu CreateShortcutMenu()
        {
            return mImpl.CreateShortcutMenu();
        }

        public WorkspacePopMenu CreateWSPop(Workspace ws, PopMenu pop, string frmMenugrp)
        {
            return mImpl.CreateWSPop(ws, pop, frmMenugrp);
        }

        public WorkspaceToolbar CreateWSToolbar(Workspace ws, Toolbar tb, CustomizationSection tbFile)
        {
            return mImpl.CreateWSToolbar(ws, tb, tbFile.mImpl);
        }

        public WorkspacePanel CreateWSPanel(Workspace ws, Panel panel, string frmMenugrp)
        {
            return mImpl.CreateWSPanel(ws, panel, frmMenugrp, null);
        }

        public WorkspacePanel CreateWSPanel(Workspace ws, Panel panel, string frmMenugrp, WorkspacePanel insertBefore)
        {
            return mImpl.CreateWSPanel(ws, panel, frmMenugrp, insertBefore);
        }

        public virtual MenuMacro getMenuMacro(string uid)
        {
            return mImpl.getMenuMacro(uid);
        }

        public object getMenuObj(string uid)
        {
            return mImpl.getMenuObj(uid);
        }

        public virtual PopMenu getPopMenu(string uid)
        {
            return mImpl.getPopMenu(uid);
        }

        public virtual PopMenuItemBase getPopMenuItemBase(string uid)
        {
            return mImpl.getPopMenuItemBase(uid);
        }

        public virtual Toolbar getToolbar(string uid)
        {
            return mImpl.getToolbar(uid);
        }

        public ToolbarButton getToolbarButton(string uid)
        {
            return mImpl.getToolbarButton(uid);
        }

        public ToolbarFlyout getToolbarFlyout(string uid)
        {
            return mImpl.getToolbarFlyout(uid);
        }

        public virtual Panel getPanel(string uid)
        {
            return mImpl.getPanel(uid);
        }

        public Macro getMacroForToolbarButton(ToolbarButton toolbarButton)
        {
            return mImpl.getMacroForToolbarButton(toolbarButton);
        }

        public void deleteWorkspaceConfig(string name)
        {
            mImpl.deleteWorkspaceConfig(name);
        }

        public void deleteWorkspace(string wsName)
        {
            mImpl.deleteWorkspace(wsName);
        }

        public void EnsureDefaultDrawing()
        {
            mImpl.EnsureDefaultDrawing();
        }

        public WorkspacePopMenu FindWSPop(Workspace ws, PopMenu popmenu, string menuGroup)
        {
            return mImpl.FindWSPop(ws, popmenu, menuGroup);
        }

        public WorkspaceToolbar FindWSToolbar(Workspace ws, Toolbar toolbar, string menuGroup)
        {
            return mImpl.FindWSToolbar(ws, toolbar, menuGroup);
        }

        public WorkspacePanel FindWSPanel(Workspace ws, Panel panel, string menuGroup)
        {
            return mImpl.FindWSPanel(ws, panel, menuGroup);
        }

        public void RemoveWSPanel(Workspace ws, WorkspacePanel wsPanel)
        {
            mImpl.RemoveWSPanel(ws, wsPanel);
        }

        public void RemoveWSPanelFromAllWorkspaces(Panel panel, CustomizationSection cui)
        {
            mImpl.RemoveWSPanelFromAllWorkspaces(panel, cui.mImpl);
        }

        public void AddWSPanelToAllWorkspaces(Panel panel, CustomizationSection cui)
        {
            mImpl.AddWSPanelToAllWorkspaces(panel, cui.mImpl);
        }

        public ArrayList getListRefMacro(string macUID)
        {
            return mImpl.getListRefMacro(macUID);
        }

        public Workspace getWorkspace(string wsName)
        {
            return mImpl.getWorkspace(wsName);
        }

        /// <summary>Gets the partial customization files attached to this one.</summary>
        public ICollection getPartialCUIs()
        {
            // The returned collection is a new list of sections. Adding to or removing from it
            // does not change the partials attached to this file.
            ArrayList partials = new ArrayList();
            ICollection wrappers = mImpl.getPartialCUIs();
            foreach (CustWrap wrapper in wrappers)
            {
                partials.Add(wrapper.customizationSection);
            }
            return partials;
        }

        /// <summary>Gets or sets the customization file this one is a partial of.</summary>
        public CustomizationSection ParentCUI
        {
            get
            {
                if (mImpl.ParentCUI != null)
                {
                    return mImpl.ParentCUI.customizationSection;
                }
                return null;
            }
            set
            {
                // Setting null detaches the partial from its parent. Any other value links the two
                // through their CustWrap objects.
                mImpl.ParentCUI = (value == null) ? null : value.mImpl;
            }
        }

        public bool RemovePartialMenu(CustomizationSection cuiFile)
        {
            return mImpl.RemovePartialMenu(cuiFile.mImpl);
        }

        public bool RemovePartialMenu(string fileName)
        {
            return mImpl.RemovePartialMenu(fileName);
        }

        public void renameWorkspaceConfig(string oldName, string newName)
        {
            mImpl.renameWorkspaceConfig(oldName, newName);
        }

        public void renameWorkspace(string wsName, string newName)
        {
            mImpl.renameWorkspace(wsName, newName);
        }

        public bool ReplacePartialMenuName(string newFile, string oldFile)
        {
            return mImpl.ReplacePartialMenuName(newFile, oldFile);
        }

        public WorkspacePopMenu UpdateWSPop(string UID, string menuGroup, string pUID, int display)
        {
            return mImpl.UpdateWSPop(UID, menuGroup, pUID, display);
        }

        public WorkspaceToolbar UpdateWSToolbar(string UID, string menuGroup, string pUID, int display, int toolbarOrient,
            int float_x, int float_y, int rows, int dock_row, int dock_column)
        {
            return mImpl.UpdateWSToolbar(UID, menuGroup, pUID, display, toolbarOrient, float_x, float_y, rows, dock_row, dock_column);
        }

        public WorkspaceDockableWindow UpdateESW(string Name, string UID, int display, string dockFloat, string allowDock,
            string autoHide, string useTransparency, int transparencyAmount, string orientation,
            int float_x, int float_y, int float_dx, int float_dy, int dock_x, int dock_y, int dock_dx, int dock_dy,
            string defaultGroup, string className, string commandName, int commandPosition)
        {
            return mImpl.UpdateESW(Name, UID, display, dockFloat, allowDock, autoHide, useTransparency, transparencyAmount,
                orientation, float_x, float_y, float_dx, float_dy, dock_x, dock_y, dock_dx, dock_dy,
                defaultGroup, className, commandName, commandPosition);
        }

        public WorkspacePanel UpdateWSPanel(string UID, string menuGroup, string pUID)
        {
            return mImpl.UpdateWSPanel(UID, menuGroup, pUID);
        }

        public bool UpdateWorkspaceConfig(string name, bool display, bool myWSFlag)
        {
            return mImpl.UpdateWorkspaceConfig(name, display, myWSFlag);
        }

        public bool startWorkspaceConfigRoot()
        {
            return mImpl.startWorkspaceConfigRoot();
        }

        public Workspace UpdateWorkspace(string Name, string UID, string scrollBars, string screenMenus, string layoutModelTabs,
            string startOn, string statusBar, string menuBar, string script)
        {
            return mImpl.UpdateWorkspace(Name, UID, scrollBars, screenMenus, layoutModelTabs, startOn, statusBar, menuBar, script);
        }

        public bool UpdateWorkspaceComplete()
        {
            return mImpl.UpdateWorkspaceComplete();
        }

        public string UpdateWSRibbon(string sName, string sId, string sXml)
        {
            return mImpl.UpdateWSRibbon(this.MenuGroup, sName, sId, sXml);
        }

        /// <summary>
        /// Moves the given items out of the source container and inserts them into the container
        /// before the insertBefore item, or at the end if insertBefore is null.
        /// </summary>
        public void MoveItems(CollectionBase sourceContainer, CollectionBase container, object insertBefore, ArrayList movedItems)
        {
            IList target = container;
            IList source = sourceContainer;
            // If insertBefore is given but is not in the target, nothing is moved or removed.
            // Checking this before any removal keeps items from being lost out of the source.
            if (insertBefore != null && target.IndexOf(insertBefore) < 0)
            {
                return;
            }
            // An insertBefore that is itself moved gives way to the first item after it that stays.
            while (insertBefore != null && movedItems.Contains(insertBefore))
            {
                int next = target.IndexOf(insertBefore) + 1;
                insertBefore = (next < target.Count) ? target[next] : null;
            }

            foreach (object item in movedItems)
            {
                // Items not found in the source are not removed, but they are still inserted into
                // the target by the loop below.
                if (item != null && source.IndexOf(item) != -1)
                {
                    source.Remove(item);
                }
            }

            // The insertion index is taken only after the moved items have been removed, because
            // removal can shift insertBefore's position. For example, with source and target the
            // same list [A,B,C,D], moving [A] before D leaves [B,C,D], so D is at index 2 and the
            // result is [B,C,A,D]. An item that was never in the source is still inserted.
            int index = (insertBefore == null) ? container.Count : target.IndexOf(insertBefore);
            foreach (object item in movedItems)
            {
                if (item != null)
                {
                    // The index advances after each insert, so the moved items keep their order
                    // from movedItems. Null entries are skipped and take no slot.
                    target.Insert(index++, item);
                }
            }
        }

        /// <summary>Fills the property bag with the properties of this customization file.</summary>
        public void FillPropertyBag(IPropertyBag bag)
        {
            bag.AddProperty(this, "MenuGroupName", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string),
                Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_MenuGroup_Name"), MenuGroupName, ReadOnly);
            bag.AddProperty(this, "MenuGroupDisplayName", LocalAPIResources.GetString("PROP_Name_DisplayName"), typeof(string),
                Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_MenuGroup_DisplayName"), MenuGroupDisplayName, ReadOnly);
            bag.AddProperty(this, "CUIFileName", LocalAPIResources.GetString("PROP_Name_Filename"), typeof(string),
                Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_Filename"), CUIFileName, true);
        }

        /// <summary>Collects the images referenced by the macros and toolbars.</summary>
        public StringCollection FindImages()
        {
            StringCollection images = new StringCollection();
            foreach (MacroGroup mg in MenuGroup.MacroGroups)
            {
                foreach (MenuMacro mm in mg.MenuMacros)
                {
                    mm.FindImages(images);
                }
            }

            foreach (Toolbar tb in MenuGroup.Toolbars)
            {
                tb.FindImages(images);
            }
            return images;
        }

        internal CustomizationModification OEMDiffs
        {
            get { return mOEMDiffs; }
        }

        internal CustomizationModification LTDiffs
        {
            get { return mLTDiffs; }
        }

        /// <summary>Loads the OEM and LT modification files from the support directory.</summary>
        internal void LoadModifications()
        {
            // The modification files are looked up under the directory named by the LRC
            // environment variable, not relative to the cui file.
            string root = Environment.GetEnvironmentVariable("LRC");
            // If LRC is not set, root is null and the concatenation yields the relative path
            // "\support".
            string supportDir = root + "\\support";
            string oemFile = supportDir + "\\" + OemDiffFileName;
            string ltFile = supportDir + "\\" + LTDiffFileName;
            mOEMDiffs = new CustomizationModification(oemFile, this, RelativeFileType.OEM);
            mLTDiffs = new CustomizationModification(ltFile, this, RelativeFileType.LT);
        }

        /// <summary>Saves the modification files that have changed.</summary>
        internal void SaveModifications()
        {
            // Only diff files that were loaded and report changes are saved.
            if (mOEMDiffs != null && mOEMDiffs.isModified)
            {
                mOEMDiffs.Save();
            }
            if (mLTDiffs != null && mLTDiffs.isModified)
            {
                mLTDiffs.Save();
            }
        }
        #endregion
    }

    /// <summary>
    /// Parent class for any customization element that has a revision
    /// </summary>
    public abstract class VersionableElement : ElementBase
    {
        /// <summary>Revision object when element is modified </summary>
        private Revision m_revision;

        /// <summary> Revision read in on parse of file.</summary>
        private Revision _compatibleRevision;

        private EventHandler modifiedHandlers;

        /// <summary> Base constructor setting the parent</summary>
        protected VersionableElement(ElementBase parent) : this(parent, null)
        { }

        /// <summary> Base constructor setting the parent and Revision</summary>
        protected VersionableElement(ElementBase parent, Version revision) : base(parent)
        {
            // With no parent, no Revision is created, so Revision stays null and UserModified
            // returns false.
            if (parent != null)
            {
                m_revision = new Revision(revision);
            }
        }

        /// <summary> Base constructor setting the parent and Revision</summary>
        internal VersionableElement(ElementBase parent, Revision revision) : base(parent)
        {
            if (parent != null)
            {
                if (revision != null)
                {
                    m_revision = new Revision(revision);
                }
                else
                {
                    // A null revision defaults to the current version read from the assembly,
                    // through GetRev.
                    m_revision = Autodesk.AutoCAD.Customization.CustomizationSection.GetRev();
                }
            }
        }

        internal Revision Revision { get { return m_revision; } }
        internal Revision SerializedRevision { set { m_revision = value; } }

        internal void UpdateRevision()
        {
            // Parentless elements are never revised or marked dirty. For those with a parent, the
            // owning section is made dirty, which fires its Modified event.
            if (Parent != null)
            {
                if (m_revision != null)
                {
                    m_revision.Compatibility = Version.CurrentVersion;
                }
                else
                {
                    m_revision = new Revision(Version.CurrentVersion);
                }
                CustomizationSection.MakeDirty();
            }
        }

        /// <summary>
        /// Gets the level of 2016 revisions (if any) that this element contains.  A
        /// return value of 0 indicates that none of the 2016 revisions are present.
        /// </summary>
        public Version ModifiedRevision
        {
            // A missing revision reports the current version rather than a null value.
            get { return (m_revision == null) ? Version.CurrentVersion : m_revision.Compatibility; }
        }

        internal Revision CompatibilityRevision
        {
            get { return _compatibleRevision; }
            set { if (_compatibleRevision != value) { _compatibleRevision = value; } }
        }

        internal bool IsCompatible
        {
            get
            {
                if (_compatibleRevision == null)
                {
                    return true;
                }
                 // An element is compatible when its recorded revision is not newer than this
                 // library. An older major version counts whatever its minor; for the same major,
                 // the minor must be less than or equal. For example, with current 5.2, 4.9 and
                 // 5.2 pass and 5.3 fails. A null revision always counts as compatible.
                 if (_compatibleRevision.MajorVersion < CustomizationSection.CurrMajorVer)
                {
                    return true;
                }
                 else
                 if (_compatibleRevision.MajorVersion == CustomizationSection.CurrMajorVer) {
                     if (_compatibleRevision.MinorVersion <= CustomizationSection.CurrMinorVer)
                     {
                         return true;
                     }
                     return false;
                 }
                return false;
            }
        }

        /// <summary>Sets the revision ID on a versionable element. Sets the revision incrementer.</summary>
        public virtual void SetRevision()
        {
            UpdateRevision();
        }

        /// <summary> Fired when the version is modified </summary>
        public event EventHandler Modified
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { modifiedHandlers += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { modifiedHandlers -= value; }
        }

        /// <summary> Send Notification for modified differences </summary>
        public void FireModifiedEvent()
        {
            if (modifiedHandlers != null)
            {
                modifiedHandlers(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets whether this element has been modified since it was first created (that is, if this revision
        /// <see cref="Autodesk.AutoCAD.Customization.Version">Version</see>
        /// is greater than zero).
        /// </summary>
        /// <returns>True if the element has been modified, false if not</returns>
        public bool UserModified()
        {
            if (Revision == null)
            {
                return false;
            }
            return Revision.UserVersion > 0;
        }
    }
} // namespace
