/*
 * Feeds decoded sample reports into AisTargetInfo, built with default AisPluginProperties, and
 * checks what it keeps. UpdateAisData returns whether the report was taken. The tests check that
 * it copies motion, position, class, channel and static data, keeps the last position when a
 * report has none, refuses a kind it doesn't handle, and merges the two parts of class B static
 * data. SetCpaTcpa is checked on its own against the default warning limits.
 */
using System;
using WELNEVEL.NAVIS.Plugins.AisPlugin;
using Xunit;
using static AisPlugin.Tests.DecoderTests;

namespace AisPlugin.Tests
{
    public class TargetInfoTests
    {
        private static AisTargetInfo Target()
        {
            return new AisTargetInfo(new AisPluginProperties());
        }

        /// <summary>
        /// Asserts that the update was taken, so a rejected report fails here rather than in a
        /// later field check.
        /// </summary>
        private static AisTargetInfo Updated(string line, char channel)
        {
            AisTargetInfo target = Target();
            Assert.True(target.UpdateAisData(Decode(line), channel, 4326));
            return target;
        }

        /// <summary>
        /// Position holds longitude in X and latitude in Y.
        /// </summary>
        private static void AssertPlaced(AisTargetInfo target, double lon, double lat, char channel, AisClassType aisClass)
        {
            Assert.Equal(lon, target.Position.X, 9);
            Assert.Equal(lat, target.Position.Y, 9);
            Assert.Equal(channel, target.Channel);
            Assert.Equal(aisClass, target.AisClass);
        }

        [Fact]
        public void WarnsOfCollisionOnlyInsideBothLimits()
        {
            // Defaults: CPA below 1852 m and TCPA below 30 minutes.
            AisTargetInfo target = Target();
            // TCPA is given in seconds, so 600 reads back as 10 minutes; CPA 1000 m is under 1852
            // m, so both limits are met.
            target.SetCpaTcpa(1000, 600);
            Assert.True(target.CollisionWarning);
            Assert.Equal(1000, target.Cpa);
            Assert.Equal(TimeSpan.FromMinutes(10), target.Tcpa);

            // 2000 m is past the CPA limit, and 1900 s is about 31.7 minutes, past the 30-minute
            // TCPA limit, so either one alone clears the warning.
            target.SetCpaTcpa(2000, 600);
            Assert.False(target.CollisionWarning);
            target.SetCpaTcpa(1000, 1900);
            Assert.False(target.CollisionWarning);
            // A null CPA or a NaN TCPA is stored as null and gives no warning.
            target.SetCpaTcpa(null, 600);
            Assert.False(target.CollisionWarning);
            Assert.Null(target.Cpa);
            target.SetCpaTcpa(1000, double.NaN);
            Assert.False(target.CollisionWarning);
            Assert.Null(target.Tcpa);
        }

        [Fact]
        public void TakesPositionReport()
        {
            AisTargetInfo target = Updated(PortTurn, 'A');
            Assert.Equal(10.45, target.Lon.Value, 9);
            Assert.Equal(53.98, target.Lat.Value, 9);
            Assert.Equal(5.0, target.Sog.Value, 9);
            Assert.Equal(270.0, target.Cog.Value, 9);
            Assert.Equal(271, target.Heading);
            Assert.Equal(-20, target.Rot);
            Assert.Equal(NavStatus.Under_way_using_engine, target.NavStatus);
            AssertPlaced(target, 10.45, 53.98, 'A', AisClassType.Class_A);
            // LatestUpdate must have moved off DateTime.MinValue after the update.
            Assert.NotEqual(DateTime.MinValue, target.LatestUpdate);

            // Position lost: the report is still taken, and the ship stays where it was last seen.
            Assert.True(target.UpdateAisData(Decode(NothingKnown), 'A', 4326));
            Assert.Null(target.Lon);
            // Lon reads null from the new report while Position still holds the earlier longitude.
            Assert.Equal(10.45, target.Position.X, 9);
        }

