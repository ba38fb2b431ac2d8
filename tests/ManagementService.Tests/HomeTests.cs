using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace ManagementService.Tests
{
    /// <summary>
    /// Sharing the database collection keeps this test from running in parallel with tests that
    /// rebuild the database.
    /// </summary>
    [Collection(StandInVeritabani.Koleksiyon)]
    public class HomeTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;

        public HomeTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
        }

        [Fact]
        public async Task AnaSayfaCevapVerir()
        {
            var cevap = await factory.CreateClient().GetAsync("/");
            cevap.EnsureSuccessStatusCode();
            // The home page body must name the service.
            Assert.Contains("ManagementService", await cevap.Content.ReadAsStringAsync());
        }
    }
}
