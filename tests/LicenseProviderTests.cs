using System;
using System.Linq;
using Xunit;

namespace LicenseProviderInterop.Tests
{
    public class LicenseProviderTests
    {
        /// <summary>
        /// No provider is registered on this machine, so construction must fail outright.
        /// </summary>
        [Fact]
        public void Constructor_WithoutRegisteredProvider_Throws()
        {
            Assert.Throws<ArgumentNullException>(() => new LicenseProvider());
        }

        /// <summary>
        /// The wrapper converts between these enums by plain cast, so each pair must agree name
        /// for name and value for value.
        /// </summary>
        [Fact]
        public void EnumPairsCrossedByCasts_AgreeByNameAndValue()
        {
            Type[] wrapperEnums = typeof(LicenseProvider).Assembly.GetTypes().Where(t => t.IsEnum).ToArray();
            Type[] comEnums = typeof(LicenseProviderLib.ILicenseProviderCallback).Assembly.GetTypes()
                .Where(t => t.IsEnum).ToArray();
            Assert.Equal(6, wrapperEnums.Length);
            Assert.Equal(12, comEnums.Length);

            foreach (Type wrapperEnum in wrapperEnums)
            {
                Assert.Equal(Members(wrapperEnum), Members(comEnums.Single(t => t.Name == wrapperEnum.Name)));
            }
            foreach (Type comEnum in comEnums.Where(t => !t.Name.EndsWith("_Type")))
            {
                Assert.Equal(Members(comEnum), Members(comEnums.Single(t => t.Name == comEnum.Name + "_Type")));
            }
        }

        private static string[] Members(Type enumType)
        {
            return Enum.GetNames(enumType)
                .Select(name => name + "=" + Convert.ToInt64(Enum.Parse(enumType, name)))
                .OrderBy(member => member, StringComparer.Ordinal)
                .ToArray();
        }
    }
}
