/*
 * Reads strings through ATranslator<TH>, and through a property grid's view of
 * AisPluginProperties, to check that the Russian texts come from the resources. A string key and a
 * TH constant both translate, an unknown key comes back unchanged, and the display name and
 * description of MinTcpa are localised.
 */
using System.ComponentModel;
using WELNEVEL.NAVIS.Plugins.AisPlugin;
using WELNEVEL.SystemEx.Localization;
using Xunit;

namespace AisPlugin.Tests
{
    public class LocalisationTests
    {
        [Fact]
        public void TranslatesKeysAndSettingsFromTheResources()
        {
            Assert.Equal("Базовая станция", ATranslator<TH>.Localise("AIS_Base"));
            Assert.Equal("SOG: {0} узел, COG: {1} градусов", ATranslator<TH>.Localise(TH.C_SOG_COG_FORMAT));
            Assert.Equal("no_such_key", ATranslator<TH>.Localise("no_such_key"));

            // As a host's property grid reads the settings.
            PropertyDescriptor minTcpa = TypeDescriptor.GetProperties(new AisPluginProperties())["MinTcpa"];
            Assert.Equal("Минимальнaя время до наибольшего приближения", minTcpa.DisplayName);
            Assert.StartsWith("Установите минимальное время", minTcpa.Description);
        }
    }
}
