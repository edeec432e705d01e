/*
 * Keeps fingerprints ordered by Priority, lower values first. _priorityCount holds how many
 * entries sit in each priority from 0 to 9, so an insert position is found without scanning the
 * list. Insert, Remove and Reposition lock the list, and FingerPrints hands out the list itself
 * rather than a copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.Util
{
    public class FingerPrintList
    {
        public List<FingerPrint> FingerPrints
        {
            get { return _fingerPrints; }
        }
        
        public void Clear()
        {
            _fingerPrints.Clear();
            for (var i = 0; i < _priorityCount.Length; i++)
            {
                _priorityCount[i] = 0;
            }
        }

        public void Insert(FingerPrint fingerPrint)
        {            
            lock (_fingerPrints)
            {
                var position = GetPriorityPosition(fingerPrint.Priority);
                // When the computed slot is past the end, the entry goes one place earlier
                // instead.
                if (_fingerPrints.Count < position)
                {
                    position--;
                }
                if (position < 0)
                {
                    position = 0;
                }
                _fingerPrints.Insert(position, fingerPrint);
            }
        }

        /// <summary>
        /// Sums the counts of buckets 0 up to the given priority and bumps that bucket, so the
        /// entry lands at the end of its group. For example, with counts 2 and 1 and priority 1, it
        /// returns 3. A priority of 10 or more returns 0 without being counted.
        /// </summary>
        private int GetPriorityPosition(short priority)
        {
            var position = 0;
            for (var i = 0; i < 10; i++)
            {
                position += _priorityCount[i];
                if (priority <= i)
                {
                    _priorityCount[i]++;
                    return position;
                }
            }
            return 0;
        }

        public void Remove(FingerPrint fingerPrint)
        {
            lock (_fingerPrints)
            {
                var itensToRemove = _fingerPrints.Where(item =>
                                                        item.Id == fingerPrint.Id).ToArray();
                foreach (var item in itensToRemove)
                {
                    if (item.Priority < _priorityCount.Length)
                    {
                        _priorityCount[item.Priority]--;
                    }
                    _fingerPrints.Remove(item);
                }
            }
        }

        /// <summary>
        /// position must be the entry's current index. Entries with priority 0 stay where they are.
        /// Others are removed and reinserted, with priorities of 4 or more lowered to 3, which
        /// moves them ahead.
        /// </summary>
        public void Reposition(int position, FingerPrint fingerPrint)
        {
            lock (_fingerPrints)
            {                
                if (fingerPrint.Priority > 0)
                {
                    _priorityCount[fingerPrint.Priority]--;
                    _fingerPrints.RemoveAt(position);
                    if (fingerPrint.Priority >= 4)
                    {
                        fingerPrint.Priority = 3;
                    }
                    _fingerPrints.Insert(GetPriorityPosition(fingerPrint.Priority), fingerPrint);                    
                }
            }
        }

        private int[] _priorityCount = new int[10];
        private List<FingerPrint> _fingerPrints = new List<FingerPrint>();

    }
}
