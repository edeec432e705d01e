/*
 * Base for types that wrap a reference-type owner: the constructor rejects a null owner, and
 * subclasses read the stored owner through the protected Owner property.
 */
using System;
namespace TalnoZa.Utils
{
    public class GenericAdapter<TOwner> where TOwner : class
    {
        #region [ Propriedades ]

        private readonly TOwner _owner;

        #endregion

        public GenericAdapter(TOwner owner)
        {
            if (owner == null)
                throw new ArgumentNullException("owner");

            this._owner = owner;
        }

        protected TOwner Owner
        {
            get { return _owner; }
        }

    }
}
