using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace GarsaTo.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void EveryResourceTheDesignerNamesLoads()
        {
            Type resources = typeof(VelvoNix.Common.Utility).Assembly.GetType("VelvoNix.Properties.Resources");
            PropertyInfo[] entries = resources.GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.Name != "ResourceManager" && p.Name != "Culture").ToArray();

            Assert.Equal(263, entries.Length);
            foreach (PropertyInfo entry in entries)
            {
                Assert.True(entry.GetValue(null) != null, entry.Name + " does not load");
            }
        }
    }
}
