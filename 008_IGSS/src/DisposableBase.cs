using System;

namespace IGSS
{
    /// <summary>
    /// Base for classes that release something when they are disposed, as at the end of a "using"
    /// statement. Derived classes put that work in DisposeNow, which runs once, however often
    /// Dispose is called.
    /// </summary>
    public class DisposableBase : IDisposable
    {
        private bool disposed;

        public void Dispose()
        {
            if (!disposed)
            {
                disposed = true;
                DisposeNow();
            }
        }

        /// <summary>
        /// Actual work to be done when doing disposal of the object.
        /// </summary>
        protected virtual void DisposeNow()
        {
        }
    }
}
