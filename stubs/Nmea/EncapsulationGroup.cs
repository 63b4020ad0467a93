// Stand-in for the NMEA library (GnssTool.NMEA.Sentences): the fragments of one encapsulated message.
using System.Collections.Generic;

namespace GnssTool.NMEA.Sentences
{
    public class EncapsulationGroup
    {
        public EncapsulationGroup()
        {
            Children = new List<EncapsulationSentence>();
        }

        /// <summary>The fragments in order of their fragment number.</summary>
        public List<EncapsulationSentence> Children { get; private set; }
    }
}
