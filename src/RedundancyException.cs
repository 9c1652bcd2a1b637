/*
 * Exception with a single constructor that passes only a message to the base Exception.
 */
using System;
using PELTELOR.ElreVia.Core.Components;

namespace PELTELOR.ElreVia.Redundancy
{
    [ReleasedClass]
    public class RedundancyException : Exception
    {
        public RedundancyException(string message) : base(message) { }
    }
}
