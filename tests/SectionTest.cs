using System;
using System.IO;
using Autodesk.AutoCAD.Customization;
using Xunit;

// The object model keeps process-wide state (the host services, the parsing flag), so the tests
// run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Customization.Tests
{
    /// <summary>Hands the host stand-in to the library and gives each test its own folder.</summary>
    public abstract class SectionTest : IDisposable
    {
        protected readonly CustomizationHostServices Host = new CustomizationHostServices();
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "cuitest-" + Guid.NewGuid().ToString("N"));

        protected SectionTest()
        {
            CustomizationSection.HostServices = Host;
            Directory.CreateDirectory(Dir);
        }

        protected string PathOf(string name)
        {
            return Path.Combine(Dir, name);
        }

        /// <summary>A new in-memory section with the given menu group name.</summary>
        protected static CustomizationSection NewSection(string menuGroupName)
        {
            CustomizationSection cs = new CustomizationSection();
            cs.MenuGroupName = menuGroupName;
            return cs;
        }

        /// <summary>Saves the section under name in the test folder and opens the file again.</summary>
        protected CustomizationSection SaveAndReopen(CustomizationSection cs, string name)
        {
            Assert.True(cs.SaveAs(PathOf(name)));
            return new CustomizationSection(PathOf(name));
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
        }
    }
}
