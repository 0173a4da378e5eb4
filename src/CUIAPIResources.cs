/*
 * Supplies localized strings for the customization API from resources in culture-specific
 * satellite assemblies. LocalAPIResources builds one MyResourceManager over AcCustomize.dll, which
 * it finds beside the executing assembly, on the first GetString call and reuses it afterwards.
 * MyResourceManager replaces how a culture's resource set is found: sets are cached per culture in
 * the base ResourceSets table, and a missing one is read from that culture's satellite.
 */
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.IO;
using System.Windows.Markup;
using System;
namespace Autodesk.AutoCAD.Customization {
    internal class MyResourceManager : System.Resources.ResourceManager {
        public MyResourceManager(string baseName, System.Reflection.Assembly assembly) : base(baseName, assembly) {
        }

        /// <summary>
        /// A cached set is returned at once. Otherwise the satellite is loaded, one ResourceSet is
        /// built from its stream and added to the cache, so each culture's satellite is read only
        /// once.
        /// </summary>
        protected override System.Resources.ResourceSet InternalGetResourceSet(CultureInfo culture, bool createIfNotExists, bool tryParents) {
            ResourceSet resourceSet = (ResourceSet)ResourceSets[culture];

            if(resourceSet != null) {
                return resourceSet;
            }
            // Load the satellite resource assembly for the requested culture
            AssemblyName satelliteAssemblyName = new AssemblyName();
            satelliteAssemblyName.Name = MainAssembly.GetName().Name + ".resources";
            satelliteAssemblyName.CultureInfo = culture;
            satelliteAssemblyName.Version = null;
            System.Reflection.Assembly satelliteAssembly = null;
            try {
                satelliteAssembly = System.Reflection.Assembly.Load(satelliteAssemblyName);
            } catch(System.IO.FileNotFoundException err) {
                throw err;

            }
            // The resource name comes from GetResourceFileName, so the satellite must embed its
            // resources under the base name and culture that the manager derives.
            System.IO.Stream stream = satelliteAssembly.GetManifestResourceStream(base.GetResourceFileName(culture));
            resourceSet = new ResourceSet(stream);
            ResourceSets.Add(culture, resourceSet);
            return resourceSet;
        }
    }

    internal class LocalAPIResources {
        private static ResourceManager rm_ = null;

        public static String GetString(string name) {
            // rm_ stays null until the first lookup, and every later call reuses the same manager.
            if(rm_ == null) {
                System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
                System.Reflection.Assembly satelliteAssem = System.Reflection.Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(assem.Location), "AcCustomize.dll"));
                
                rm_ = new MyResourceManager("Autodesk.AutoCAD.Customization.LocalResources", satelliteAssem);
            }
            return rm_.GetString(name);
        }
    }

}
