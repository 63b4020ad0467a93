/*
 * Decodes one AIS radio message carried in NMEA encapsulation sentences into an AisObjectData. The
 * armored payload text, either joined from every sentence of an EncapsulationGroup or passed in
 * directly, is expanded by DecodeData into a string of '0'/'1' characters held in _bits. Decode
 * then cuts fixed 1-based bit ranges out of it with GetBits and converts them with BinToInt,
 * BinToDouble or BinToStr according to the message type. The payload and the target object must
 * both be set before Decode() runs, which the two argument constructors and
 * Decode(EncapsulationGroup) do.
 */
using System;
using System.Text;
using GnssTool.NMEA.Sentences;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    public class AisDecoder
    {
        /// <summary>
        /// The payload as one '0'/'1' character per bit, six per payload character; it is null
        /// until DecodeData runs and is rebuilt on each decode.
        /// </summary>
        private string _bits;

        /// <summary>
        /// Target filled by Decode; the argument constructors and Decode(EncapsulationGroup) create
        /// a fresh one, while Decode() writes into whatever instance is already here.
        /// </summary>
        public AisObjectData AisObjectData { get; set; }
        public string AisEncodedData { get; private set; }

        public string AisBits
        {
            get
            {
                return _bits;
            }
        }

        public AisDecoder(EncapsulationGroup aisCompositSentence)
        {
            AisEncodedData = ReadDataFromSentence(aisCompositSentence);
            AisObjectData = new AisObjectData();
        }

        public AisDecoder(String aisData)
        {
            AisEncodedData = aisData;
            AisObjectData = new AisObjectData();
        }

        /// <summary>
        /// Leaves AisEncodedData and AisObjectData null, so the first call on such an instance must
        /// be Decode(EncapsulationGroup) rather than Decode().
        /// </summary>
        public AisDecoder() { }

        public AisObjectData Decode(EncapsulationGroup aisCompositSentence)
        {
            AisEncodedData = ReadDataFromSentence(aisCompositSentence);
            AisObjectData = new AisObjectData();

            return Decode();
        }

        /// <summary>
        /// Expands the payload, reads the message id (bits 1–6) and MMSI (bits 9–38) shared by
        /// every type, then fills only the fields of types 1, 2, 3, 4, 5, 18, 19, 21 and 24. Fields
        /// a type doesn't carry are left untouched, so calling Decode() again on the same instance
        /// keeps earlier values.
        /// </summary>
        public AisObjectData Decode()
        {

            DecodeData();

            AisObjectData.MsgId = BinToInt(GetBits(1, 6));
            AisObjectData.MmsiNbr = BinToInt(GetBits(9, 38));
            int tmp;

            switch (AisObjectData.MsgId)
            {
                case 1:
                case 2:
                case 3:
                    // message type 1, 2, 3
                    AisObjectData.SetNavStatusFromNmea(BinToInt(GetBits(39, 42)));
                    // Rate of turn is a signed 8-bit field, so it goes through the
                    // two's-complement step of BinToDouble; e.g. 11111111 becomes 255 − 256 = −1.
                    AisObjectData.SetRotFromNmea((int)BinToDouble(GetBits(43, 50)));
                    AisObjectData.SetSogFromNmea(BinToInt(GetBits(51, 60)));
                    AisObjectData.PosFixType = (PosFixTypes)BinToInt(GetBits(61, 61));
                    // Longitude (28 bits) and latitude (27 bits) are signed, hence BinToDouble;
                    // the raw values are handed on unscaled to SetLonLatFromNmea.
                    AisObjectData.SetLonLatFromNmea(BinToDouble(
                              GetBits(62, 89)),
                            BinToDouble(GetBits(90, 116)));
                    AisObjectData.SetCogFromNmea(BinToInt(GetBits(117, 128)));
                    AisObjectData.SetHeadingFromNmea(BinToInt(GetBits(129, 137)));
                    AisObjectData.Utc = BinToInt(GetBits(138, 143));

                    AisObjectData.AisClass = AisClassType.Class_A;
                    break;
                case 4:
                    //message type 4
                    AisObjectData.SetLonLatFromNmea(BinToDouble(
                          GetBits(80, 107)),
                        BinToDouble(GetBits(108, 134)));

                    AisObjectData.AisClass = AisClassType.Base;
                    break;
                case 5:
                    //message type 5
                    AisObjectData.AisVersion = BinToInt(GetBits(39, 40));
                    AisObjectData.ImoNbr = BinToInt(GetBits(41, 70));
                    AisObjectData.CallSign = BinToStr(GetBits(71, 112)).Trim();
                    AisObjectData.Name = BinToStr(GetBits(113, 232)).Trim();
                    // Raw type codes below 20 are collapsed to 0 before the enum cast; e.g. 15
                    // becomes 0, while 70 stays 70.
                    tmp = BinToInt(GetBits(233, 240));
                    AisObjectData.ShipAndCargo = (ShipAndCargoClassification)(tmp < 20 ? 0 : tmp);
                    AisObjectData.DimA = BinToInt(GetBits(241, 249));
                    AisObjectData.DimB = BinToInt(GetBits(250, 258));
                    AisObjectData.DimC = BinToInt(GetBits(259, 264));
                    AisObjectData.DimD = BinToInt(GetBits(265, 270));
                    AisObjectData.PosFixType = (PosFixTypes)BinToInt(GetBits(271, 274));
                    AisObjectData.SetDraughtFromNmea(BinToInt(GetBits(295, 302)));
                    AisObjectData.Destination = BinToStr(GetBits(303, 422)).Trim();
                    AisObjectData.Dte = BinToInt(GetBits(423, 423));

                    AisObjectData.EtaMonth = BinToInt(GetBits(275, 278));
                    AisObjectData.EtaDay = BinToInt(GetBits(279, 283));
                    AisObjectData.EtaHour = BinToInt(GetBits(284, 288));
                    AisObjectData.EtaMinute = BinToInt(GetBits(289, 294));

                    AisObjectData.AisClass = AisClassType.Class_A;
                    break;
                case 18:
                    //message type 18
                    AisObjectData.SetSogFromNmea(BinToInt(GetBits(47, 56)));
                    AisObjectData.SetLonLatFromNmea(BinToDouble(
                              GetBits(58, 85)),
                            BinToDouble(GetBits(86, 112)));
                    AisObjectData.SetHeadingFromNmea(BinToInt(GetBits(125, 133)));
                    AisObjectData.SetCogFromNmea(BinToInt(GetBits(113, 124)));
                    AisObjectData.AisClass = AisClassType.Class_B;
                    break;
                case 19:
                    //message type 19
                    AisObjectData.SetLonLatFromNmea(BinToDouble(
                              GetBits(58, 85)),
                            BinToDouble(GetBits(86, 112)));
                    AisObjectData.SetSogFromNmea(BinToInt(GetBits(47, 56)));
                    AisObjectData.SetHeadingFromNmea(BinToInt(GetBits(125, 133)));
                    AisObjectData.SetCogFromNmea(BinToInt(GetBits(113, 124)));
                    AisObjectData.Name = BinToStr(GetBits(144, 263)).Trim();
                    tmp = BinToInt(GetBits(264, 271));
                    AisObjectData.ShipAndCargo = (ShipAndCargoClassification)(tmp < 20 ? 0 : tmp);
                    AisObjectData.DimA = BinToInt(GetBits(272, 280));
                    AisObjectData.DimB = BinToInt(GetBits(281, 289));
                    AisObjectData.DimC = BinToInt(GetBits(290, 295));
                    AisObjectData.DimD = BinToInt(GetBits(296, 301));
                    AisObjectData.AisClass = AisClassType.Class_B;
                    break;
                case 21:
                    // Positions for this type sit after the 120-bit name; the cargo field read
                    // below is 5 bits wide, so tmp is at most 31.
                    AisObjectData.SetLonLatFromNmea(BinToDouble(
                          GetBits(165, 192)),
                        BinToDouble(GetBits(193, 219)));
                    tmp = BinToInt(GetBits(39, 43));
                    AisObjectData.ShipAndCargo = (ShipAndCargoClassification)(tmp < 20 ? 0 : tmp);
                    AisObjectData.DimA = BinToInt(GetBits(220, 228));
                    AisObjectData.DimB = BinToInt(GetBits(229, 237));
                    AisObjectData.DimC = BinToInt(GetBits(238, 243));
                    AisObjectData.DimD = BinToInt(GetBits(244, 249));
                    AisObjectData.Name = BinToStr(GetBits(44, 163)).Trim();
                    AisObjectData.AisClass = AisClassType.ATON;
                    break;
                case 24:
                    //message type 24
                    int partNumber = BinToInt(GetBits(39, 40));
                    if (partNumber == 0)
                    {
                        AisObjectData.Name = BinToStr(GetBits(41, 160)).Trim();
                    }

                    else if (partNumber == 1)
                    {
                        tmp = BinToInt(GetBits(41, 48));
                        AisObjectData.ShipAndCargo = (ShipAndCargoClassification)(tmp < 20 ? 0 : tmp);
                        AisObjectData.CallSign = BinToStr(GetBits(91, 132)).Trim();
                        AisObjectData.DimA = BinToInt(GetBits(133, 141));
                        AisObjectData.DimB = BinToInt(GetBits(142, 150));
                        AisObjectData.DimC = BinToInt(GetBits(151, 156));
                        AisObjectData.DimD = BinToInt(GetBits(157, 162));
                    }

                    AisObjectData.AisClass = AisClassType.Class_B;
                    break;
                // Unhandled types return null even though MsgId and MmsiNbr were already written
                // into AisObjectData.
                default:
                    //message type not processed
                    return null;
            }
            return AisObjectData;
        }

        /// <summary>
        /// Read data from sentence
        /// </summary>
        private string ReadDataFromSentence(EncapsulationGroup group)
        {
            // A message split over several sentences is rebuilt by appending the children's data
            // in enumeration order.
            StringBuilder sb = new StringBuilder();
            foreach (EncapsulationSentence sentence in group.Children)
            {
                sb.Append(sentence.EncapsulatedData);
            }

            return sb.ToString();
        }


        /// <summary>
        /// Treats the string as two's complement: the unsigned value minus 2^length when the top
        /// bit is set. E.g. 4-bit 1010 gives 10 − 16 = −6, while 0110 stays 6.
        /// </summary>
        private double BinToDouble(string val)
        {
            double ret = BinToInt(val);
            if (val[0].Equals('1'))
            {
                // A negative number
                ret -= Math.Pow(2, val.Length);
            }
            return ret;
        }

        /// <summary>
        /// Reads the string most significant bit first, adding the place value of each '1' counted
        /// from the right; e.g. 101 gives 4 + 1 = 5. Any other character counts as 0, and an empty
        /// string gives 0.
        /// </summary>
        private int BinToInt(String val)
        {
            int intVal = 0;
            int mul = 1;
            for (int i = val.Length - 1; i >= 0; i--)
            {
                if (val[i].Equals('1')) intVal += mul;
                mul *= 2;
            }

            return intVal;
        }

        /// <summary>
        /// Decodes 6-bit characters: values 0–31 are shifted up by 64 to '@'..'_', and 32–63 map
        /// unchanged to ' '..'?'. E.g. 000001 becomes 'A' and 100000 a space. '@' padding is
        /// dropped, and bits after the last whole group of six are ignored.
        /// </summary>
        private string BinToStr(String val)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < val.Length / 6; i++)
            {
                int numVal = BinToInt(val.Substring(i * 6, 6));
                if (numVal < 32 && numVal >= 0) numVal += 64;

                //@ is ignored
                if (numVal == 64) continue;
                sb.Append((char)numVal);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Positions are 1-based and inclusive, so (1, 6) returns the first six bits. Reads past
        /// the end are padded with '0': a range wholly beyond _bits gives all zeros, and one
        /// overlapping the end gives the tail padded to the requested length, so short messages
        /// yield zero fields.
        /// </summary>
        private string GetBits(int startPos, int endPos)
        {
            int start = startPos - 1;
            int length = endPos - startPos + 1;
            if (start >= _bits.Length)
                return new string('0', length);
            if (start + length > _bits.Length)
                return _bits.Substring(start).PadRight(length, '0');
            return _bits.Substring(start, length);
        }

        /// <summary>
        /// Undoes the six-bit armoring: the character code minus 48, and minus 8 more if still
        /// above 40, gives 0–63. E.g. '0' gives 0, 'W' (87) gives 39, '`' (96) gives 48 − 8 = 40,
        /// and 'w' (119) gives 63.
        /// </summary>
        private void DecodeData()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < AisEncodedData.Length; i++)
            {
                int b = Convert.ToByte(AisEncodedData[i]);
                b -= 48;
                if (b > 40) b -= 8;
                sb.Append(ByteTo6Bin(b));
            }
            _bits = sb.ToString();
        }

        /// <summary>
        /// Writes the low six bits of val, most significant first, filling the array from the
        /// right; e.g. 5 gives 000101. Higher bits are discarded.
        /// </summary>
        private string ByteTo6Bin(int val)
        {
            char[] c = new char[6];
            for (int i = 5; i >= 0; i--)
            {
                if ((val & 1) == 1)
                {
                    c[i] = '1';
                }
                else
                {
                    c[i] = '0';
                }
                val >>= 1;
            }
            return new string(c);
        }
    }
}
