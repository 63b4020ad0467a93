// Stand-in for the NMEA library (GnssTool.NMEA.Sentences), which no registry serves: one
// encapsulation sentence such as "!AIVDM,1,1,,A,<payload>,0*5C", parsed from its line.
using System;
using System.Globalization;

namespace GnssTool.NMEA.Sentences
{
    public class EncapsulationSentence
    {
        /// <summary>
        /// Parses one line. Throws FormatException when it is no encapsulation sentence or its checksum is wrong.
        /// </summary>
        public EncapsulationSentence(string line)
        {
            if (line == null || !line.StartsWith("!"))
                throw new FormatException("Not an encapsulation sentence: " + line);

            string body = line.Trim().Substring(1);
            int star = body.IndexOf('*');
            if (star >= 0)
            {
                byte sum = 0;
                for (int i = 0; i < star; i++)
                    sum ^= (byte)body[i];
                if (sum != byte.Parse(body.Substring(star + 1), NumberStyles.HexNumber))
                    throw new FormatException("Wrong checksum: " + line);
                body = body.Substring(0, star);
            }

            string[] parts = body.Split(',');
            if (parts.Length != 7)
                throw new FormatException("An encapsulation sentence has six fields: " + line);

            Address = parts[0];
            Fields = new string[6];
            Array.Copy(parts, 1, Fields, 0, 6);
        }

        /// <summary>The talker and sentence name, such as AIVDM.</summary>
        public string Address { get; private set; }

        /// <summary>The fields in order: fragment count, fragment number, message id, channel, payload, fill bits.</summary>
        public string[] Fields { get; private set; }

        public string EncapsulatedData
        {
            get { return Fields[4]; }
        }
    }
}
