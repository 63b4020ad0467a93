/*
 * Checks what AisDecoder makes of NMEA AIVDM sentences. Each line is wrapped as an
 * EncapsulationSentence, the fragments are gathered in one EncapsulationGroup, and the group is
 * decoded to an AisObjectData whose fields the tests compare with known values. The sample
 * sentences are internal constants, and Group and Decode are internal static, so the other test
 * classes reach them through using static. Reports of several kinds are covered. Missing values
 * read back as null, and a kind the decoder doesn't handle gives a null result.
 */
using System.Linq;
using GnssTool.NMEA.Sentences;
using WELNEVEL.NAVIS.Plugins.AisPlugin;
using Xunit;

namespace AisPlugin.Tests
{
    public class DecoderTests
    {
        internal const string PortTurn = "!AIVDM,1,1,,A,139Lg0@s0j0gmQPNpk`:S8NN0000,0*30";
        internal const string NothingKnown = "!AIVDM,1,1,,A,139Lg0gP?w<tSF0l4Q@>4?wp0000,0*6F";
        internal const string BaseStation = "!AIVDM,1,1,,A,4020o0QvQWdNNPhQN0Nu<p100000,0*5B";
        internal const string ClassB = "!AIVDM,1,1,,B,B39Lg0h0?P;wU07fTF1hmJb4P000,0*63";
        internal const string ClassBExtended = "!AIVDM,1,1,,B,C39Lg1008P<2PP7f730p@edPV:304T::l:0000000000BPP2112P,0*5F";
        internal const string Aton = "!AIVDM,1,1,,A,E>j9bPPUTRV@64ST:0000000000@H3S@?N?0050```g000,4*46";
        internal const string StaticPartA = "!AIVDM,1,1,,B,H39Lg1@hUA@hF1LTpL000000000,2*08";
        internal const string StaticPartB = "!AIVDM,1,1,,B,H39Lg1DT12300004;ijkl00h3120,0*3E";

        /// <summary>The fragments of one message, as the GPS plug-in hands them over.</summary>
        internal static EncapsulationGroup Group(params string[] lines)
        {
            var group = new EncapsulationGroup();
            group.Children.AddRange(lines.Select(l => new EncapsulationSentence(l)));
            return group;
        }

        /// <summary>
        /// Feeds the lines as one message in the order given; a two-fragment message is passed here
        /// as both its lines in one call.
        /// </summary>
        internal static AisObjectData Decode(params string[] lines)
        {
            return new AisDecoder().Decode(Group(lines));
        }

        [Fact]
        public void DecodesPositionReportAndTwoPartStaticData()
        {
            AisObjectData position = Decode("!AIVDM,1,1,,A,139Lg0051sPhBlPNsGd1j1Lt0000,0*4B");
            Assert.Equal(1, position.MsgId);
            Assert.Equal(211234560, position.MmsiNbr);
            // Lon, Lat, Sog and Cog are nullable, so Value throws when the field is absent; the
            // last argument compares to 9 decimal places.
            Assert.Equal(10.55, position.Lon.Value, 9);
            Assert.Equal(54.05, position.Lat.Value, 9);
            Assert.Equal(12.3, position.Sog.Value, 9);
            Assert.Equal(45.6, position.Cog.Value, 9);
            Assert.Equal(46, position.Heading);
            Assert.Equal(AisClassType.Class_A, position.AisClass);

            // The two fragments of one message go into a single group, first fragment first.
            AisObjectData data = Decode(
                "!AIVDM,2,1,1,A,539Lg002;=`0@48?40084i@T>1A84@E800000016<PD:85WfNBjjAC000000,0*0A",
                "!AIVDM,2,2,1,A,00000000000,2*25");
            Assert.Equal(5, data.MsgId);
            Assert.Equal(211234560, data.MmsiNbr);
            Assert.Equal("BALTIC TRADER", data.Name);
            Assert.Equal("DABC1", data.CallSign);
            Assert.Equal("KIEL", data.Destination);
            Assert.Equal(9123456, data.ImoNbr);
            Assert.Equal(ShipAndCargoClassification.Cargo_all_ships_of_this_type, data.ShipAndCargo);
            Assert.Equal(7.5, data.Draught.Value, 9);
        }

