using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DL_Logger.Tests
{
    public class AboutTests
    {
        [Fact]
        public void AboutShowsTheAssemblysTitleProductVersionAndCopyright()
        {
            Assembly asm = typeof(frmAbout).Assembly;
            using (frmAbout about = new frmAbout())
            {
                Assert.Contains(asm.GetCustomAttribute<AssemblyTitleAttribute>().Title, about.Text);
                Assert.EndsWith(asm.GetCustomAttribute<AssemblyProductAttribute>().Product, Helpers.Field<Label>(about, "labProduct").Text);
                Assert.EndsWith(asm.GetName().Version.ToString(), Helpers.Field<Label>(about, "labVersion").Text);
                Assert.Equal(asm.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright, Helpers.Field<Label>(about, "labCopyright").Text);
            }
        }
    }
}
