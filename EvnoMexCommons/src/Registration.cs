// Registration of a tool of the toolbox. The verifier of registration codes is not part of this
// source: VerifyCodeInFile leaves OkFullFunctionality false for every code, so every tool runs as
// its evaluation version.
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace EvnoMex
{
    public class Registration
    {
        /// <summary>
        /// [0] is the tool's name.
        /// </summary>
        public string[] ToolName;
        /// <summary>
        /// Folders that the forms create and fill.
        /// </summary>
        public string[] FilePath;
        /// <summary>
        /// Physical address of this machine's first network interface that has one, or "".
        /// </summary>
        public string MacAddress;
        public bool OkFullFunctionality { get; private set; }

        public Registration(string toolName)
        {
            ToolName = new string[] { toolName };
            MacAddress = "";
            try
            {
                PhysicalAddress address = NetworkInterface.GetAllNetworkInterfaces().Select(ni => ni.GetPhysicalAddress())
                    .FirstOrDefault(pa => pa != null && pa.GetAddressBytes().Any(b => b != 0));
                if (address != null)
                    MacAddress = address.ToString();
            }
            catch
            {
                // No network interface can be read: the address stays empty.
            }
        }

        /// <summary>
        /// Folder for the toolbox's own files under the user's application data.
        /// </summary>
        public static string GetGartenixToolboxPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GartenixToolBox");
        }

        /// <summary>
        /// The licence check. No verifier is part of this source, so no code is accepted.
        /// </summary>
        public void VerifyCodeInFile()
        {
            OkFullFunctionality = false;
        }
    }
}
