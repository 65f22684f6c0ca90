/*
 * Hands out the smallest positive integer not yet in use, counting from 1. The constructor seeds a
 * sorted set of taken ids. NewId returns the first gap in that sequence, or the number after the
 * last id, and DeletetUsedId releases ids so later NewId calls reuse them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Service
{
    public class SequentialIdGenerator : ISequentialIdGenerator
    {
        private SortedList<int, object> _usedIds;
        private const int OriginId = 1;

        public SequentialIdGenerator(IEnumerable<int> usedIds)
        {
            if (usedIds == null)
            {
                throw new ArgumentNullException("usedIds");
            }

            _usedIds = new SortedList<int, object>();
            foreach (int id in usedIds)
            {
                if (id < OriginId)
                {
                    throw new ArgumentException(string.Format("Id must be larger than or equal to {0}", OriginId));
                }

                // SortedList.Add throws ArgumentException on a repeated id, so usedIds must be
                // distinct.
                _usedIds.Add(id, null);
            }
        }

        public int NewId()
        {
            // Sorted position i should hold i + 1, so the first mismatch marks the lowest free id.
            // Example: {1, 2, 4} mismatches at i = 2 and gives 3, while {1, 2, 3} gives Count + 1
            // = 4.
            var missedId = _usedIds.SelectMany((x, i) => (x.Key != i + OriginId) ? new[] { i } : new int[0]);
            int newId = missedId.Any() ?
                          missedId.First() + OriginId :
                          _usedIds.Count() + OriginId;
            _usedIds.Add(newId, null);

            return newId;
        }

        public void DeletetUsedId(IEnumerable<int> ids)
        {
            if (ids == null)
            {
                throw new ArgumentNullException("ids");
            }

            foreach (int id in ids)
            {
                // SortedList.Remove ignores ids that are not present.
                _usedIds.Remove(id);
            }
        }
    }
}
