/*
 * Checks how a customization section reads and writes the OEM and LT support lists when the build
 * environment is switched on. InEnvironment writes a registry value under the product key and
 * points LRC at the test folder, clears the library's cached answer through private static fields,
 * runs the body, then deletes the value, clears the cache again and restores LRC. Shown reads an
 * element's OEMSupport or LTSupport row from its property bag; Edit and Supported set and read
 * those non-public properties by reflection. The support files are plain lists of macro IDs.
 */
using System;
using System.IO;
using System.Reflection;
using Autodesk.AutoCAD.Customization;
using Microsoft.Win32;
using Xunit;

namespace Customization.Tests
{
    /// <summary>The OEM and LT modification files of the build environment.</summary>
    public class ModificationTests : SectionTest
    {
        /// <summary>
        /// Registry subkey below the product root that holds the environment value.
        /// </summary>
        const string EnvironmentKey = CustomizationHostServices.ProductRootKey + @"\Customization";

        /// <summary>
        /// Both files sit in a support folder under the test directory, which LRC names while a
        /// body runs.
        /// </summary>
        string OemFile { get { return Path.Combine(Dir, "support", "Aoem.cuix"); } }
        string LtFile { get { return Path.Combine(Dir, "support", "AcadLT.cuix"); } }

        /// <summary>
        /// The library reads the environment once per process; its cached answer is cleared so
        /// that the next check reads the registry again.
        /// </summary>
        static void ForgetEnvironment()
        {
            foreach (string field in new[] { "isAcadBldEnvComp", "isAcadBldEnv", "isBldEnvComp", "isBldEnv" })
            {
                // The fields are static, so the target object passed to SetValue is null.
                typeof(CustomizationSection).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            }
        }

