// Stand-in for the host program. The library talks to its host through IHostServices; this class
// plays that host for tests and the example program: messages go to the console, files are looked
// up on disk, and the loaded menu groups and the menus put on the menu bar are lists it keeps.
// CustomizationSection.HostServices can load it by name from AcCustomize.dll; callers normally
// hand an instance to the setter instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Autodesk.AutoCAD.Customization
{
    public class CustomizationHostServices : IHostServices
    {
        /// <summary>
        /// The registry path of this stand-in. The library appends "\Customization" (value
        /// "environment", read under HKEY_CURRENT_USER) and "\DockingTools" (read under
        /// HKEY_LOCAL_MACHINE) to it.
        /// </summary>
        public const string ProductRootKey = @"Software\MenuCustomization\Host";

        /// <summary>
        /// Every text written through DisplayMessage and WriteMessage, oldest first.
        /// </summary>
        public List<string> Messages { get; } = new List<string>();

        /// <summary>
        /// The names of the menu groups the host counts as loaded; GetLoadedMenuGroupNames returns
        /// this same list, so a caller can add names to it.
        /// </summary>
        public ArrayList LoadedMenuGroupNames { get; } = new ArrayList();

        /// <summary>
        /// One entry per InsertMenuOnMenuBar call: Key is the menu group name, Value the menu alias.
        /// </summary>
        public List<KeyValuePair<string, string>> MenuBarMenus { get; } = new List<KeyValuePair<string, string>>();

        public CustomizationHostServices()
        {
        }

        /// <summary>
        /// A stand-in has no expression evaluator: the expression is returned unchanged.
        /// </summary>
        public string GetDieselEvalString(string dieselExpression)
        {
            return dieselExpression;
        }

        public string RegistryProductRootKey()
        {
            return ProductRootKey;
        }

        /// <summary>
        /// Writes "title: message" (or the message alone when there is no title) as one line.
        /// </summary>
        public void DisplayMessage(string message, string title)
        {
            string text = String.IsNullOrEmpty(title) ? message : title + ": " + message;
            Messages.Add(text);
            Console.WriteLine(text);
        }

        /// <summary>
        /// Writes the message as given, without adding a line break: callers put their own "\n"
        /// into the text where they want one.
        /// </summary>
        public void WriteMessage(string message)
        {
            Messages.Add(message);
            Console.Write(message);
        }

        public bool IsOEM()
        {
            return false;
        }

        /// <summary>
        /// Returns the full path of the file if the name, as given, names an existing file;
        /// otherwise the path of a file of that name in the current directory if there is one;
        /// otherwise null.
        /// </summary>
        public string FindFile(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                return null;
            }
            try
            {
                if (File.Exists(fileName))
                {
                    return Path.GetFullPath(fileName);
                }
                string inCurrentDirectory = Path.Combine(Directory.GetCurrentDirectory(), Path.GetFileName(fileName));
                if (File.Exists(inCurrentDirectory))
                {
                    return inCurrentDirectory;
                }
            }
            catch (ArgumentException)
            {
                // A name with characters a path cannot hold names no file.
            }
            catch (NotSupportedException)
            {
            }
            return null;
        }

        /// <summary>
        /// The stand-in has no enterprise customization file.
        /// </summary>
        public CustomizationSection EnterpriseCUIFile()
        {
            return null;
        }

        public void InsertMenuOnMenuBar(string menuGroupName, string alias)
        {
            MenuBarMenus.Add(new KeyValuePair<string, string>(menuGroupName, alias));
        }

        public ArrayList GetLoadedMenuGroupNames()
        {
            return LoadedMenuGroupNames;
        }

        /// <summary>
        /// Does nothing: a host builds its property-grid descriptions of an object type here, and
        /// the stand-in has no property grid.
        /// </summary>
        public void GeneratePropertyCollection(ObjectType ot)
        {
        }
    }
}
