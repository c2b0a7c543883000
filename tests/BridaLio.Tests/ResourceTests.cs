using BridaLio.OperationMode;
using Xunit;

namespace BridaLio.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void OperationModeTextComesFromTheEmbeddedStrings()
        {
            Assert.Equal("Astro clock", LedOperationMode.GetOperationModeEnumDescription(OperationModes.AstroClock));
        }
    }
}
