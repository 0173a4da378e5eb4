// Stand-in for the host program's registry of loaded menu groups (namespace Autodesk.AutoCAD.Ribbon):
// the menu groups ribbon content resolves its macro references against. Plain data.
using System;
using System.Collections.Generic;
using HostMacro = Autodesk.AutoCAD.Windows.MenuMacro;

namespace Autodesk.AutoCAD.Ribbon
{
    public enum MenuGroupTypeEnum
    {
        Macro
    }

    /// <summary>A menu group and its macros, keyed by command string.</summary>
    public class MenuGroupData
    {
        public MenuGroupData(MenuGroupTypeEnum type, string name, string fileName, Dictionary<string, HostMacro> menuMacros)
        {
            Name = name;
            MenuMacros = menuMacros ?? new Dictionary<string, HostMacro>();
        }

        public string Name { get; private set; }
        public Dictionary<string, HostMacro> MenuMacros { get; private set; }
    }

    /// <summary>The menu groups the host has registered.</summary>
    public static class RibbonData
    {
        private static readonly List<MenuGroupData> _menuGroups = new List<MenuGroupData>();

        /// <summary>
        /// A copy of the registered menu groups (callers may add to it), or null when none is
        /// registered, which tells callers the host knows of no menu group.
        /// </summary>
        public static List<MenuGroupData> GetMenuGroups()
        {
            lock (_menuGroups)
                return _menuGroups.Count == 0 ? null : new List<MenuGroupData>(_menuGroups);
        }

        /// <summary>Registers a menu group, replacing one of the same name.</summary>
        public static void RegisterMenuGroup(MenuGroupData menuGroup)
        {
            if (menuGroup == null)
                throw new ArgumentNullException("menuGroup");
            lock (_menuGroups)
            {
                UnregisterMenuGroup(menuGroup.Name);
                _menuGroups.Add(menuGroup);
            }
        }

        /// <summary>Removes the menu group of that name; returns whether one was registered.</summary>
        public static bool UnregisterMenuGroup(string name)
        {
            lock (_menuGroups)
                return _menuGroups.RemoveAll(g => g.Name == name) > 0;
        }
    }
}
