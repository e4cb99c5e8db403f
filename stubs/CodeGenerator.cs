// A replacement for the code generator's support types (namespace CodeGenerator), which no
// package registry serves. It holds only the members that src/TreadmillOptions.cs uses.
using System;

namespace CodeGenerator
{
    /// <summary>
    /// The base interface that every generated service class implements.
    /// </summary>
    public interface IServiceObject
    {
    }

    /// <summary>
    /// An error of the device API; its code is kept in HResult.
    /// </summary>
    public class XDOPAPIException : Exception
    {
        public XDOPAPIException(int errorCode)
            : base("XDOP API error " + errorCode)
        {
            HResult = errorCode;
        }
    }
}
