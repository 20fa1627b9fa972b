using MultiBrandScanLauncher;
using Xunit;

namespace ScanTool.Tests {
    public class SecurityGuardTests {
        // This machine is on no listed network, so the silent check refuses; it must not open a
        // dialog, since the test runs with no display.
        [Fact]
        public void SilentCheckRefusesHereWithoutDialog() {
            Assert.False(SecurityGuard.ValidateEnvironment(false));
        }

        [Fact]
        public void DecReturnsEmptyForInputThatIsNotBase64() {
            Assert.Equal("", SecurityGuard.Dec("not base64!"));
        }
    }
}
