/*
 * Turns a sequence into an endless ring. Each enumerator copies the host's items into a list once,
 * reversed for the Backward direction. MoveNext then steps through that list and wraps around at
 * the end. MoveNext returns false only when the list is empty, so a foreach over a non-empty host
 * never ends on its own and the caller must break out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    public class RoundEnumerableDecorator<TType> : IEnumerable<TType>, IEnumerable
    {
        private readonly IEnumerable<TType> _host;
        private readonly Directions _direction;

        public RoundEnumerableDecorator(IEnumerable<TType> host, Directions direction)
        {
            if (host == null)
            {
                throw new ArgumentNullException("host");
            }

            _host = host;
            _direction = direction;
        }

        /// <summary>
        /// Direction given as its number (0 forward, 1 backward).
        /// </summary>
        public RoundEnumerableDecorator(IEnumerable<TType> host, int direction = 0)
            : this(host, (Directions)direction)
        {
        }


        public IEnumerator<TType> GetEnumerator()
        {
            // Each call builds a fresh enumerator with its own copy of the host, so items added to
            // the host later show up only in enumerators created afterwards.
            return new InternalEnumerator(this, _host, _direction);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public enum Directions
        {
            Forward,
            Backward
        }

        public class InternalEnumerator : IEnumerator<TType>, IEnumerator
        {
            private readonly IEnumerable<TType> _host;
            private int _cursor;
            private readonly List<TType> _buf;

            public InternalEnumerator(RoundEnumerableDecorator<TType> owner, IEnumerable<TType> host, Directions direction)
            {
                if (owner == null)
                {
                    throw new ArgumentNullException("owner");
                }

                if (host == null)
                {
                    throw new ArgumentNullException("host");
                }

                _host       = host;

                List<TType> l= _host.ToList();
                // Any direction other than Backward keeps the host's order, including a number
                // such as 2 passed to the int constructor.
                if(direction==Directions.Backward)
                    l.Reverse();
                _buf        = l.ToList();
                _cursor     = 0;
            }

            public void Dispose()
            {
            }

            public bool MoveNext()
            {
                if (_buf.Count <= 0)
                {
                    return false;
                }

                // The cursor starts at 0 and is advanced before the first read. For a, b, c the
                // reads give b, c, a, b and so on. After setting Current to an item, the next
                // MoveNext yields the item after it.
                ++_cursor;
                _cursor %= _buf.Count;

                return true;
            }

            public void Reset()
            {

            }

            object IEnumerator.Current
            {
                get { return this.Current; }
            }

            public TType Current
            {
                get { return _buf[_cursor]; }
                // IndexOf picks the first equal item. If none matches, the cursor becomes -1 and
                // reading Current throws until MoveNext moves the cursor to 0.
                set { _cursor = _buf.IndexOf(value); }
            }
        }
    }
}
