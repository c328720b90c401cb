// A stand-in for WMI's ManagementObject: one instance, its properties by name.
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementObject
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return Properties[propertyName]; }
        }
    }
}
