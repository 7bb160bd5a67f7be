using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace EvnoMex
{
    /// <summary>
    /// Registration of a tool on this machine. Without a registration code that matches this
    /// machine and tool, the tool runs as the trial (OkFullFunctionality false).
    /// </summary>
    public class Registration
    {
        public string[] ToolName;
        public string MacAddress;
        public string[] FilePath = new string[4];
        public bool OkFullFunctionality;

        // A registration code is the signature of "<tool name>|<MAC address>", in base 64, by the
        // private key that belongs to this public one.
        const string _publicKey = "<RSAKeyValue><Modulus>zfgM/0Mugstl/VGRpk3+5SDvXzta958xjl4IZTItvbZySHfWazLyAjmBvdtoUH14zcGIzQ780pSRr0Yj4nh7N4FYBhLJ6OLXTG/aJ7BSMwUXdZ+urrvAfbMFgt7F7/FeGYJPbFWHJmUJojpmJ7wOI0dwn4SlCtXTsPysLDlig+jfAbmQ7k0n3Ojhc4xS54fbm4PRbCyG/TOWCzlcTEt3lXDWo59WQ7sKZsQlN7RDYArD6IENn0J6Ds0Gjex6gy/nLxy+KHXdwRwVwloltDazLiCBunGJnnYcQ58l/iCtZXORATpYQ9CbjnzJhmYScaixNGC9b9Ps2Fgvcz5PgtO3gw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        public Registration(string toolName)
        {
            ToolName = new string[] { toolName };
            // The first network card with an address
            MacAddress = NetworkInterface.GetAllNetworkInterfaces().Select(n => n.GetPhysicalAddress().ToString()).FirstOrDefault(s => s.Length > 0) ?? "";
        }

        /// <summary>
        /// The toolbox's own folder in the user's documents folder, created if missing.
        /// </summary>
        public static string GetGartenixToolboxPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Gartenix Toolbox");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// OkFullFunctionality is true only when the registration code file of the tool, in the
        /// toolbox folder, holds a code for this machine and tool.
        /// </summary>
        public void VerifyCodeInFile()
        {
            OkFullFunctionality = false;
            string codeFile = Path.Combine(GetGartenixToolboxPath(), ToolName[0] + "_Registration.txt");
            if (!File.Exists(codeFile))
                return;
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(_publicKey);
                    OkFullFunctionality = rsa.VerifyData(Encoding.UTF8.GetBytes(ToolName[0] + "|" + MacAddress), "SHA256",
                        Convert.FromBase64String(File.ReadAllText(codeFile).Trim()));
                }
            }
            catch (FormatException)
            {
            }
        }
    }
}
