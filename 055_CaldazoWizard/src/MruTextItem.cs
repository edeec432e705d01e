/*
 * Holds one text value in a private field, read and written through the Text property.
 */
using System;

namespace Caldazo.Wizard
{
    public class MruTextItem : IDisposable
    {
        /// <summary>
        /// Storage behind Text.
        /// </summary>
        string _text;

        public MruTextItem()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The mru text.
        /// </summary>
        public string Text 
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        public void Dispose(bool disposing)
        {
            throw new NotImplementedException();
        }

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