        [Fact]
        public void TakesStationClassBAndAtonReportsOnly()
        {
            AssertPlaced(Updated(BaseStation, 'A'), 10.6, 54.1, 'A', AisClassType.Base);

            AisTargetInfo classB = Updated(ClassB, 'B');
            AssertPlaced(classB, 10.48, 54.02, 'B', AisClassType.Class_B);
            Assert.Equal(6.2, classB.Sog.Value, 9);
            Assert.Equal(180.5, classB.Cog.Value, 9);
            Assert.Equal(181, classB.Heading);

            AisTargetInfo extended = Updated(ClassBExtended, 'B');
            AssertPlaced(extended, 10.52, 53.97, 'B', AisClassType.Class_B);
            Assert.Equal(3.4, extended.Sog.Value, 9);
            Assert.Equal(90.0, extended.Cog.Value, 9);
            Assert.Equal(91, extended.Heading);
            Assert.Equal("SEA BREEZE", extended.Name);
            Assert.Equal(ShipAndCargoClassification.Pleasure_Craft, extended.ShipAndCargo);
            // Length and beam are sums of the decoded dimensions: 8 + 4 = 12 and 2 + 2 = 4. The
            // light's 5 + 5 gives 10 for both.
            Assert.Equal((12, 4), (extended.Length, extended.Beam));

            AisTargetInfo aton = Updated(Aton, 'A');
            AssertPlaced(aton, 10.51, 54.08, 'A', AisClassType.ATON);
            Assert.Equal("KIEL LIGHT", aton.Name);
            Assert.Equal((10, 10), (aton.Length, aton.Beam));

            AisTargetInfo other = Target();
            // A kind outside those handled is refused: UpdateAisData returns false and the channel
            // keeps its default '\0'.
            Assert.False(other.UpdateAisData(new AisObjectData { MsgId = 8 }, 'A', 4326));
            Assert.Equal('\0', other.Channel);
        }

        [Fact]
        public void TakesStaticDataWithEta()
        {
            AisObjectData data = Decode(
                "!AIVDM,2,1,1,A,539Lg002;=`0@48?40084i@T>1A84@E800000016<PD:85WfNBjjAC000000,0*0A",
                "!AIVDM,2,2,1,A,00000000000,2*25");
            AisTargetInfo target = Target();
            Assert.True(target.UpdateAisData(data, 'A', 4326));
            Assert.Equal("BALTIC TRADER", target.Name);
            Assert.Equal("DABC1", target.CallSign);
            Assert.Equal("KIEL", target.Destination);
            Assert.Equal(9123456, target.ImoNbr);
            Assert.Equal(ShipAndCargoClassification.Cargo_all_ships_of_this_type, target.ShipAndCargo);
            Assert.Equal(7.5, target.Draught.Value, 9);
            Assert.Equal((120, 18), (target.Length, target.Beam));
            Assert.Equal(AisClassType.Class_A, target.AisClass);
            // June 15: if June has passed this year, the ship arrives next year.
            int year = 6 < DateTime.Now.Month ? DateTime.Now.Year + 1 : DateTime.Now.Year;
            Assert.Equal(new DateTime(year, 6, 15, 14, 30, 0), target.Eta);

            // February 30 is not a valid date, so Eta becomes null rather than keeping the earlier
            // arrival or throwing.
            data.EtaMonth = 2;
            data.EtaDay = 30;
            target.UpdateAisData(data, 'A', 4326);
            Assert.Null(target.Eta);
        }

        [Fact]
        public void KeepsWhatEachPartOfStaticDataTells()
        {
            AisTargetInfo target = Updated(StaticPartA, 'B');
            Assert.Equal("LITTLE WING", target.Name);

            Assert.True(target.UpdateAisData(Decode(StaticPartB), 'B', 4326));
            // Part B carries no name, so the one part A gave stays.
            Assert.Equal("LITTLE WING", target.Name);
            Assert.Equal("DK1234", target.CallSign);
            Assert.Equal(ShipAndCargoClassification.Sailing, target.ShipAndCargo);
            // From part B's dimensions, 6 + 3 = 9 and 1 + 2 = 3.
            Assert.Equal((9, 3), (target.Length, target.Beam));
            Assert.Equal('B', target.Channel);
            Assert.Equal(AisClassType.Class_B, target.AisClass);

            // Part A again: the name alone, and what part B told stays.
            Assert.True(target.UpdateAisData(Decode(StaticPartA), 'B', 4326));
            // Part A again leaves the call sign, ship type and dimensions as part B set them.
            Assert.Equal("DK1234", target.CallSign);
            Assert.Equal(ShipAndCargoClassification.Sailing, target.ShipAndCargo);
            Assert.Equal(new[] { 6, 3, 1, 2 }, new[] { target.DimA, target.DimB, target.DimC, target.DimD });
        }
    }
}
