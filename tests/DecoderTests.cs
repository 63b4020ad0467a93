using System.Linq;
using GnssTool.NMEA.Sentences;
using WELNEVEL.NAVIS.Plugins.AisPlugin;
using Xunit;

namespace AisPlugin.Tests
{
    public class DecoderTests
    {
        /// <summary>The fragments of one message, as the GPS plug-in hands them over.</summary>
        internal static EncapsulationGroup Group(params string[] lines)
        {
            var group = new EncapsulationGroup();
            group.Children.AddRange(lines.Select(l => new EncapsulationSentence(l)));
            return group;
        }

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
            Assert.Equal(10.55, position.Lon.Value, 9);
            Assert.Equal(54.05, position.Lat.Value, 9);
            Assert.Equal(12.3, position.Sog.Value, 9);
            Assert.Equal(45.6, position.Cog.Value, 9);
            Assert.Equal(46, position.Heading);
            Assert.Equal(AisClassType.Class_A, position.AisClass);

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
    }
}
