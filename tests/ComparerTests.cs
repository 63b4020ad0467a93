/*
 * Sorts AIS targets with AisComparer the way the target window does. Each check builds a column
 * whose Header is the localised header text, hands it to the comparer, sets a direction and
 * compares two targets decoded from the shared sample sentences. The targets get distances and
 * bearings chosen so that every numeric column orders them the same way.
 */
using System;
using System.Collections;
using System.ComponentModel;
using WELNEVEL.NAVIS.Plugins.AisPlugin;
using WELNEVEL.SystemEx.Localization;
using Xunit;
using static AisPlugin.Tests.DecoderTests;

namespace AisPlugin.Tests
{
    public class ComparerTests
    {
        private static int Compare(string headerKey, ListSortDirection direction, AisTargetInfo a, AisTargetInfo b)
        {
            // The window hands over the clicked DataGridColumn (the test stand-in here).
            Type columnType = typeof(AisComparer).GetConstructors()[0].GetParameters()[0].ParameterType;
            object column = Activator.CreateInstance(columnType);
            columnType.GetProperty("Header").SetValue(column, ATranslator<TH>.Localise(headerKey));
            var comparer = (AisComparer)Activator.CreateInstance(typeof(AisComparer), column);
            comparer.SetDirection(direction);
            return ((IComparer)comparer).Compare(a, b);
        }

        private static AisTargetInfo Target(string line, double distance, double bearing)
        {
            AisObjectData data = Decode(line);
            var target = new AisTargetInfo(new AisPluginProperties()) { MmsiNbr = data.MmsiNbr };
            target.UpdateAisData(data, 'B', 4326);
            target.SetBearing(distance, bearing);
            // CPA and TCPA both take the distance, so 100 against 200 orders those columns the
            // same way distance does.
            target.SetCpaTcpa(distance, distance);
            return target;
        }

        [Fact]
        public void SortsEveryKindOfColumnInTheChosenDirection()
        {
            // "LITTLE WING" (MMSI 211234565) is nearer, sooner and on a smaller bearing than "SEA BREEZE" (MMSI 211234564).
            AisTargetInfo near = Target(StaticPartA, 100, 10);
            AisTargetInfo far = Target(ClassBExtended, 200, 20);

            foreach (string key in new[] { "vessel_name_header", "distance_header", "bearing_header", "cpa_header", "tcpa_header" })
            {
                Assert.True(Compare(key, ListSortDirection.Ascending, near, far) < 0, key);
                Assert.True(Compare(key, ListSortDirection.Descending, near, far) > 0, key);
            }
            Assert.True(Compare("mmsi_header", ListSortDirection.Ascending, far, near) < 0);
        }
    }
}
