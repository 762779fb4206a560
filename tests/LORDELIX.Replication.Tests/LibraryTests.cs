/*
 * Checks helpers without a form: how Newtonsoft.Json writes DEV.RunON's value, the mapping from a
 * numeric return value to ManagementHelper.MethodStatus, and GetDescription on enum members.
 */
using LORDELIX.Helpers;
using LORDELIX.Replication.Classes;
using Newtonsoft.Json;
using Xunit;

namespace LORDELIX.Replication.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void RunON_IsProductionHere_AndSerialisesToItsName()
        {
            Assert.Equal("\"Production\"", JsonConvert.SerializeObject(DEV.RunON()));
        }

        [Fact]
        public void ReturnValue_MapsToMethodStatus()
        {
            Assert.Equal(ManagementHelper.MethodStatus.DuplicateShare, ManagementHelper.GetMethodStatus(22u));
        }

        [Fact]
        public void GetDescription_GivesTheDescription_OrElseTheName()
        {
            Assert.Equal("Duplicate share", ManagementHelper.MethodStatus.DuplicateShare.GetDescription());
            // Audit is expected to carry no description, so GetDescription falls back to the
            // member's name.
            Assert.Equal("Audit", ManagementHelper.AceType.Audit.GetDescription());
        }
    }
}
