using System.Globalization;
using System.Threading;
using Xunit;

namespace Pelretro.Tests.TranslationTests
{
    public class LocalizationTests
    {
        class OverridingProvider : ITranslationProvider
        {
            public static bool Active;
            public string GetString(string Name) => Active && Name == "bnYes" ? "Jawohl" : null;
            public string GetString(string AppName, string Name) => Active && Name == "bnNo" ? "Nein" : null;
        }

        static OverridingProvider provider;

        [Fact]
        public void LookupsReturnTheTexts()
        {
            CultureInfo old = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            try
            {
                Assert.Equal("Cancel", Localization.GetString("BNCANCEL"));
                // no TPRINTSERVICE in 004's assembly: falls back to TCORE
                Assert.Equal("Quit", Localization.GetString("PRINTSERVICE", "bnQuit"));
                Assert.Equal("Server not available.", PrintService.Localization.GetString("wizConnectionTestServerNotAvailable"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = old;
            }
        }

        [Fact]
        public void AddedProviderAnswersFirst()
        {
            if (provider == null)
                Localization.AddTranslationProvider(provider = new OverridingProvider());
            OverridingProvider.Active = true;
            try
            {
                Assert.Equal("Jawohl", Localization.GetString("bnYes"));
                Assert.Equal("Nein", Localization.GetString("CORE", "bnNo"));
                Assert.Equal("No", Localization.GetString("bnNo"));
            }
            finally
            {
                OverridingProvider.Active = false;
            }
            Assert.Equal("Yes", Localization.GetString("bnYes"));
        }

        [Fact]
        public void PelretroResourceManagerStillReturnsTheTexts()
        {
            Localization.ActivatePelretroResourceManagerForTClass("TCORE");
            Assert.IsType<PelretroResourceManager>(TCORE.ResourceManager);
            Assert.Equal("About", TCORE.about);
        }
    }
}
