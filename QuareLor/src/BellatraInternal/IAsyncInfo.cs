/*
 * Declares internal async-operation contracts: IAsyncInfo exposes an error, an id, a TaskStatus
 * state, Cancel and Close, and IAsyncAction adds a result-less GetResults.
 */
using System;
using System.Threading.Tasks;

namespace QuareLor.BellatraInternal
{
    interface IAsyncAction : IAsyncInfo
    {
        void GetResults();
    } // interface IAsyncAction : IAsyncInfo

    interface IAsyncInfo
    {
        Exception ErrorCode { get; }
        UInt32 Id { get; }
        TaskStatus Status { get; }
        void Cancel();
        void Close();
    } // interface IAsyncInfo
} // namespace QuareLor.BellatraInternal