        /// <summary>Runs body with the registry's environment value set and LRC naming the test folder.</summary>
        void InEnvironment(string value, Action body)
        {
            // The caller's LRC is kept so the finally block can restore it; if it was unset,
            // setting it back to null removes the variable again.
            string lrc = Environment.GetEnvironmentVariable("LRC");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(EnvironmentKey))
            {
                key.SetValue("environment", value);
            }
            ForgetEnvironment();
            Environment.SetEnvironmentVariable("LRC", Dir);
            try
            {
                body();
            }
            finally
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(EnvironmentKey, true))
                {
                    // With false, DeleteValue does not throw when the value is already gone.
                    key.DeleteValue("environment", false);
                }
                // Cleared again so later tests do not see the environment cached during this one.
                ForgetEnvironment();
                Environment.SetEnvironmentVariable("LRC", lrc);
            }
        }

        /// <summary>A saved file with the macros ID_Line and ID_Circle in a group of the given name.</summary>
        string SavedFile(string macroGroup)
        {
            CustomizationSection cs = NewSection("ACAD");
            // The group name decides whether the support files are applied: AcadMacros loads them,
            // while OtherMacros still shows the rows but leaves every macro supported.
            MacroGroup group = new MacroGroup(macroGroup, cs.MenuGroup);
            group.CreateMenuMacro("Line", "^C^C_line", "ID_Line");
            group.CreateMenuMacro("Circle", "^C^C_circle", "ID_Circle");
            Assert.True(cs.SaveAs(PathOf("acad.cui")));
            return PathOf("acad.cui");
        }

        /// <summary>What an editor shows for OEMSupport/LTSupport, or null when it shows no such row.</summary>
        static object Shown(CustomizationSection cs, string macroId, string member)
        {
            WorkspaceTests.Bag bag = new WorkspaceTests.Bag();
            cs.FindMenuMacro(macroId).FillPropertyBag(bag);
            object value;
            // A missing row gives null, which the tests read as the editor showing no support
            // rows.
            return bag.Values.TryGetValue(member, out value) ? value : null;
        }

        /// <summary>Sets the member by name, as an editor sets the rows it was given.</summary>
        static void Edit(CustomizationSection cs, string macroId, string member, bool value)
        {
            // The properties are non-public instance members of CustomizationElement, so they are
            // reached by reflection.
            typeof(CustomizationElement).GetProperty(member, BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(cs.FindMenuMacro(macroId), value);
        }

        static bool Supported(CustomizationSection cs, string macroId, string member)
        {
            return (bool)typeof(CustomizationElement).GetProperty(member, BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(cs.FindMenuMacro(macroId));
        }

        [Fact]
        public void TheBuildEnvironmentEditsTheOemAndLtFiles()
        {
            string file = SavedFile("AcadMacros");
            Directory.CreateDirectory(Path.Combine(Dir, "support"));
            // The blank line shows whether the file is written again.
            File.WriteAllText(OemFile, "ID_Circle\n\n");

            InEnvironment("2", () =>
            {
                CustomizationSection cs = new CustomizationSection(file);
                // ID_Circle is listed in the OEM file and so shows as not supported there;
                // ID_Line, listed nowhere, shows as supported in both.
                Assert.Equal(false, Shown(cs, "ID_Circle", "OEMSupport"));
                Assert.Equal(true, Shown(cs, "ID_Line", "OEMSupport"));
                Assert.Equal(true, Shown(cs, "ID_Line", "LTSupport"));
                Edit(cs, "ID_Line", "LTSupport", false);
                Assert.True(cs.IsModified);
                Assert.True(cs.Save());
                // Saving writes the LT file listing the one macro now marked unsupported and
                // leaves the OEM file as it was, blank line included.
                Assert.Equal(new[] { "ID_Line" }, File.ReadAllLines(LtFile));
                Assert.Equal("ID_Circle\n\n", File.ReadAllText(OemFile));

                cs = new CustomizationSection(file);
                Assert.Equal(false, Shown(cs, "ID_Line", "LTSupport"));
                // ID_Circle becomes supported and ID_Line unsupported, the repeated edit changing
                // nothing further, so the OEM file is rewritten to list only ID_Line.
                Edit(cs, "ID_Circle", "OEMSupport", true);
                Edit(cs, "ID_Line", "OEMSupport", false);
                Edit(cs, "ID_Line", "OEMSupport", false);
                Assert.True(cs.Save());
                Assert.Equal(new[] { "ID_Line" }, File.ReadAllLines(OemFile));

                cs = new CustomizationSection(file);
                Assert.Equal(true, Shown(cs, "ID_Circle", "OEMSupport"));
                Assert.Equal(false, Shown(cs, "ID_Line", "OEMSupport"));
            });
        }

        [Fact]
        public void OnlyEnvironmentTwoAndTheAcadMacroGroupLoadTheFiles()
        {
            string file = SavedFile("AcadMacros");
            Directory.CreateDirectory(Path.Combine(Dir, "support"));
            File.WriteAllText(OemFile, "ID_Circle\n");
            File.WriteAllText(LtFile, "ID_Circle\n");

            // Outside the build environment nothing is loaded and everything is supported.
            CustomizationSection cs = new CustomizationSection(file);
            Assert.Null(Shown(cs, "ID_Circle", "OEMSupport"));
            Assert.True(Supported(cs, "ID_Circle", "OEMSupport") && Supported(cs, "ID_Circle", "LTSupport"));

            // Environment 1 shows no rows, and ID_Circle stays supported for LT although the LT
            // file lists it.
            InEnvironment("1", () =>
            {
                cs = new CustomizationSection(file);
                Assert.Null(Shown(cs, "ID_Circle", "OEMSupport"));
                Assert.True(Supported(cs, "ID_Circle", "LTSupport"));
            });

            string other = SavedFile("OtherMacros");
            // Environment 2 with the group OtherMacros shows the rows, yet ID_Circle is supported
            // in both, so the files were not applied.
            InEnvironment("2", () =>
            {
                cs = new CustomizationSection(other);
                Assert.Equal(true, Shown(cs, "ID_Circle", "OEMSupport"));
                Assert.Equal(true, Shown(cs, "ID_Circle", "LTSupport"));
            });
        }
    }
}
