// A stand-in for WMI's ManagementObjectCollection: the instances that ManagementClass read.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    /// <summary>
    /// Lacks the real class's Count and Dispose.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> _instances;

        internal ManagementObjectCollection(List<ManagementObject> instances)
        {
            _instances = instances;
        }

        public IEnumerator GetEnumerator()
        {
            return _instances.GetEnumerator();
        }
    }
}