        [Fact]
        public void ReadsRateOfTurnSigned()
        {
            // Rate of turn keeps its sign: the port-turning sample reads -20 and the other reads
            // 20.
            Assert.Equal(-20, Decode(PortTurn).Rot);
            Assert.Equal(20, Decode("!AIVDM,1,1,,A,139Lg0051sPhBlPNsGd1j1Lt0000,0*4B").Rot);
            Assert.Null(Decode(NothingKnown).Rot);

            // Shown in degrees a minute: (ROT / 4.733)², 20 → 17.9.
            var shown = new RotConverter();
            // 20 / 4.733 ≈ 4.2257, which squared is ≈ 17.86 and shown as 17.9. For -20 the
            // converter keeps the minus sign that squaring alone would drop. The expected number
            // is formatted with the current culture, and only the prefix up to the start of the
            // unit is checked.
            Assert.StartsWith(17.9.ToString("F1") + "°/", (string)shown.Convert(20, typeof(string), null, null));
            Assert.StartsWith((-17.9).ToString("F1") + "°/", (string)shown.Convert(-20, typeof(string), null, null));
        }

        [Fact]
        public void GivesNoPositionWhenNotAvailable()
        {
            AisObjectData data = Decode(NothingKnown);
            Assert.Null(data.Lon);
            Assert.Null(data.Lat);
        }

        [Fact]
        public void DecodesStationAndClassBReports()
        {
            AisObjectData station = Decode(BaseStation);
            AssertReport(station, 4, 2111234, AisClassType.Base, 10.6, 54.1);

            AisObjectData classB = Decode(ClassB);
            AssertReport(classB, 18, 211234563, AisClassType.Class_B, 10.48, 54.02);
            Assert.Equal(6.2, classB.Sog.Value, 9);
            Assert.Equal(180.5, classB.Cog.Value, 9);
            Assert.Equal(181, classB.Heading);

            AisObjectData extended = Decode(ClassBExtended);
            AssertReport(extended, 19, 211234564, AisClassType.Class_B, 10.52, 53.97);
            Assert.Equal(3.4, extended.Sog.Value, 9);
            Assert.Equal(90.0, extended.Cog.Value, 9);
            Assert.Equal(91, extended.Heading);
            Assert.Equal("SEA BREEZE", extended.Name);
            Assert.Equal(ShipAndCargoClassification.Pleasure_Craft, extended.ShipAndCargo);
            // Dimensions are given in the order DimA, DimB, DimC, DimD; the target tests read the
            // sums of these pairs as length and beam.
            Assert.Equal(new[] { 8, 4, 2, 2 }, Dims(extended));

            AisObjectData aton = Decode(Aton);
            AssertReport(aton, 21, 992111234, AisClassType.ATON, 10.51, 54.08);
            Assert.Equal("KIEL LIGHT", aton.Name);
            Assert.Equal(new[] { 5, 5, 5, 5 }, Dims(aton));
        }

        [Fact]
        public void DecodesBothPartsOfClassBStaticData()
        {
            AisObjectData partA = Decode(StaticPartA);
            Assert.Equal((24, 211234565, AisClassType.Class_B), (partA.MsgId, partA.MmsiNbr, partA.AisClass));
            Assert.Equal("LITTLE WING", partA.Name);
            // Each part of the static data carries only its own fields. Part A has the name and no
            // call sign, and part B the reverse, as the next assertions show.
            Assert.Null(partA.CallSign);

            AisObjectData partB = Decode(StaticPartB);
            Assert.Equal((24, 211234565, AisClassType.Class_B), (partB.MsgId, partB.MmsiNbr, partB.AisClass));
            Assert.Null(partB.Name);
            Assert.Equal("DK1234", partB.CallSign);
            Assert.Equal(ShipAndCargoClassification.Sailing, partB.ShipAndCargo);
            Assert.Equal(new[] { 6, 3, 1, 2 }, Dims(partB));
        }

        [Fact]
        public void MarksUnavailableMotionAndSkipsUnhandledKinds()
        {
            AisObjectData data = Decode(NothingKnown);
            Assert.Null(data.Sog);
            Assert.Null(data.Cog);
            Assert.Null(data.Heading);

            // A sentence of a kind the decoder doesn't handle yields null rather than an object.
            Assert.Null(Decode("!AIVDM,1,1,,A,839Lg1P005EE,0*6B"));
        }

        private static void AssertReport(AisObjectData data, int msgId, int mmsi, AisClassType aisClass, double lon, double lat)
        {
            // Comparing tuples gives one assertion for all three fields, and a failure shows all
            // three values.
            Assert.Equal((msgId, mmsi, aisClass), (data.MsgId, data.MmsiNbr, data.AisClass));
            Assert.Equal(lon, data.Lon.Value, 9);
            Assert.Equal(lat, data.Lat.Value, 9);
        }

        /// <summary>
        /// Returns the four dimension fields as an array so one Assert.Equal compares them element
        /// by element.
        /// </summary>
        private static int[] Dims(AisObjectData data)
        {
            return new[] { data.DimA, data.DimB, data.DimC, data.DimD };
        }
    }
}
