/*
 * Base for small nested adapters that implement an interface by delegating to an owner; the owner
 * is required and cannot be replaced after construction.
 */
using System;
using System.Diagnostics;

namespace Caldazo.FileServer.Client.Backup.Lib.Utils
{
    internal class GenericAdapter<TOwner>
    {
        public GenericAdapter(TOwner owner)
        {
            if (owner == null)
            {
                Debug.Fail("owner == null");
                throw new ArgumentNullException("owner");
            }

            Owner = owner;
        }

        public TOwner Owner
        {
            get;
            private set;
        }
    }
}
