/*
 * Interface for issuing new integer ids and deleting a set of used ones.
 */
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Service
{
    public interface ISequentialIdGenerator
    {
        int NewId();
        void DeletetUsedId(IEnumerable<int> ids);
    }
}
