/*
 * A dependency type with no state; its constructor and Dispose do nothing.
 */
using System;
using UnityEngine;
using Utils;

namespace Utils
{
    public class GoogleAnalytics : IDependency, IDisposable
    {
        public GoogleAnalytics()
        {

        }

        public void Dispose()
        {

        }
    }
}
