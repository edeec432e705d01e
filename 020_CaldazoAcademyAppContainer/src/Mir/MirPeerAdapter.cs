using System;
using Caldazo.Mir.Client.Lib;
using TalnoZa.Dispose;
using TalnoZa.Patterns;

namespace Caldazo.Academy.AppContainer.Mir
{
    /// <summary>
    /// <see cref="MirPeer"/> wrapper implementation.
    /// </summary>
    public class MirPeerAdapter : IntelliDisposable
    {
        /// <summary>
        /// <see cref="MirPeerAdapter"/> constructor.
        /// </summary>
        /// <param name="mirPeer"><see cref="MirPeer"/> instance.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public MirPeerAdapter(MirPeer mirPeer)
        {
            // Null is rejected here because Terminate calls MirPeer.Dispose without a check, and
            // the private setter means the property is only assigned in this constructor.
            if (mirPeer == null)
                throw new ArgumentNullException("mirPeer");

            // MirPeer is assigned before registering, so the adapter is complete when
            // IntelliDispose takes it.
            MirPeer = mirPeer;

            // Register for automatic dispose
            SingletonPattern<IntelliDispose>.Instance.Register(this, int.MaxValue);
        }

        /// <summary>
        /// Gets the <see cref="MirPeer"/> instance.
        /// </summary>
        public MirPeer MirPeer { get; private set; }

        /// <summary>
        /// Terminates the <see cref="MirPeer"/> instance.
        /// </summary>
        public void Terminate()
        {
            MirPeer.Dispose();
        }
    }
}
