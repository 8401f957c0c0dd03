// Stand-in for System.Management, the WMI queries of DogHelper (Mono's System.Management is not implemented).
// Answers from this machine: Win32_PnPEntity is the USB devices under /sys/bus/usb/devices,
// Win32_ComputerSystemProduct the machine's UUID (/sys/class/dmi/id/product_uuid, else /etc/machine-id).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class SelectQuery
    {
        public string QueryString { get; private set; }

        public SelectQuery(string queryString)
        {
            QueryString = queryString;
        }
    }

    public class ManagementObject : IDisposable
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
            set { properties[propertyName] = value; }
        }

        public bool HasProperty(string propertyName)
        {
            return properties.ContainsKey(propertyName);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private static readonly Regex QUERY = new Regex(@"^\s*select\s+\*\s+from\s+(\w+)(?:\s+where\s+(\w+)\s+like\s+'(.*)')?\s*$", RegexOptions.IgnoreCase);
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectSearcher(SelectQuery query) : this(query.QueryString)
        {
        }

        public ManagementObjectCollection Get()
        {
            Match match = QUERY.Match(queryString);
            if (!match.Success)
            {
                // Any other query throws ArgumentException here, whereas System.Management reports
                // an invalid query with a ManagementException.
                throw new ArgumentException("Unsupported query: " + queryString);
            }
            ManagementObjectCollection result = new ManagementObjectCollection();
            IEnumerable<ManagementObject> objects = GetClass(match.Groups[1].Value);
            if (match.Groups[2].Success)
            {
                string property = match.Groups[2].Value;
                // Only % is treated as a wildcard here; WQL LIKE also treats _ and [] as pattern
                // characters.
                string pattern = "^" + Regex.Escape(match.Groups[3].Value.Replace(@"\\", @"\")).Replace("%", ".*") + "$";
                objects = objects.Where(obj => obj.HasProperty(property)
                    && Regex.IsMatch(Convert.ToString(obj[property]), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline));
            }
            result.AddRange(objects);
            return result;
        }

        private static IEnumerable<ManagementObject> GetClass(string className)
        {
            if (className.Equals("Win32_PnPEntity", StringComparison.OrdinalIgnoreCase))
            {
                return GetUsbDevices();
            }
            if (className.Equals("Win32_ComputerSystemProduct", StringComparison.OrdinalIgnoreCase))
            {
                ManagementObject product = new ManagementObject();
                product["UUID"] = ReadFirst("/sys/class/dmi/id/product_uuid", "/etc/machine-id");
                return new[] { product };
            }
            // An unknown class gives an empty collection here, unlike WMI, which throws a
            // ManagementException for an invalid class.
            return Enumerable.Empty<ManagementObject>();
        }

        private static IEnumerable<ManagementObject> GetUsbDevices()
        {
            const string USB_DEVICES = "/sys/bus/usb/devices";
            if (!Directory.Exists(USB_DEVICES))
            {
                yield break;
            }
            foreach (string device in Directory.GetDirectories(USB_DEVICES))
            {
                string vendor = Path.Combine(device, "idVendor");
                string product = Path.Combine(device, "idProduct");
                if (File.Exists(vendor) && File.Exists(product))
                {
                    ManagementObject entity = new ManagementObject();
                    entity["DeviceID"] = "USB\\VID_" + File.ReadAllText(vendor).Trim().ToUpperInvariant()
                        + "&PID_" + File.ReadAllText(product).Trim().ToUpperInvariant() + "\\" + Path.GetFileName(device);
                    yield return entity;
                }
            }
        }

        private static string ReadFirst(params string[] paths)
        {
            foreach (string path in paths)
            {
                try
                {
                    string text = File.ReadAllText(path).Trim();
                    if (text.Length > 0)
                    {
                        return text;
                    }
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        public void Dispose()
        {
        }
    }
}
