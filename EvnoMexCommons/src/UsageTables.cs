/*
 * Data classes with only get/set properties and no logic. ToolUsage.macid and ToolUsage.toolid
 * have the same types as Macaddress.id (int) and Tools.id (byte).
 */
using System;

namespace EvnoMex
{
    /// <summary>
    /// Rows of the usage web service that UsageTracking reads and posts.
    /// </summary>
    public class Build
    {
        public string Number { get; set; }
    }

    public class Macaddress
    {
        public int id { get; set; }
        public string MacAddress { get; set; }
        public string user { get; set; }
    }

    public class Tools
    {
        /// <summary>
        /// As a byte, id can only hold values from 0 to 255.
        /// </summary>
        public byte id { get; set; }
        public string name { get; set; }
        public DateTime date { get; set; }
    }

    public class ToolUsage
    {
        public int id { get; set; }
        public int macid { get; set; }
        public byte toolid { get; set; }
        public int days2015 { get; set; }
        public int executed { get; set; }
    }
}
