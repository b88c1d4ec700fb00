using System;

namespace Utils
{
    /// <summary>
    /// A service Dependencies creates once and disposes.
    /// </summary>
    public interface IDependency : IDisposable
    {
    }
}
